<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.StuComm.Student" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../StuTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../OwnArea/StuLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>学生社区</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><p>欢迎您，<%= Session["UserName"] %>！请从左边的菜单选择：查询余额、个人资料、证件挂失、取消挂失或修改卡密码。</p></td></tr></table>
</form></body></html>
