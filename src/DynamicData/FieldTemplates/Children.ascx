<%@ Control Language="C#" Inherits="OblaNo.ChildrenField" %>
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="<%# GetChildrenPath() %>" />
