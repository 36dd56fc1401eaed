<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.CommInfo.DetailInfo" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<table cellpadding="3">
<tr><td>姓名：</td><td><asp:TextBox id="Nametxt" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Nametxt" ErrorMessage="*" /><asp:TextBox id="DeptIdtxt" runat="server" Visible="false" /></td><td>性别：</td><td><asp:DropDownList id="SexList" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></td>
	<td rowspan="6" valign="top"><asp:Image id="myPic" runat="server" Width="120" Height="150" /></td></tr>
<tr><td>部门：</td><td><asp:DropDownList id="DeptList" runat="server" /></td><td>职务：</td><td><asp:DropDownList id="JobList" runat="server" /></td></tr>
<tr><td>办公电话：</td><td><asp:TextBox id="OPtxt" runat="server" /></td><td>家庭电话：</td><td><asp:TextBox id="HPtxt" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox id="Mobiletxt" runat="server" /></td><td>寻呼机：</td><td><asp:TextBox id="Bptxt" runat="server" /></td></tr>
<tr><td>家庭住址：</td><td><asp:TextBox id="HAtxt" runat="server" /></td><td>办公地址：</td><td><asp:TextBox id="OAtxt" runat="server" /></td></tr>
<tr><td>电子邮件：</td><td><asp:TextBox id="Emailtxt" runat="server" /></td><td>昵称：</td><td><asp:TextBox id="Nicktxt" runat="server" /></td></tr>
<tr><td>分管范围：</td><td><asp:TextBox id="ManageAreatxt" runat="server" /></td><td>职称：</td><td><asp:TextBox id="Ranktxt" runat="server" /></td></tr>
<tr><td>民族：</td><td><asp:TextBox id="Nationtxt" runat="server" /></td><td>籍贯：</td><td><asp:TextBox id="NativePlacetxt" runat="server" /></td></tr>
<tr><td>出生日期：</td><td><asp:TextBox id="BirthDaytxt" runat="server" /></td><td>参加工作时间：</td><td><asp:TextBox id="BeginWorkTimetxt" runat="server" /></td></tr>
<tr><td>来校时间：</td><td><asp:TextBox id="NowWorkTimetxt" runat="server" /></td><td>政治面貌：</td><td><asp:TextBox id="InPartytxt" runat="server" /></td></tr>
<tr><td>学历：</td><td><asp:TextBox id="EduLeveltxt" runat="server" /></td><td colspan="2"></td></tr>
</table>
<p><asp:Button id="BackBtn" runat="server" Text="返回" CausesValidation="false" /> <asp:Label id="ResultLabel" runat="server" ForeColor="Red" /></p>
</form></body></html>
