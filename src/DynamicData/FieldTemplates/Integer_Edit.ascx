<%@ Control Language="C#" Inherits="OblaNo.Integer_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" />
<asp:TextBox ID="TextBox1" runat="server" Text="<%# FieldValueEditString %>" Columns="10" />
<ajax:TextBoxWatermarkExtender ID="Watermark1" runat="server" TargetControlID="TextBox1" WatermarkCssClass="watermark" />
<asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:CompareValidator runat="server" ID="CompareValidator1" ControlToValidate="TextBox1" Display="Static" Operator="DataTypeCheck" Type="Integer" />
<asp:RegularExpressionValidator runat="server" ID="RegularExpressionValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:RangeValidator runat="server" ID="RangeValidator1" ControlToValidate="TextBox1" Type="Integer" MinimumValue="-2147483648" MaximumValue="2147483647" Enabled="false" Display="Static" />
<dd:DynamicValidator runat="server" ID="DynamicValidator1" ControlToValidate="TextBox1" Display="Static" />
