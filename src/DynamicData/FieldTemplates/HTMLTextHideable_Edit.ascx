<%@ Control Language="C#" Inherits="OblaNo.TextHideable_EditField" %>
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="4" Text="<%# FieldValueEditString %>" />
<asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:RegularExpressionValidator runat="server" ID="RegularExpressionValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:CheckBox ID="CheckBox1" runat="server" />
