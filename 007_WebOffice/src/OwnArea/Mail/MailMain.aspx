<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.MailMain" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Menu" Src="MailWebUserControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公邮局</title><link rel="stylesheet" href="../../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<uc:Menu runat="server" />
<table cellpadding="4" border="1" style="border-collapse:collapse">
<tr bgcolor="#d5deef"><td>邮箱</td><td>邮件数</td><td>新邮件</td></tr>
<tr><td><a href="ReceiveBox.aspx">收件箱</a></td><td><asp:Label id="L_ReceiveTotal" runat="server" /></td><td><asp:Label id="L_ReceiveNew" runat="server" /></td></tr>
<tr><td><a href="SendBox.aspx">发件箱</a></td><td><asp:Label id="L_SendTotal" runat="server" /></td><td></td></tr>
<tr><td><a href="DraftBox.aspx">草稿箱</a></td><td><asp:Label id="L_DraftTotal" runat="server" /></td><td></td></tr>
<tr><td><a href="DeleteBox.aspx">垃圾箱</a></td><td><asp:Label id="L_DeleteTotal" runat="server" /></td><td><asp:Label id="L_DeleteNew" runat="server" /></td></tr>
<tr><td>合计</td><td><asp:Label id="L_Total" runat="server" /></td><td><asp:Label id="L_New" runat="server" /></td></tr>
</table>
</form></body></html>
