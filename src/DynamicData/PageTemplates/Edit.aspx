<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Edit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Edit entry from table <%= table.DisplayName %></h2>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" HeaderText="List of validation errors" />
    <dd:DynamicValidator runat="server" ID="DetailsViewValidator" ControlToValidate="FormView1" Display="None" />
    <asp:FormView runat="server" ID="FormView1" DataSourceID="DetailsDataSource" DefaultMode="Edit" RenderOuterTable="false"
        OnItemCommand="FormView1_ItemCommand" OnItemUpdated="FormView1_ItemUpdated">
        <EditItemTemplate>
            <table class="DDDetailsTable">
                <dd:DynamicEntity runat="server" Mode="Edit" />
            </table>
            <asp:LinkButton runat="server" ID="UpdateButton" CommandName="Update" Text="Update" CssClass="update-link" />
            <asp:LinkButton runat="server" ID="CancelButton" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
        </EditItemTemplate>
        <EmptyDataTemplate>There is no such item.</EmptyDataTemplate>
    </asp:FormView>
    <ef:EntityDataSource ID="DetailsDataSource" runat="server" EnableUpdate="true" />
    <ef:QueryExtender TargetControlID="DetailsDataSource" ID="DetailsQueryExtender" runat="server">
        <ef:DynamicRouteExpression />
    </ef:QueryExtender>
</asp:Content>
