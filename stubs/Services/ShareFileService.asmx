<%@ WebService Language="c#" Class="UnionStubs.ShareFileService" %>
