<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.sharefile.DownLoad" %>
