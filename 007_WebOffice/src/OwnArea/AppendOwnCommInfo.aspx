<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.AppendOwnCommInfo" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="TeacherLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><b>新增联系人</b>
<table>
<tr><td>姓名：</td><td><asp:TextBox id="Nametxt" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Nametxt" ErrorMessage="姓名不能为空" ForeColor="Red" /></td></tr>
<tr><td>性别：</td><td><asp:DropDownList id="SexList" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>职务：</td><td><asp:TextBox id="Jobtxt" runat="server" /></td></tr>
<tr><td>单位名称：</td><td><asp:TextBox id="CompanyNametxt" runat="server" Columns="40" /></td></tr>
<tr><td>单位地址：</td><td><asp:TextBox id="CompanyAddrtxt" runat="server" Columns="40" /></td></tr>
<tr><td>单位主页：</td><td><asp:TextBox id="HomePagetxt" runat="server" Columns="40" /></td></tr>
<tr><td>家庭地址：</td><td><asp:TextBox id="HomeAddrtxt" runat="server" Columns="40" /></td></tr>
<tr><td>办公电话：</td><td><asp:TextBox id="OPtxt" runat="server" /></td></tr>
<tr><td>家庭电话：</td><td><asp:TextBox id="HPtxt" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox id="Mobiletxt" runat="server" /></td></tr>
<tr><td>呼机：</td><td><asp:TextBox id="Bptxt" runat="server" /></td></tr>
<tr><td>E-Mail：</td><td><asp:TextBox id="Emailtxt" runat="server" Columns="40" /></td></tr>
<tr><td></td><td><asp:Button id="SaveBtn" runat="server" Text="保存" /> <asp:Button id="SaveBackBtn" runat="server" Text="保存并返回" /> <asp:Button id="AppendBtn" runat="server" Text="清空重填" CausesValidation="false" /> <asp:Button id="BackBtn" runat="server" Text="返回" CausesValidation="false" /></td></tr>
</table></td></tr></table>
</form></body></html>
