<%@ Page Language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="WorkState" Src="WorkStateControl.ascx" %>
<script runat="server">
	// The visit counter: CounterService.InsertCounter counts this visit and returns the total.
	protected override void OnLoad(EventArgs e)
	{
		CountLabel.Text = new WebOffice.CounterWebService.CounterService().InsertCounter().ToString();
		base.OnLoad(e);
	}
</script>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>学校办公网</title><link rel="stylesheet" href="style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr>
<td width="200" valign="top">
	<a href="News/NewsList.aspx?Type=0&CurrentPage=1" target="_blank">留言板</a><br>
	<a href="News/NewsList.aspx?Type=1&CurrentPage=1" target="_blank">工作动态</a><br>
	<a href="News/NewsList.aspx?Type=2&CurrentPage=1" target="_blank">布告栏</a><br>
	<a href="CommInfo/CommInfoMaster.aspx">公共通讯录</a><br>
	<a href="DocSearch/DocMain.aspx">检索服务</a><br>
	<a href="OwnArea/TeacherLoginFrm.aspx">教师社区</a><br>
	<a href="StuComm/StuLoginFrm.aspx">学生社区</a><br>
	<a href="ShareFile/ShareFileMaster.aspx">公共文档</a><br>
	<a href="ManagerCom/ManagerLogin.aspx">管理登录</a>
</td>
<td valign="top"><uc:WorkState runat="server" /></td>
</tr></table>
<p align="center">您是第 <asp:Label id="CountLabel" runat="server" /> 位访问者</p>
</form></body></html>
