<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.StuComm.LossFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../StuTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../OwnArea/StuLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>学生社区</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><b>证件挂失</b>
<p><asp:Label id="NumLabel" runat="server" /></p><p><asp:Label id="NameLabel" runat="server" /></p><p><asp:Label id="SexLabel" runat="server" /></p>
<p><asp:Label id="BalanceLabel" runat="server" /></p><p><asp:Label id="StateLabel" runat="server" ForeColor="Red" /></p>
<p>卡密码：<asp:TextBox id="Pwdtxt" runat="server" TextMode="Password" /> <asp:Button id="SureBtn" runat="server" Text="挂失" /></p></td></tr></table>
</form></body></html>
