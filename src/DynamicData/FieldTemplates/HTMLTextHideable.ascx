<%@ Control Language="C#" Inherits="OblaNo.HTMLTextHideable" %>
<asp:Literal runat="server" ID="Literal1" Text="<%# FieldValueString %>" />
