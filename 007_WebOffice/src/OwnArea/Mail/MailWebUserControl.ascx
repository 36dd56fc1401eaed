<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.MailWebUserControl" %>
<table width="100%" bgcolor="#d5deef" cellpadding="4"><tr><td>用户：<asp:Label id="L_Name" runat="server" /></td><td align="right">
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/OwnArea/Mail/MailMain.aspx" Text="邮箱首页" /> |
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/OwnArea/Mail/WriteMail.aspx" Text="写邮件" /> |
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="~/OwnArea/Mail/ReceiveBox.aspx" Text="收件箱" /> |
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="~/OwnArea/Mail/SendBox.aspx" Text="发件箱" /> |
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="~/OwnArea/Mail/DraftBox.aspx" Text="草稿箱" /> |
<asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="~/OwnArea/Mail/DeleteBox.aspx" Text="垃圾箱" /> |
<asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="~/OwnArea/TeacherMainFrm.aspx" Text="教师社区" />
</td></tr></table>
