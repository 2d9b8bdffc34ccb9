<%@ Control Language="C#" Inherits="OblaNo.DbImageField" %>
<asp:Image ID="Image1" runat="server" AlternateText="image" />
