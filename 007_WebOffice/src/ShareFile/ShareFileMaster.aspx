<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ShareFile.ShareFileMaster" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>共享资料</title><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server">
<uc:Banner runat="server" />
<p><b>公共文档</b> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="LoadShareForm.aspx" Text="上传新资料" /> | <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../Default.aspx" Text="返回首页" /></p>
<p>名称：<asp:TextBox id="Nametxt" runat="server" Columns="16" /> 类型：<asp:DropDownList id="TypeList" runat="server" /> 来源：<asp:TextBox id="Sourcetxt" runat="server" Columns="12" />
日期从 <asp:TextBox id="BeginYeartxt" runat="server" Columns="4" Text="2000" />-<asp:TextBox id="BeginMonthtxt" runat="server" Columns="2" Text="1" />-<asp:TextBox id="BeginDaytxt" runat="server" Columns="2" Text="1" />
到 <asp:TextBox id="EndYeartxt" runat="server" Columns="4" Text="2099" />-<asp:TextBox id="EndMonthtxt" runat="server" Columns="2" Text="12" />-<asp:TextBox id="EndDaytxt" runat="server" Columns="2" Text="31" />
<asp:Button id="ChooseBtn" runat="server" Text="查询" CausesValidation="false" /> <asp:Label id="ResultLabel" runat="server" ForeColor="Red" /></p>
<asp:Table id="DocTable" runat="server" Width="100%" CellSpacing="1" />
<p><asp:Label id="NumsLabel" runat="server" /> 第 <asp:TextBox id="CurPageNo" runat="server" Columns="3" ReadOnly="true" /> 页 / 共 <asp:TextBox id="CurPageCount" runat="server" Columns="3" ReadOnly="true" /> 页
<asp:Button id="PrePageBtn" runat="server" Text="上一页" CausesValidation="false" /> <asp:Button id="NextPageBtn" runat="server" Text="下一页" CausesValidation="false" />
转到 <asp:TextBox id="GoPageNotxt" runat="server" Columns="3" /> 页 <asp:Button id="GoPageBtn" runat="server" Text="转到" />
<asp:RangeValidator id="RangeValidator7" runat="server" ControlToValidate="GoPageNotxt" Type="Integer" MinimumValue="0" MaximumValue="1" Display="Dynamic" ForeColor="Red" /></p>
</form></body></html>
