<%@ WebService Language="c#" Class="UnionStubs.QueryService" %>
