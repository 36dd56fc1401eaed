<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.CommInfo.CommInfoMaster" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>公共通讯录</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<p><asp:Label id="LinkLabel" runat="server" /></p>
<asp:Table id="CompanyTable" runat="server" Width="100%"></asp:Table>
<asp:Table id="UserTable" runat="server" Width="100%" CellSpacing="1" BackColor="#999999"></asp:Table>
<p align="right"><asp:Label id="NumLabel" runat="server" /></p>
</form></body></html>
