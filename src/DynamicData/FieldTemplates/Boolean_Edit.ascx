<%@ Control Language="C#" Inherits="OblaNo.BooleanField" %>
<asp:CheckBox runat="server" ID="CheckBox1" />
