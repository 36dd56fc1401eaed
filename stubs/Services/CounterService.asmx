<%@ WebService Language="c#" Class="UnionStubs.CounterService" %>
