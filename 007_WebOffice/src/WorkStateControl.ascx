<%@ Control Language="c#" AutoEventWireup="false" Inherits="WebOffice.WorkStateControl" %>
<table width="100%" cellspacing="0"><tr><td bgcolor="#ffcc66"><b>工作动态</b></td></tr></table>
<asp:Table id="BoardTable" runat="server" Width="100%" CellSpacing="0"></asp:Table>
