<%@ Control Language="C#" Inherits="OblaNo.DbImageHideable_Edit" %>
<asp:PlaceHolder ID="PlaceHolderImage" runat="server"><asp:Image ID="ImageEdit1" runat="server" AlternateText="image" /><br /></asp:PlaceHolder>
<asp:FileUpload ID="FileUploadEdit" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="Static" Text="*" />
<asp:CheckBox ID="CheckBox1" runat="server" />
