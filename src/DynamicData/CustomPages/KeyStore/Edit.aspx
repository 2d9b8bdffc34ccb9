<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.KeysCentral.Edit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Edit a key</h2>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" HeaderText="List of validation errors" />
    <dd:DynamicValidator runat="server" ID="DetailsViewValidator" ControlToValidate="DetailsView1" Display="None" />
    <asp:Label ID="ErrorMessagesLBL" runat="server" CssClass="error" />
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="DetailsDataSource" DefaultMode="Edit" AutoGenerateRows="false"
        CssClass="DDDetailsTable" OnItemCommand="DetailsView1_ItemCommand" OnItemUpdated="DetailsView1_ItemUpdated"
        OnItemDeleted="DetailsView1_ItemDeleted" OnDataBound="DetailsView1_DataBound">
        <Fields>
                    <dd:DynamicField DataField="userprofile" />
                    <dd:DynamicField DataField="Title" />
                    <dd:DynamicField DataField="ExternalResourcePath" />
                    <dd:DynamicField DataField="LocalResourcePath" />
                    <dd:DynamicField DataField="Description" />
                    <dd:DynamicField DataField="Creator" />
                    <dd:DynamicField DataField="Contributor" />
                    <dd:DynamicField DataField="Publisher" />
                    <dd:DynamicField DataField="PublishedYear" />
                    <dd:DynamicField DataField="Version" />
                    <dd:DynamicField DataField="Citation" />
                    <dd:DynamicField DataField="TaxonomicScope" />
                    <dd:DynamicField DataField="TaxaContainedList" />
                    <dd:DynamicField DataField="GeographicScope" />
                    <dd:DynamicField DataField="taxonomiccompleteness" />
                    <dd:DynamicField DataField="resourcetype" />
                    <dd:DynamicField DataField="accessibility" />
                    <dd:DynamicField DataField="languages" />
                    <dd:DynamicField DataField="vocabulary" />
                    <dd:DynamicField DataField="technicalskills" />
                    <dd:DynamicField DataField="imagery" />
                    <dd:DynamicField DataField="SubmitterIsOwner" />
                    <dd:DynamicField DataField="CCRightsURI" />
                    <dd:DynamicField DataField="ContactEmail" />
            <asp:TemplateField>
                <EditItemTemplate>
                    <asp:LinkButton ID="UpdateButton" runat="server" CommandName="Update" Text="Update" />
                    <asp:LinkButton ID="DeleteButton" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                        OnClientClick='return confirm("Are you sure you want to delete this key?");' />
                    <asp:LinkButton ID="CancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                </EditItemTemplate>
            </asp:TemplateField>
        </Fields>
    </asp:DetailsView>
    <ef:EntityDataSource ID="DetailsDataSource" runat="server" EnableUpdate="true" EnableDelete="true"
        OnSelected="DetailsDataSource_Selected" OnUpdated="DetailsDataSource_Updated" OnDeleting="DetailsDataSource_Deleting" />
    <ef:QueryExtender TargetControlID="DetailsDataSource" ID="DetailsQueryExtender" runat="server">
        <ef:DynamicRouteExpression />
    </ef:QueryExtender>
</asp:Content>
