<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.ShowMail" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Menu" Src="MailWebUserControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公邮局</title><link rel="stylesheet" href="../../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<uc:Menu runat="server" />
<asp:TextBox id="TB_Id" runat="server" style="display:none" /><asp:TextBox id="TB_Box" runat="server" style="display:none" />
<table cellpadding="3">
<tr><td>主题：</td><td><asp:Label id="L_Subject" runat="server" /></td></tr>
<tr><td>发件人：</td><td><asp:Label id="L_Sender" runat="server" /></td></tr>
<tr><td>收件人：</td><td><asp:Label id="L_Receiver" runat="server" /></td></tr>
<tr><td>抄送：</td><td><asp:Label id="L_CopyTo" runat="server" /></td></tr>
<tr><td>时间：</td><td><asp:Label id="L_SentTime" runat="server" /></td></tr>
<tr><td>优先级：</td><td><asp:Label id="L_Priority" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="TB_Content" runat="server" TextMode="MultiLine" Columns="70" Rows="12" /></td></tr>
<tr><td>附件：</td><td><asp:Panel id="P_Accessory" runat="server" /></td></tr>
<tr><td></td><td><asp:ImageButton id="IB_Revert" runat="server" AlternateText="回复" /> <asp:ImageButton id="IB_Delete" runat="server" AlternateText="删除" /></td></tr>
</table>
</form></body></html>
