<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ManagerCom.ManageShareFile" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../ManagerTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>公共文档管理</title><link rel="stylesheet" href="../style.css">
<script language="javascript">function DeleteYesNo() { return confirm("确定要删除选中的文档及其附件吗？"); }</script></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table cellpadding="3">
<tr><td>文档名称：</td><td><asp:TextBox id="Nametxt" runat="server" /></td><td>文档类型：</td><td><asp:DropDownList id="TypeList" runat="server" /></td></tr>
<tr><td>提供者：</td><td><asp:TextBox id="Sourcetxt" runat="server" /></td><td>状态：</td><td><asp:DropDownList id="StateList" runat="server">
	<asp:ListItem Value="2">全部</asp:ListItem><asp:ListItem Value="1">已发布</asp:ListItem><asp:ListItem Value="0">未发布</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>起始日期：</td><td colspan="3"><asp:TextBox id="BeginYeartxt" runat="server" Columns="4" />年<asp:TextBox id="BeginMonthtxt" runat="server" Columns="2" />月<asp:TextBox id="BeginDaytxt" runat="server" Columns="2" />日
	至 <asp:TextBox id="EndYeartxt" runat="server" Columns="4" />年<asp:TextBox id="EndMonthtxt" runat="server" Columns="2" />月<asp:TextBox id="EndDaytxt" runat="server" Columns="2" />日
	<asp:Button id="ChooseBtn" runat="server" Text="查询" /></td></tr>
</table>
<asp:Label id="ResultLabel" runat="server" ForeColor="Red" />
<asp:Table id="DocTable" runat="server" Width="100%" CellSpacing="1"></asp:Table>
<p><asp:Label id="Numstxt" runat="server" />
<asp:Button id="PrePageBtn" runat="server" Text="上一页" /> <asp:Button id="NextPageBtn" runat="server" Text="下一页" />
<asp:DropDownList id="PageList" runat="server" AutoPostBack="true" />
<asp:Button id="DeleteBtn" runat="server" Text="删除" /></p>
</form></body></html>
