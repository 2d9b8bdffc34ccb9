<%@ Control Language="C#" Inherits="OblaNo.ForeignKeyHideable_EditField" %>
<asp:DropDownList ID="DropDownList1" runat="server" /> <asp:CheckBox ID="CheckBox1" runat="server" />
