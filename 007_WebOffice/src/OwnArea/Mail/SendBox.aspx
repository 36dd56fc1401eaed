<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.SendBox" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Menu" Src="MailWebUserControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公邮局</title><link rel="stylesheet" href="../../style.css">
<script language="javascript">function confirmdelete() { return confirm("确定要清空吗？清空后不能恢复。"); }</script></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<uc:Menu runat="server" />
<p><b>发件箱</b> <asp:Label id="L_Info" runat="server" /></p>
<asp:TextBox id="TB_CurrentPage" runat="server" Text="1" style="display:none" />
<asp:Table id="TableSend" runat="server" Width="100%" CellSpacing="1"><asp:TableRow BackColor="#6a9bea" HorizontalAlign="Center"><asp:TableCell>优先</asp:TableCell><asp:TableCell>选择</asp:TableCell><asp:TableCell>主题</asp:TableCell><asp:TableCell>收件人</asp:TableCell><asp:TableCell>发送时间</asp:TableCell><asp:TableCell>附件</asp:TableCell></asp:TableRow></asp:Table>
<p><asp:ImageButton id="IB_Delete" runat="server" AlternateText="删除到垃圾箱" /> <asp:ImageButton id="IB_DeleteReally" runat="server" AlternateText="彻底删除" /> <asp:ImageButton id="IB_Clear" runat="server" AlternateText="清空" />
<asp:ImageButton id="IB_Prev" runat="server" AlternateText="上一页" /> <asp:ImageButton id="IB_Next" runat="server" AlternateText="下一页" /> <asp:Label id="L_PageInfo1" runat="server" /></p>
</form></body></html>
