<%@ Control Language="C#" Inherits="OblaNo.UrlField" %>
<asp:HyperLink ID="HyperLinkUrl" runat="server" Text="<%# FieldValueString %>" Target="_blank" />
