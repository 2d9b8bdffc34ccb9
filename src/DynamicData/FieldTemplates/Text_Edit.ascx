<%@ Control Language="C#" Inherits="OblaNo.Text_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" />
<asp:TextBox ID="TextBox1" runat="server" Text="<%# FieldValueEditString %>" CssClass="DDTextBox" />
<ajax:TextBoxWatermarkExtender ID="Watermark1" runat="server" TargetControlID="TextBox1" WatermarkCssClass="watermark" />
<ajax:AutoCompleteExtender ID="SuggestExtender1" runat="server" TargetControlID="TextBox1" Enabled="false" ServicePath="~/AjaxService.asmx" ServiceMethod="GetHints" UseContextKey="true" MinimumPrefixLength="1" />
<asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:RegularExpressionValidator runat="server" ID="RegularExpressionValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<dd:DynamicValidator runat="server" ID="DynamicValidator1" ControlToValidate="TextBox1" Display="Static" />
