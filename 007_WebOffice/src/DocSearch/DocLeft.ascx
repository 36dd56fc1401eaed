<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.DocSearch.DocLeft" %>
<table cellpadding="4"><tr><td bgcolor="#ffcc66"><b>检索服务</b></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/SpeechDoc/DocSearch.aspx?Type=3" Text="语音室资料检索" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="~/ShareFile/ShareFileMaster.aspx" Text="公共文档检索" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="~/Default.aspx" Text="返回首页" /></td></tr>
</table>
