<%@ WebService Language="c#" Class="UnionService.CommonInfoService" %>
