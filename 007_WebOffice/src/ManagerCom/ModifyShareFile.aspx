<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ShareFile.ModifyShareFile" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>编辑公共文档</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<p><b>编辑公共文档</b> <a href="ManageShareFile.aspx">文档列表</a> | <a href="../ShareFile/type.aspx">文档类型</a></p>
<table cellpadding="3">
<tr><td>名称：</td><td><asp:TextBox id="Nametxt" runat="server" Columns="50" /></td></tr>
<tr><td>类型：</td><td><asp:DropDownList id="TypeList" runat="server" /></td></tr>
<tr><td>日期：</td><td><asp:TextBox id="Datetxt" runat="server" ReadOnly="true" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox id="Providetxt" runat="server" Columns="50" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Contenttxt" runat="server" TextMode="MultiLine" Columns="60" Rows="8" /></td></tr>
<tr><td>状态：</td><td><asp:TextBox id="Statetxt" runat="server" ReadOnly="true" /></td></tr>
<tr><td>附件：</td><td><asp:Panel id="AccessoryPanel" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="SaveBtn" runat="server" Text="保存" /> <asp:Button id="SaveBackBtn" runat="server" Text="保存并返回" />
 <asp:Button id="PublishBtn" runat="server" Text="发布" /> <asp:Button id="PublishBackBtn" runat="server" Text="发布并返回" /> <asp:Button id="BackBtn" runat="server" Text="返回" /></td></tr>
</table>
<div style="display:none"><asp:TextBox id="SearchNametxt" runat="server" /><asp:TextBox id="SearchTypetxt" runat="server" /><asp:TextBox id="SearchStatetxt" runat="server" /><asp:TextBox id="SearchSourcetxt" runat="server" />
<asp:TextBox id="SearchBeginYeartxt" runat="server" /><asp:TextBox id="SearchBeginMonthtxt" runat="server" /><asp:TextBox id="SearchBeginDaytxt" runat="server" />
<asp:TextBox id="SearchEndYeartxt" runat="server" /><asp:TextBox id="SearchEndMonthtxt" runat="server" /><asp:TextBox id="SearchEndDaytxt" runat="server" /><asp:TextBox id="SearchPageNotxt" runat="server" /></div>
</form></body></html>
