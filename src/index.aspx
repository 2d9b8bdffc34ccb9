<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.HomePage" Title="Keys Central" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:Label ID="HelpContextID" runat="server" Text="Home" Visible="false" />
    <div class="side">
        <asp:FormView ID="FormView1" runat="server" DataSourceID="PageSkyScraperLDS" RenderOuterTable="false">
            <ItemTemplate>
                <h3><%# Eval("Title") %></h3>
                <%# Eval("PageContent") %>
            </ItemTemplate>
        </asp:FormView>
        <asp:LoginView ID="LoginView1" runat="server">
            <LoggedInTemplate>
                <asp:Button ID="ChangeUserDetails" runat="server" Text="Change my details" OnClick="ChangeUserDetails_Click" />
            </LoggedInTemplate>
        </asp:LoginView>
    </div>
    <asp:FormView ID="PageContentDLS" runat="server" DataSourceID="PageContentsLDS" RenderOuterTable="false">
        <ItemTemplate>
            <h2><%# Eval("Title") %></h2>
            <div class="content"><%# GetTextWithKeyCount("PageContent", "[KEY_COUNT]") %></div>
        </ItemTemplate>
    </asp:FormView>
    <ef:EntityDataSource ID="PageContentsLDS" runat="server" ContextTypeName="OblaNo.Model.OblaNoEntities"
        EntitySetName="ContentPages" Where="it.PageName = @PageName">
        <WhereParameters><asp:Parameter Name="PageName" Type="String" DefaultValue="Home" /></WhereParameters>
    </ef:EntityDataSource>
    <ef:EntityDataSource ID="PageSkyScraperLDS" runat="server" ContextTypeName="OblaNo.Model.OblaNoEntities"
        EntitySetName="ContentPages" Where="it.PageName = @PageName">
        <WhereParameters><asp:Parameter Name="PageName" Type="String" DefaultValue="HomeSide" /></WhereParameters>
    </ef:EntityDataSource>
</asp:Content>
