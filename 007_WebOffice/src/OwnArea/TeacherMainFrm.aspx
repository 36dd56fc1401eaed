<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.TeacherMainFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="TeacherLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>教师社区</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><p>欢迎您，<%= Session["UserName"] %>！请从左边的菜单选择：个人通讯录、日程安排或办公邮局。</p></td></tr></table>
</form></body></html>
