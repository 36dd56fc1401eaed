<%@ WebService Language="c#" Class="UnionStubs.IdCardService" %>
