<%@ WebService Language="c#" Class="UnionStubs.SysManagerService" %>
