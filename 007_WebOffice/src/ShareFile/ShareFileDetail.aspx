<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ShareFile.ShareFileDetail" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>共享资料</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<p><b>资料详细信息</b></p>
<table cellpadding="3">
<tr><td>名称：</td><td><asp:TextBox id="Nametxt" runat="server" Columns="50" ReadOnly="true" /></td></tr>
<tr><td>类型：</td><td><asp:DropDownList id="TypeList" runat="server" Enabled="false" /></td></tr>
<tr><td>日期：</td><td><asp:TextBox id="Datetxt" runat="server" ReadOnly="true" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox id="Providetxt" runat="server" Columns="50" ReadOnly="true" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Contenttxt" runat="server" TextMode="MultiLine" Columns="60" Rows="8" ReadOnly="true" /></td></tr>
<tr><td>附件：</td><td><asp:Panel id="AccessoryPanel" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="BackBtn" runat="server" Text="返回" /></td></tr>
</table>
</form></body></html>
