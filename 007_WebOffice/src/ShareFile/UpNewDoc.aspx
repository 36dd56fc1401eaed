<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.ShareFile.UpNewDoc" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../JssqTopBanner.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<uc:Banner runat="server" />
<p><b>上传新资料</b> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="ShareFileMaster.aspx" Text="公共文档" /> | <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="type.aspx" Text="文档类型" /></p>
<table cellpadding="3">
<tr><td>名称：</td><td><asp:TextBox id="Nametxt" runat="server" Columns="50" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Nametxt" ErrorMessage="名称不能为空" ForeColor="Red" /></td></tr>
<tr><td>类型：</td><td><asp:DropDownList id="TypeList" runat="server" /><asp:TextBox id="Statetxt" runat="server" Visible="false" /></td></tr>
<tr><td>来源：</td><td><asp:TextBox id="Providetxt" runat="server" Columns="50" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="Contenttxt" runat="server" TextMode="MultiLine" Columns="60" Rows="8" /></td></tr>
<tr><td>附件：</td><td><input id="File1" type="file" runat="server"> <asp:Button id="PasteAccBut" runat="server" Text="上传附件" CausesValidation="false" />
 <asp:DropDownList id="AccList" runat="server" /> <asp:Button id="DelAccBut" runat="server" Text="删除附件" CausesValidation="false" /></td></tr>
<tr><td></td><td><asp:Button id="SaveBut" runat="server" Text="保存" /> <asp:Button id="BackBtn" runat="server" Text="返回" CausesValidation="false" /> <asp:Label id="ResultLabel" runat="server" ForeColor="Red" /></td></tr>
</table>
</form></body></html>
