<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ShareFile.type" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<p><b>公共文档类型</b></p>
<table cellpadding="3">
<tr><td>已有类型：</td><td><asp:DropDownList id="TypeList" runat="server" /> <asp:Button id="DelBtn" runat="server" Text="删除" /></td></tr>
<tr><td>新类型名称：</td><td><asp:TextBox id="Nametxt" runat="server" /> <asp:Button id="AddBtn" runat="server" Text="添加" /></td></tr>
<tr><td></td><td><asp:Button id="BackBtn" runat="server" Text="返回" /> <asp:Label id="ResultLabel" runat="server" ForeColor="Red" /></td></tr>
</table>
</form></body></html>
