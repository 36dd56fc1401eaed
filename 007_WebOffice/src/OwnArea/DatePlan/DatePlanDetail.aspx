<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.DatePlan.DatePlanDetail" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../TeacherLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>日程安排</title><link rel="stylesheet" href="../../style.css">
<script language="javascript">
function confirmdelete() { return confirm("确定要删除这条日程吗？"); }
function ClientCheck(form) {
	if (form.txtbxTitle.value.replace(/\s/g, "") == "") { alert("请填写标题"); return false; }
	if (form.txtbxDateFrom.value == "" || form.txtbxDateTo.value == "") { alert("请填写开始和结束时间"); return false; }
	return true;
}
</script></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><asp:Image id="imgTitle" runat="server" />
<table>
<tr><td>标题：</td><td><asp:TextBox id="txtbxTitle" runat="server" Columns="50" /></td></tr>
<tr><td>开始时间：</td><td><asp:TextBox id="txtbxDateFrom" runat="server" /></td></tr>
<tr><td>结束时间：</td><td><asp:TextBox id="txtbxDateTo" runat="server" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="txtbxContent" runat="server" TextMode="MultiLine" Columns="50" Rows="8" /></td></tr>
<tr><td><asp:Label id="CurstateLabel" runat="server" Text="当前状态：" /></td><td><asp:TextBox id="txtbxState" runat="server" ReadOnly="true" /></td></tr>
<tr><td></td><td><asp:Button id="btnSave" runat="server" Text="保存" /> <asp:Button id="btnMark" runat="server" /> <asp:Button id="btnDelete" runat="server" Text="删除" /> <asp:Button id="btnBack" runat="server" Text="返回" /></td></tr>
</table></td></tr></table>
</form></body></html>
