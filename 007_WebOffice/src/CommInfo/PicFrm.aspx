<%@ Page Language="c#" AutoEventWireup="false" Inherits="WebOffice.CommInfo.PicFrm" %>
