<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.StuComm.ModifyPwd" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../StuTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../OwnArea/StuLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>学生社区</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><b>修改卡密码</b>
<table>
<tr><td>旧密码：</td><td><asp:TextBox id="OldPwdtxt" runat="server" TextMode="Password" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox id="NewPwdtxt" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox id="SurePwdtxt" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button id="SureBtn" runat="server" Text="确定" /></td></tr>
</table></td></tr></table>
</form></body></html>
