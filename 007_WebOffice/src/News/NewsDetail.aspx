<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.News.NewsDetail" %>
<html><head><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<h3 align="center"><asp:Label id="CaptionLabel" runat="server" /></h3>
<p align="center"><asp:Label id="EditorLabel" runat="server" /> <asp:Label id="TimeLabel" runat="server" /></p>
<hr><asp:Label id="Contenttxt" runat="server" />
</form></body></html>
