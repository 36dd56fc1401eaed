<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerCom.WorkStateFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>信息管理</title><link rel="stylesheet" href="../style.css">
<script language="javascript">function confirmdelete() { return confirm("确定要删除选中的信息吗？"); }</script></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<asp:Image id="WorkStateImage" runat="server" />
<asp:Table id="WorkTable" runat="server" Width="100%" CellSpacing="1"></asp:Table>
<p><asp:Label id="NumsLabel" runat="server" />
<asp:Button id="Button1" runat="server" Text="上一页" /> <asp:Button id="Button2" runat="server" Text="下一页" />
<asp:DropDownList id="PageList" runat="server" AutoPostBack="true" />
<asp:Button id="Button3" runat="server" Text="删除" /></p>
</form></body></html>
