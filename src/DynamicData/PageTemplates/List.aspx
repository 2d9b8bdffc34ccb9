<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader"><%= table.DisplayName %></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" HeaderText="List of validation errors" />
            <dd:DynamicValidator runat="server" ID="GridViewValidator" ControlToValidate="GridView1" Display="None" />
            <div class="filters">
                <dd:QueryableFilterRepeater runat="server" ID="FilterRepeater">
                    <ItemTemplate>
                        <asp:Label runat="server" Text='<%# Eval("DisplayName") %>' OnPreRender="Label_PreRender" />
                        <dd:DynamicFilter runat="server" ID="DynamicFilter" OnFilterChanged="DynamicFilter_FilterChanged" /><br />
                    </ItemTemplate>
                </dd:QueryableFilterRepeater>
            </div>
            <asp:GridView ID="GridView1" runat="server" DataSourceID="GridDataSource"
                AllowPaging="True" AllowSorting="True" PageSize="10" CssClass="DDGridView" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <dd:DynamicHyperLink runat="server" Action="Edit" Text="Edit" CssClass="edit-link" />
                            <asp:LinkButton runat="server" ID="DeleteButton" CommandName="Delete" Text="Delete" CssClass="delete-link"
                                OnClientClick='return confirm("Are you sure you want to delete this item?");' />
                            <dd:DynamicHyperLink runat="server" Text="Details" CssClass="details-link" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>There are currently no items in this table.</EmptyDataTemplate>
            </asp:GridView>
            <ef:EntityDataSource ID="GridDataSource" runat="server" EnableDelete="true" />
            <ef:QueryExtender TargetControlID="GridDataSource" ID="GridQueryExtender" runat="server">
                <ef:DynamicFilterExpression ControlID="FilterRepeater" />
            </ef:QueryExtender>
            <p><dd:DynamicHyperLink ID="InsertHyperLink" runat="server" Action="Insert" Text="Insert new item" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
