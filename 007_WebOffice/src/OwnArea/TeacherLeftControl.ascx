<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.TeacherLeftControl" %>
<table cellpadding="4"><tr><td bgcolor="#ffcc66"><b>教师社区</b></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/OwnArea/OwnCommInfo.aspx" Text="个人通讯录" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/OwnArea/AppendOwnCommInfo.aspx" Text="新增联系人" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="~/OwnArea/DatePlan/DatePlan.aspx?Type=0" Text="待办日程" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="~/OwnArea/DatePlan/DatePlan.aspx?Type=1" Text="已办日程" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="~/OwnArea/DatePlan/DatePlan.aspx?Type=2" Text="全部日程" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="~/OwnArea/DatePlan/DatePlanDetail.aspx" Text="新增日程" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="~/OwnArea/Mail/MailMain.aspx" Text="办公邮局" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="~/ShareFile/LoadShareForm.aspx" Text="上传公共文档" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink10" runat="server" NavigateUrl="~/CommInfo/CommInfoDetail.aspx" Text="个人资料" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink11" runat="server" NavigateUrl="~/CommInfo/ModifyKey.aspx" Text="修改密码" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="~/Default.aspx" Text="返回首页" /></td></tr>
</table>
