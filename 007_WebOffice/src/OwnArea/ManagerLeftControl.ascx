<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.ManagerLeftControl" %>
<table cellpadding="4"><tr><td bgcolor="#ffcc66"><b>管理菜单</b></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/ManagerCom/WorkStateFrm.aspx?WorkStateType=0&PageNum=1" Text="留言板管理" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/ManagerCom/WorkStateFrm.aspx?WorkStateType=1&PageNum=1" Text="工作动态管理" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="~/ManagerCom/WorkStateFrm.aspx?WorkStateType=2&PageNum=1" Text="布告栏管理" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="~/ManagerCom/WorkStateDetail.aspx?WorkStateType=1&WorkId=0" Text="新增工作动态" /></td></tr>
<tr><td><asp:HyperLink id="Hyperlink5" runat="server" NavigateUrl="~/ManagerCom/WorkStateDetail.aspx?WorkStateType=2&WorkId=0" Text="新增布告" /></td></tr>
<tr><td><asp:HyperLink id="Hyperlink6" runat="server" NavigateUrl="~/ManagerCom/ManageShareFile.aspx" Text="公共文档管理" /></td></tr>
<tr><td><asp:HyperLink id="Hyperlink7" runat="server" NavigateUrl="~/ManagerCom/UpdateType.aspx" Text="文档类型管理" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="~/Default.aspx" Text="返回首页" /></td></tr>
</table>
