<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.News.NewsList" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<table width="100%"><tr><td><asp:Label id="TimeLabel" runat="server" /></td><td align="right"><asp:Label id="NumInfoLabel" runat="server" /></td></tr>
<tr><td colspan="2" align="right"><asp:Label id="LinkLabel1" runat="server" /></td></tr></table>
<asp:Table id="NewsTable" runat="server" Width="100%" CellSpacing="0"></asp:Table>
<p align="right"><asp:Label id="LinkLabel2" runat="server" /></p>
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td><asp:Label id="CaptionLabel" runat="server" Text="标题：" /></td><td><asp:TextBox id="Captiontxt" runat="server" Columns="60" /></td></tr>
<tr><td><asp:Label id="ContentLabel" runat="server" Text="内容：" /></td><td><asp:TextBox id="Contenttxt" runat="server" TextMode="MultiLine" Columns="60" Rows="6" /></td></tr>
<tr><td><asp:Label id="LoginIdLabel" runat="server" Text="用户名：" /></td><td><asp:TextBox id="LoginIdtxt" runat="server" /></td></tr>
<tr><td><asp:Label id="PwdLabel" runat="server" Text="密码：" /></td><td><asp:TextBox id="Pwdtxt" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button id="RecordBtn" runat="server" Text="留言" /> <asp:Label id="ResultLabel" runat="server" ForeColor="Red" /></td></tr>
</table>
</asp:Panel>
<p align="center"><asp:Button id="CloseBtn" runat="server" Text="关闭" /></p>
</form></body></html>
