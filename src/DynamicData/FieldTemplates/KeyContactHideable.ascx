<%@ Control Language="C#" Inherits="OblaNo.HTMLTextHideable" %>
<asp:Literal runat="server" ID="Literal1" Text='<%# FieldValue == null ? "" : "<a class=\"key-contact\" href=\"" + ResolveUrl("~/Secure/SendEmail/KeyOwner.aspx?id=" + DataBinder.GetPropertyValue(Row, "id")) + "\">Contact the owner of this key</a>" %>' />
