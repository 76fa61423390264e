<%@ Control Language="C#" AutoEventWireup="true" Inherits="FT.PageMenuUC" %>
<div id="divPageMenu" runat="server" class="PageMenu" visible="false"></div>
