<%@ WebService Language="c#" Class="UnionStubs.DatePlanService" %>
