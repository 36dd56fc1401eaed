<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.DocSearch.DocMain" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="DocLeft" Src="DocLeft.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>检索服务</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%"><tr><td width="200" valign="top"><uc:DocLeft runat="server" /></td>
<td valign="top"><p>欢迎使用检索服务：请从左边的菜单选择要检索的内容。</p></td></tr></table>
</form></body></html>
