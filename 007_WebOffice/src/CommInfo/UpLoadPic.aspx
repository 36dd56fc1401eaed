<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.CommInfo.UpLoadPic" %>
<html><head><link rel="stylesheet" href="../style.css"></head>
<body><form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<p>照片：<input type="file" id="File1" name="File1"></p>
<p><asp:Button id="SureBtn" runat="server" Text="上传" /> <asp:Button id="BackBtn" runat="server" Text="返回" /></p>
<asp:Label id="ResultLabel" runat="server" ForeColor="Red" />
</form></body></html>
