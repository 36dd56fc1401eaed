<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.StuTopBanner" %>
<table class="banner" width="100%" bgcolor="#336699" cellpadding="4"><tr>
<td><font color="#ffffff" size="4"><b>学校办公网 - 学生社区</b></font></td>
<td align="right"><a class="toplink" href="/WebOffice/Default.aspx">首页</a></td>
</tr></table>
