<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.OwnArea.Mail.EditDraft" %>
<%@ Register TagPrefix="uc" TagName="Banner" Src="../../JssqTopBanner.ascx" %>
<%@ Register TagPrefix="uc" TagName="Menu" Src="MailWebUserControl.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公邮局</title><link rel="stylesheet" href="../../style.css"></head>
<body><form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<uc:Banner runat="server" />
<uc:Menu runat="server" />
<asp:TextBox id="TB_DraftId" runat="server" style="display:none" /><asp:TextBox id="TB_ReceiverId" runat="server" style="display:none" /><asp:TextBox id="TB_CopyToId" runat="server" style="display:none" />
<table cellpadding="3">
<tr><td>收件人：</td><td><asp:TextBox id="TB_Receive" runat="server" Columns="60" /> <input type="button" value="选择收件人" onclick="window.open('SetReceivers.aspx','SetReceivers','width=520,height=420')"></td></tr>
<tr><td>抄送：</td><td><asp:TextBox id="TB_CopyTo" runat="server" Columns="60" /> <input type="button" value="选择抄送人" onclick="window.open('SetCopyto.aspx','SetCopyto','width=520,height=420')"></td></tr>
<tr><td>主题：</td><td><asp:TextBox id="TB_Subject" runat="server" Columns="60" /></td></tr>
<tr><td>优先级：</td><td><asp:DropDownList id="DDL_Priority" runat="server"><asp:ListItem Value="0">普通</asp:ListItem><asp:ListItem Value="1">缓慢</asp:ListItem><asp:ListItem Value="2">紧急</asp:ListItem></asp:DropDownList>
 <asp:CheckBox id="CB_Save" runat="server" Text="保存到发件箱" Checked="true" /></td></tr>
<tr><td>内容：</td><td><asp:TextBox id="TB_Content" runat="server" TextMode="MultiLine" Columns="70" Rows="12" /></td></tr>
<tr><td>附件：</td><td><input id="File1" type="file" runat="server"> <asp:ImageButton id="IB_Upload" runat="server" AlternateText="上传附件" />
 <asp:DropDownList id="DDL_Accessory" runat="server" /> <asp:ImageButton id="IB_Delete" runat="server" AlternateText="删除附件" /></td></tr>
<tr><td></td><td><asp:ImageButton id="IB_Send" runat="server" AlternateText="发送" /> <asp:ImageButton id="IB_Save" runat="server" AlternateText="存为草稿" /> <asp:ImageButton id="IB_Return" runat="server" AlternateText="返回草稿箱" /> <asp:Label id="L_Info" runat="server" ForeColor="Red" /></td></tr>
</table>
</form></body></html>
