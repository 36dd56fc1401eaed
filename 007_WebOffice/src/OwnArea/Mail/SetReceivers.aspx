<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.SetReceivers" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公邮局</title><link rel="stylesheet" href="../../style.css">
<script language="javascript">
function setvalue() {
	var f = opener.document;
	f.getElementById("TB_Receive").value = document.getElementById("TextBox_Name").value;
	f.getElementById("TB_ReceiverId").value = document.getElementById("TextBox_Id").value;
}
</script></head>
<body><form id="Form1" method="post" runat="server">
<p><b>选择收件人</b> 部门：<asp:DropDownList id="DDL_Dept" runat="server" AutoPostBack="true" /></p>
<table><tr><td>全部人员<br><asp:ListBox id="LB_UsersAll" runat="server" SelectionMode="Multiple" Rows="12" Width="160" /></td>
<td><asp:Button id="B_Add" runat="server" Text="添加 &gt;" /><br><asp:Button id="B_AddAll" runat="server" Text="全部 &gt;&gt;" /><br><asp:Button id="B_Remove" runat="server" Text="&lt; 移除" /><br><asp:Button id="B_RemoveAll" runat="server" Text="&lt;&lt; 全部" /></td>
<td>已选收件人<br><asp:ListBox id="LB_UsersSelected" runat="server" SelectionMode="Multiple" Rows="12" Width="160" /></td></tr></table>
<asp:TextBox id="TextBox_Name" runat="server" style="display:none" /><asp:TextBox id="TextBox_Id" runat="server" style="display:none" />
<p><asp:ImageButton id="IB_OK" runat="server" AlternateText="确定" /> <input type="button" value="关闭" onclick="window.close()"></p>
</form></body></html>
