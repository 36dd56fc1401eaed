<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.DatePlan.DatePlan" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../TeacherLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>日程安排</title><link rel="stylesheet" href="../../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><asp:Image id="imgTitle" runat="server" /> <asp:LinkButton id="lkbtnNewPlan1" runat="server" Text="新增日程" />
<asp:Table id="Table1" runat="server" Width="100%" CellSpacing="1" />
<p><asp:LinkButton id="lkbtnFirst" runat="server" Text="首页" /> <asp:LinkButton id="lkbtnPre" runat="server" Text="上一页" />
<asp:Label id="hplkPageNum" runat="server" /> <asp:LinkButton id="lkbtnBack" runat="server" Text="下一页" /> <asp:LinkButton id="lkbtnLast" runat="server" Text="尾页" />
<asp:Label id="lblPageInfo" runat="server" /></p>
</td></tr></table>
</form></body></html>
