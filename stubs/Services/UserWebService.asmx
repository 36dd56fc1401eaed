<%@ WebService Language="c#" Class="UnionStubs.UserControl" %>
