<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.StuComm.StudentInfoFrm" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../StuTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="../OwnArea/StuLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>学生社区</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><b>个人资料</b> <asp:Label id="StateLabel" runat="server" ForeColor="Red" />
<table>
<tr><td>姓名：</td><td><asp:TextBox id="Nametxt" runat="server" /></td><td>性别：</td><td><asp:DropDownList id="SexList" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>年龄：</td><td><asp:TextBox id="Agetxt" runat="server" /></td><td>余额：</td><td><asp:TextBox id="Balancetxt" runat="server" ReadOnly="true" /></td></tr>
<tr><td>部门：</td><td><asp:TextBox id="Depttxt" runat="server" ReadOnly="true" /></td><td>职务：</td><td><asp:TextBox id="Jobtxt" runat="server" ReadOnly="true" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox id="Addresstxt" runat="server" /></td><td>电话：</td><td><asp:TextBox id="Phonetxt" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox id="Mobiletxt" runat="server" /></td><td>呼机：</td><td><asp:TextBox id="Bptxt" runat="server" /></td></tr>
<tr><td>E-Mail：</td><td><asp:TextBox id="Emailtxt" runat="server" /></td><td>主页：</td><td><asp:TextBox id="HomePagetxt" runat="server" /></td></tr>
<tr><td>简历：<br>(300字以内)</td><td colspan="3"><asp:TextBox id="Resumetxt" runat="server" TextMode="MultiLine" Columns="60" Rows="6" /></td></tr>
<tr><td></td><td colspan="3"><asp:Button id="SaveBtn" runat="server" Text="保存" /></td></tr>
</table></td></tr></table>
</form></body></html>
