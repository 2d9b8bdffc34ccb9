<%@ Control Language="C#" Inherits="OblaNo.FileUpload_EditField" %>
<uc:PopupHelp ID="PopupHelp1" runat="server" />
<asp:HyperLink ID="FileLink1" runat="server" Text="<%# FieldValueString %>" NavigateUrl="<%# GetResourceURL() %>" Visible="<%# FieldValue != null %>" />
<asp:Button ID="DeleteFileBtn" runat="server" Text="Delete file" CausesValidation="false" OnClick="DeleteFileBtn_Click" CommandArgument="<%# FieldValueString %>" Visible="<%# FieldValue != null %>" />
<asp:FileUpload ID="FileUploadEdit1" runat="server" />
