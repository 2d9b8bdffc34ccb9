<%@ Control Language="C#" Inherits="OblaNo.MultilineText_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" />
<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Text="<%# FieldValueEditString %>" Rows="5" />
<ajax:TextBoxWatermarkExtender ID="Watermark1" runat="server" TargetControlID="TextBox1" WatermarkCssClass="watermark" />
<asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:RegularExpressionValidator runat="server" ID="RegularExpressionValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<dd:DynamicValidator runat="server" ID="DynamicValidator1" ControlToValidate="TextBox1" Display="Static" />
