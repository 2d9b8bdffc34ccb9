<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Content" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:Label ID="HelpContextID" runat="server" Text="Content" Visible="false" />
    <asp:FormView ID="PageContentDLS" runat="server" DataSourceID="PageContentsLDS" RenderOuterTable="false">
        <ItemTemplate>
            <h2><asp:Label ID="TitleLabel" runat="server" Text='<%# Eval("Title") %>' OnPreRender="SetupPageTitle" /></h2>
            <div class="content"><%# Eval("PageContent") %></div>
        </ItemTemplate>
    </asp:FormView>
    <ef:EntityDataSource ID="PageContentsLDS" runat="server" ContextTypeName="OblaNo.Model.OblaNoEntities"
        EntitySetName="ContentPages" Where="it.PageName = @PageName">
        <WhereParameters><asp:QueryStringParameter Name="PageName" QueryStringField="page" Type="String" /></WhereParameters>
    </ef:EntityDataSource>
</asp:Content>
