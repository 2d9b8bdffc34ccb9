<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Secure.SendEmail.KeyOwner" Title="Email the key's owner" %>
<%@ Register TagPrefix="we" Namespace="Winthusiasm.HtmlEditor" Assembly="OblaNo.Stubs" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Email the owner of this key</h2>
    <p>To: <asp:Literal ID="EmailToAddress" runat="server" Text="the key's owner" /></p>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" />
    <p><asp:Label ID="Label2" runat="server" AssociatedControlID="EmailFromAddressTBX" Text="Your email address" />
        <asp:TextBox ID="EmailFromAddressTBX" runat="server" Columns="50" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="EmailFromAddressTBX" ErrorMessage="Your email address is required" Text="*" /></p>
    <p><asp:Label ID="Label3" runat="server" AssociatedControlID="SubjectTBX" Text="Subject" />
        <asp:TextBox ID="SubjectTBX" runat="server" Columns="50" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="SubjectTBX" ErrorMessage="A subject is required" Text="*" /></p>
    <p><asp:Label ID="Label1" runat="server" AssociatedControlID="HtmlEditor1" Text="Message" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="HtmlEditor1" ErrorMessage="A message is required" Text="*" /></p>
    <we:HtmlEditor ID="HtmlEditor1" runat="server" />
    <p><asp:Button ID="SendBtn" runat="server" Text="Send" OnClick="SendBtn_Click" />
        <asp:Button ID="Cancel" runat="server" Text="Cancel" OnClick="Cancel_Click" CausesValidation="false" /></p>
    <asp:Label ID="ResultLbl" runat="server" />
</asp:Content>
