<%@ Control Language="C#" Inherits="OblaNo.CCLicense_EditField" %>
<div id="CCWidget" runat="server" class="cc-widget"></div>
<asp:TextBox ID="TextBox1" runat="server" Visible="false" Text="<%# FieldValueEditString %>" />
