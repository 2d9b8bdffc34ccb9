<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Insert" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Add new entry to table <%= table.DisplayName %></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" HeaderText="List of validation errors" />
            <dd:DynamicValidator runat="server" ID="DetailsViewValidator" ControlToValidate="FormView1" Display="None" />
            <asp:FormView runat="server" ID="FormView1" DataSourceID="DetailsDataSource" DefaultMode="Insert" RenderOuterTable="false"
                OnItemCommand="FormView1_ItemCommand" OnItemInserted="FormView1_ItemInserted">
                <InsertItemTemplate>
                    <table class="DDDetailsTable">
                        <dd:DynamicEntity runat="server" Mode="Insert" />
                    </table>
                    <asp:LinkButton runat="server" ID="InsertButton" CommandName="Insert" Text="Insert" CssClass="insert-link" />
                    <asp:LinkButton runat="server" ID="CancelButton" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                </InsertItemTemplate>
            </asp:FormView>
            <ef:EntityDataSource ID="DetailsDataSource" runat="server" EnableInsert="true" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
