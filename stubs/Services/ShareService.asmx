<%@ WebService Language="c#" Class="UnionStubs.ShareService" %>
