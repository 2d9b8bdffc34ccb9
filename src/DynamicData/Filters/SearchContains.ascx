<%@ Control Language="C#" Inherits="OblaNo.SearchContainsFilter" %>
<asp:TextBox runat="server" ID="TextBox1" />
