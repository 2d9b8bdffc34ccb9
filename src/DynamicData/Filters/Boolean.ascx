<%@ Control Language="C#" Inherits="OblaNo.ForeignKeyFilter" %>
<asp:DropDownList runat="server" ID="DropDownList1" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
