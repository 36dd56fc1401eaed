<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerCom.ManagerFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../OwnArea/ManagerLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>管理中心</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%"><tr><td width="200" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><p>欢迎进入管理中心：请从左边的菜单选择要管理的内容。</p></td></tr></table>
</form></body></html>
