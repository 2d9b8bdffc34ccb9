<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.KeysCentral.Details" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <% new OblaNo.AjaxService().UpdateHitCounter(Request.QueryString["id"]); %>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="DetailsDataSource" AutoGenerateRows="false"
                OnDataBound="DetailsView1_DataBound" CssClass="DDDetailsTable">
                <Fields>
                    <dd:DynamicField DataField="Title" HeaderText="Key Title" />
                    <dd:DynamicField DataField="ExternalResourcePath" HeaderText="URL" />
                    <dd:DynamicField DataField="LocalResourcePath" HeaderText="Key file" />
                    <dd:DynamicField DataField="Description" />
                    <dd:DynamicField DataField="Creator" />
                    <dd:DynamicField DataField="Publisher" />
                    <dd:DynamicField DataField="PublishedYear" HeaderText="Year Published" />
                    <dd:DynamicField DataField="Version" />
                    <dd:DynamicField DataField="Citation" />
                    <dd:DynamicField DataField="TaxonomicScope" HeaderText="Taxonomic Scope" />
                    <dd:DynamicField DataField="GeographicScope" HeaderText="Geographic Scope" />
                    <dd:DynamicField DataField="resourcetype" HeaderText="Key Type" />
                    <dd:DynamicField DataField="languages" HeaderText="Language" />
                    <dd:DynamicField DataField="vocabulary" HeaderText="Vocabulary" />
                    <dd:DynamicField DataField="accessibility" HeaderText="Accessibility" />
                    <dd:DynamicField DataField="userprofile" HeaderText="Submitted By" />
                    <dd:DynamicField DataField="ContactEmail" HeaderText="Contact" />
                </Fields>
            </asp:DetailsView>
            <ef:EntityDataSource ID="DetailsDataSource" runat="server" />
            <ef:QueryExtender TargetControlID="DetailsDataSource" ID="DetailsQueryExtender" runat="server">
                <ef:DynamicRouteExpression />
            </ef:QueryExtender>
            <p><dd:DynamicHyperLink ID="ListHyperLink" runat="server" Action="List" Text="Show all keys" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
