<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerCom.UpdateType" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>文档类型管理</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table cellpadding="3">
<tr><td>现有类型：</td><td><asp:DropDownList id="TypeList" runat="server" /> <asp:Button id="DelBtn" runat="server" Text="删除" /></td></tr>
<tr><td>新类型名称：</td><td><asp:TextBox id="Nametxt" runat="server" /> <asp:Button id="AddBtn" runat="server" Text="添加" /></td></tr>
</table>
<asp:Label id="ResultLabel" runat="server" ForeColor="Red" />
</form></body></html>
