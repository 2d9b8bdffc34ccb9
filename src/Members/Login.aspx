<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Members.Login" Title="Sign in" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Sign in</h2>
    <asp:LoginView ID="LoginView1" runat="server">
        <AnonymousTemplate>
            <p>Sign in with your Drupal account.</p>
            <asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate"
                FailureText="Your sign in was not successful. Please try again." DisplayRememberMe="false" />
        </AnonymousTemplate>
        <LoggedInTemplate>
            <p class="signed-in">You are signed in as <asp:LoginName ID="LoginName1" runat="server" />.
                <asp:HyperLink runat="server" NavigateUrl="~/Members/Logout.aspx" Text="Sign out" /></p>
        </LoggedInTemplate>
    </asp:LoginView>
</asp:Content>
