<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.JssqTopBanner" %>
<table class="banner" width="100%" bgcolor="#336699" cellpadding="4"><tr>
<td><font color="#ffffff" size="4"><b>学校办公网</b></font></td>
<td align="right"><a class="toplink" href="/WebOffice/Default.aspx">首页</a> | <a class="toplink" href="/WebOffice/CommInfo/CommInfoMaster.aspx">通讯录</a> | <a class="toplink" href="/WebOffice/DocSearch/DocMain.aspx">检索服务</a></td>
</tr></table>
