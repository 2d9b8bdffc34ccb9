<%@ Control Language="C#" Inherits="OblaNo.FileUpload_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" Visible="false" />
<asp:HyperLink ID="FileLink1" runat="server" Text="<%# FieldValueString %>" NavigateUrl="<%# GetResourceURL() %>" Visible="<%# FieldValue != null %>" />
<asp:Button ID="DeleteFileBtn" runat="server" Visible="false" />
<asp:FileUpload ID="FileUploadEdit1" runat="server" Visible="false" />
