<%@ WebService Language="c#" Class="UnionStubs.EmployCommService" %>
