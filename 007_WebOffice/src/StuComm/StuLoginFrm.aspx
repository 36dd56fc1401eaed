<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.StuLoginFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../StuTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table align="center" cellpadding="4">
<tr><td colspan="2"><b>学生登录</b></td></tr>
<tr><td>证件号：</td><td><asp:TextBox id="Usertxt" runat="server" /></td></tr>
<tr><td>卡密码：</td><td><asp:TextBox id="Pwdtxt" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button id="LoginBtn" runat="server" Text="登录" /> <asp:Button id="CloseBtn" runat="server" Text="关闭" /></td></tr>
</table>
</form></body></html>
