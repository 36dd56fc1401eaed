<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.OwnCommInfo" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="TeacherLeftControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<table width="100%" cellpadding="6"><tr><td width="160" valign="top"><uc:Left runat="server" /></td>
<td valign="top"><b>个人通讯录</b> <a href="AppendOwnCommInfo.aspx">新增联系人</a>
<asp:Table id="OwnCommInfoTable" runat="server" Width="100%" CellSpacing="1" />
<p>第 <asp:TextBox id="CurPageNo" runat="server" Columns="3" ReadOnly="true" /> 页 / 共 <asp:TextBox id="CurPageCount" runat="server" Columns="3" ReadOnly="true" /> 页
<asp:Button id="PrePageBtn" runat="server" Text="上一页" CausesValidation="false" /> <asp:Button id="NextPageBtn" runat="server" Text="下一页" CausesValidation="false" />
转到 <asp:TextBox id="GoPageNotxt" runat="server" Columns="3" /> 页 <asp:Button id="GoPageBtn" runat="server" Text="转到" />
<asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="GoPageNotxt" Type="Integer" MinimumValue="1" MaximumValue="1" Display="Dynamic" ForeColor="Red" /></p>
</td></tr></table>
</form></body></html>
