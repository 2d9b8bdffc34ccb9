<%@ Control Language="C#" Inherits="OblaNo.Decimal_EditField" %>
<asp:TextBox ID="TextBox1" runat="server" Text="<%# FieldValueEditString %>" Columns="10" />
<asp:RequiredFieldValidator runat="server" ID="RequiredFieldValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:CompareValidator runat="server" ID="CompareValidator1" ControlToValidate="TextBox1" Display="Static" Operator="DataTypeCheck" Type="Double" />
<asp:RegularExpressionValidator runat="server" ID="RegularExpressionValidator1" ControlToValidate="TextBox1" Display="Static" Enabled="false" />
<asp:RangeValidator runat="server" ID="RangeValidator1" ControlToValidate="TextBox1" Type="Double" MinimumValue="-1E+15" MaximumValue="1E+15" Enabled="false" Display="Static" />
<dd:DynamicValidator runat="server" ID="DynamicValidator1" ControlToValidate="TextBox1" Display="Static" />
