<%@ Control Language="C#" Inherits="OblaNo.ForeignKeyImage_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" />
<asp:DropDownList ID="DropDownList1" runat="server" />
