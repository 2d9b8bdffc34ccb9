<%@ Control Language="C#" Inherits="OblaNo.DateTimeField" %>
<asp:Literal runat="server" ID="Literal1" Text="<%# FieldValueString %>" />
