<%@ WebService Language="c#" Class="UnionService.EMailService" %>
