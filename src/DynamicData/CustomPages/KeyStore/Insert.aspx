<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.KeysCentral.Insert" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Add a key</h2>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="error" HeaderText="List of validation errors" />
    <dd:DynamicValidator runat="server" ID="DetailsViewValidator" ControlToValidate="DetailsView1" Display="None" />
    <asp:Label ID="ErrorMessagesLBL" runat="server" CssClass="error" />
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="DetailsDataSource" DefaultMode="Insert" AutoGenerateRows="false"
        CssClass="DDDetailsTable" OnItemCommand="DetailsView1_ItemCommand" OnItemInserting="DetailsView1_ItemInserting"
        OnItemInserted="DetailsView1_ItemInserted" OnDataBound="DetailsView1_OnDataBound">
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
                <InsertItemTemplate>
                    <asp:LinkButton ID="InsertButton" runat="server" CommandName="Insert" Text="Insert" />
                    <asp:LinkButton ID="CancelButton" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                </InsertItemTemplate>
            </asp:TemplateField>
        </Fields>
    </asp:DetailsView>
    <ef:EntityDataSource ID="DetailsDataSource" runat="server" EnableInsert="true" OnInserted="DetailsDataSource_Inserted" />
</asp:Content>
