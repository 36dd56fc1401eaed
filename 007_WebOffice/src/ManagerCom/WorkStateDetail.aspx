<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerCom.WorkStateDetail" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>信息内容</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<asp:Image id="WorkStateImage" runat="server" />
<table cellpadding="3">
<tr><td>标题：</td><td><asp:TextBox id="Captiontxt" runat="server" Columns="60" /></td></tr>
<tr><td>发布人：</td><td><asp:TextBox id="Editertxt" runat="server" /></td></tr>
<tr><td>发布部门：</td><td><asp:TextBox id="EditOfficetxt" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Contenttxt" runat="server" TextMode="MultiLine" Columns="60" Rows="12" /></td></tr>
<tr><td></td><td><asp:Button id="SaveBtn" runat="server" Text="保存" /> <asp:Button id="SaveBackBtn" runat="server" Text="保存并返回" /> <asp:Button id="CloseBtn" runat="server" Text="返回" /></td></tr>
</table>
</form></body></html>
