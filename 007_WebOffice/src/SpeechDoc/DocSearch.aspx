<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.SpeechDoc.DocSearch" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>资料检索</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" bgcolor="#336699" cellpadding="4"><tr><td><font color="#ffffff">房间：</font><asp:Label id="RoomLabel" runat="server" /></td></tr></table>
<p>编号：<asp:TextBox id="Numtxt" runat="server" Columns="12" /> 名称：<asp:TextBox id="Nametxt" runat="server" Columns="20" /> <asp:Button id="Button1" runat="server" Text="检索" /></p>
<asp:Table id="DocTable" runat="server" Width="100%" CellSpacing="1" />
<p><asp:Button id="PreBtn" runat="server" Text="上一页" /> <asp:DropDownList id="PageList" runat="server" AutoPostBack="true" /> <asp:Button id="NextBtn" runat="server" Text="下一页" /></p>
</form></body></html>
