<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Details" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Entry from table <%= table.DisplayName %></h2>
    <asp:FormView runat="server" ID="FormView1" DataSourceID="DetailsDataSource" RenderOuterTable="false" OnItemDeleted="FormView1_ItemDeleted">
        <ItemTemplate>
            <table class="DDDetailsTable">
                <dd:DynamicEntity runat="server" />
            </table>
            <dd:DynamicHyperLink runat="server" Action="Edit" Text="Edit" />
            <asp:LinkButton runat="server" ID="DeleteButton" CommandName="Delete" Text="Delete" OnClientClick='return confirm("Are you sure you want to delete this item?");' />
        </ItemTemplate>
        <EmptyDataTemplate>There is no such item.</EmptyDataTemplate>
    </asp:FormView>
    <ef:EntityDataSource ID="DetailsDataSource" runat="server" EnableDelete="true" />
    <ef:QueryExtender TargetControlID="DetailsDataSource" ID="DetailsQueryExtender" runat="server">
        <ef:DynamicRouteExpression />
    </ef:QueryExtender>
    <p><dd:DynamicHyperLink runat="server" Action="List" Text="Show all items" /></p>
</asp:Content>
