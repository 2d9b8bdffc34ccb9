<%@ Control Language="C#" Inherits="OblaNo.TextField" %>
<asp:Literal runat="server" ID="Literal1" Text="<%# FieldValueString %>" />
