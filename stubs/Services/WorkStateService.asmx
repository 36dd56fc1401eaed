<%@ WebService Language="c#" Class="UnionStubs.WorkStateService" %>
