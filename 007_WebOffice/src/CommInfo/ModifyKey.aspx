<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.CommInfo.ModifyKey" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<table cellpadding="3">
<tr><td>原密码：</td><td><asp:TextBox id="OldKeytxt" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox id="NewKeytxt" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox id="SureKeytxt" runat="server" TextMode="Password" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="SureKeytxt" ControlToCompare="NewKeytxt" ErrorMessage="两次输入的新密码不一致" /></td></tr>
<tr><td></td><td><asp:Button id="SureBtn" runat="server" Text="确定" /></td></tr>
</table>
</form></body></html>
