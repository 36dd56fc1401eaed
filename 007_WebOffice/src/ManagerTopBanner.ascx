<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerTopBanner" %>
<table class="banner" width="100%" bgcolor="#336699" cellpadding="4"><tr>
<td><font color="#ffffff" size="4"><b>学校办公网 - 管理中心</b></font></td>
<td align="right"><a class="toplink" href="/WebOffice/Default.aspx">首页</a> | <a class="toplink" href="/WebOffice/ManagerCom/ManagerFrm.aspx">管理菜单</a></td>
</tr></table>
