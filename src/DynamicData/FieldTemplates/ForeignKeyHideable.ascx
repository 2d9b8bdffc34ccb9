<%@ Control Language="C#" Inherits="OblaNo.ForeignKeyHideableField" %>
<asp:HyperLink ID="HyperLink1" runat="server" Text="<%# GetDisplayString() %>" NavigateUrl="<%# GetNavigateUrl() %>" />
