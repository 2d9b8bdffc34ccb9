<%@ Control Language="C#" Inherits="OblaNo.ForeignKeyField" %>
<asp:HyperLink ID="HyperLink1" runat="server" Text="<%# GetDisplayString() %>" NavigateUrl="<%# GetNavigateUrl() %>" />
