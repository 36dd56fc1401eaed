<%@ WebService Language="c#" Class="UnionStubs.OwnWorkService" %>
