<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.StuLeftControl" %>
<table cellpadding="4"><tr><td bgcolor="#ffcc66"><b>学生社区</b></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/StuComm/BalanceFrm.aspx" Text="查询余额" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/StuComm/StudentInfoFrm.aspx" Text="个人资料" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="~/StuComm/LossFrm.aspx" Text="证件挂失" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="~/StuComm/AbortLossFrm.aspx" Text="取消挂失" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="~/StuComm/ModifyPwd.aspx" Text="修改卡密码" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="~/Default.aspx" Text="返回首页" /></td></tr>
</table>
