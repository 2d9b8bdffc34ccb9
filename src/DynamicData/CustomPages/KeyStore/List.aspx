<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.KeysCentral.List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <dd:DynamicDataManager ID="DynamicDataManager1" runat="server" />
    <h2 class="DDSubHeader">Keys Central</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p class="orders">
                <asp:LinkButton ID="RecentLink1" runat="server" Text="Recent" CommandArgument="DateAdded DESC" OnClick="Reorder_Click" CausesValidation="false" />
                <asp:LinkButton ID="PopularLink1" runat="server" Text="Popular" CommandArgument="HitCount DESC" OnClick="Reorder_Click" CausesValidation="false" />
                <asp:LinkButton ID="FeaturedLink1" runat="server" Text="Featured" CommandArgument="Title" OnClick="Reorder_Click" CausesValidation="false" />
                | <asp:LinkButton ID="SearchLink1" runat="server" Text="Search" CausesValidation="false" />
                | <asp:LinkButton ID="InsertSettingsLink1" runat="server" Text="Add a key" CausesValidation="false" />
            </p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="InsertSettingsUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="InsertSettingsPanel1" runat="server" CssClass="panel">
                <asp:LoginView ID="LoginView1" runat="server">
                    <AnonymousTemplate>
                        <p>Sign in to add a key.</p>
                        <asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate" DisplayRememberMe="false"
                            FailureText="Your sign in was not successful. Please try again." />
                    </AnonymousTemplate>
                    <LoggedInTemplate>
                        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Insert" CssClass="error" />
                        <p><asp:RadioButton ID="BookmarkRBN" runat="server" GroupName="InsertChoice" Text="Quick bookmark of a web key" /></p>
                        <p>Title <asp:TextBox ID="BookmarkKeyTitle" runat="server" Columns="60" />
                            <asp:CustomValidator ID="BookmarkTitleValidator" runat="server" ControlToValidate="BookmarkKeyTitle" ValidateEmptyText="true"
                                OnServerValidate="Bookmark_ServerValidate" ValidationGroup="Insert" ErrorMessage="A bookmark needs a title" Text="*" /></p>
                        <p>URL <asp:TextBox ID="BookmarkKeyURL" runat="server" Columns="60" />
                            <asp:CustomValidator ID="BookmarkURLValidator" runat="server" ControlToValidate="BookmarkKeyURL" ValidateEmptyText="true"
                                OnServerValidate="Bookmark_ServerValidate" ValidationGroup="Insert" ErrorMessage="A bookmark needs a URL" Text="*" /></p>
                        <p>Tags <asp:TextBox ID="BookmarkKeyTags" runat="server" Columns="60" />
                            <asp:CustomValidator ID="BookmarkTagsValidator" runat="server" ControlToValidate="BookmarkKeyTags" ValidateEmptyText="true"
                                OnServerValidate="Bookmark_ServerValidate" ValidationGroup="Insert" ErrorMessage="A bookmark needs tags" Text="*" /></p>
                        <p><asp:RadioButton ID="DescribeRBN" runat="server" GroupName="InsertChoice" Checked="true" Text="Describe a web key in full" /></p>
                    </LoggedInTemplate>
                </asp:LoginView>
                <asp:LinkButton ID="InsertLink1" runat="server" Text="Continue" OnClick="Insert_Click" ValidationGroup="Insert" />
                <asp:LinkButton ID="CancelInsertLink1" runat="server" Text="Cancel" CausesValidation="false" />
            </asp:Panel>
            <ajax:CollapsiblePanelExtender ID="CollapsiblePanelEx2" runat="server" TargetControlID="InsertSettingsPanel1"
                ExpandControlID="InsertSettingsLink1" CollapseControlID="CancelInsertLink1" Collapsed="true" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="SearchUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="SearchPanel1" runat="server" CssClass="panel">
                <p><asp:Label runat="server" AssociatedControlID="TextSearchFilter1" Text="Words" />
                    <asp:TextBox ID="TextSearchFilter1" runat="server" Columns="50" /></p>
                <p><asp:Label runat="server" AssociatedControlID="TaxonomicScopeFilter1" Text="Taxonomic scope" />
                    <asp:TextBox ID="TaxonomicScopeFilter1" runat="server" Columns="40" />
                    <ajax:TextBoxWatermarkExtender ID="Watermark1" runat="server" TargetControlID="TaxonomicScopeFilter1" WatermarkText="Example: Diplopoda" />
                    <ajax:AutoCompleteExtender ID="SuggestExtender1" runat="server" TargetControlID="TaxonomicScopeFilter1" ServicePath="~/AjaxService.asmx"
                        ServiceMethod="GetHints" UseContextKey="true" ContextKey="TaxonNameService,Name" CompletionSetCount="10" MinimumPrefixLength="2" /></p>
                <p><asp:Label runat="server" AssociatedControlID="GeographicScopeFilter1" Text="Geographic scope" />
                    <asp:TextBox ID="GeographicScopeFilter1" runat="server" Columns="40" />
                    <ajax:TextBoxWatermarkExtender ID="Watermark2" runat="server" TargetControlID="GeographicScopeFilter1" WatermarkText="Example: Madagascar" />
                    <ajax:AutoCompleteExtender ID="SuggestExtender2" runat="server" TargetControlID="GeographicScopeFilter1" ServicePath="~/AjaxService.asmx"
                        ServiceMethod="GetHints" UseContextKey="true" ContextKey="RegionSet,Name" CompletionSetCount="10" MinimumPrefixLength="2" /></p>
                <table class="search-filters">
                    <tr><td>Key type</td><td><dd:DynamicFilter ID="KeyTypeFilter1" runat="server" DataField="resourcetype" /></td></tr>
                    <tr><td>Vocabulary</td><td><dd:DynamicFilter ID="VocabularyFilter1" runat="server" DataField="vocabulary" /></td></tr>
                    <tr><td>Language</td><td><dd:DynamicFilter ID="LanguageFilter1" runat="server" DataField="languages" /></td></tr>
                    <tr><td>Technical skills</td><td><dd:DynamicFilter ID="TechnicalSkillsFilter1" runat="server" DataField="technicalskills" /></td></tr>
                    <tr><td>Accessibility</td><td><dd:DynamicFilter ID="AccessibilityFilter1" runat="server" DataField="accessibility" /></td></tr>
                    <tr><td>Imagery</td><td><dd:DynamicFilter ID="ImageryFilter1" runat="server" DataField="imagery" /></td></tr>
                </table>
                <asp:LinkButton ID="ApplySearchLink1" runat="server" Text="Apply" OnClick="DynamicFilter_FilterChanged" CausesValidation="false" />
                <asp:LinkButton ID="ClearSearchLink1" runat="server" Text="Clear" OnClick="DynamicFilter_FilterCancelled" CausesValidation="false" />
                <asp:LinkButton ID="CancelSearchLink1" runat="server" Text="Cancel" OnClick="DynamicFilter_FilterCancelled" CausesValidation="false" />
                <asp:LinkButton ID="CloseSearchPanelHyperLink1" runat="server" Text="Close" CausesValidation="false" />
            </asp:Panel>
            <ajax:CollapsiblePanelExtender ID="CollapsiblePanelEx1" runat="server" TargetControlID="SearchPanel1"
                ExpandControlID="SearchLink1" CollapseControlID="CloseSearchPanelHyperLink1" Collapsed="true" />
            <div class="synonyms"><%= GetSynonyms() %></div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridView1" runat="server" DataSourceID="GridDataSource" AutoGenerateColumns="false"
                AllowPaging="True" AllowSorting="True" PageSize="20" CssClass="DDGridView keys">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><dd:DynamicHyperLink runat="server" Action="Edit" Text="Edit" CssClass="edit-link" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Key" SortExpression="Title">
                        <ItemTemplate><dd:DynamicHyperLink ID="TitleLink" runat="server" Text='<%# Eval("Title") %>' CssClass="key-title" /></ItemTemplate>
                    </asp:TemplateField>
                    <dd:DynamicField DataField="resourcetype" HeaderText="Key type" />
                    <dd:DynamicField DataField="TaxonomicScope" HeaderText="Taxonomic scope" />
                    <dd:DynamicField DataField="GeographicScope" HeaderText="Geographic scope" />
                </Columns>
                <EmptyDataTemplate>No keys match.</EmptyDataTemplate>
            </asp:GridView>
            <ef:EntityDataSource ID="GridDataSource" runat="server" OrderBy="DateAdded DESC" />
            <ef:QueryExtender TargetControlID="GridDataSource" ID="GridQueryExtender" runat="server">
                <ef:MethodExpression MethodName="FilterPhrase">
                    <asp:ControlParameter ControlID="TextSearchFilter1" Name="FilterPhrase" PropertyName="Text" />
                </ef:MethodExpression>
                <ef:SearchExpression DataFields="TaxonomicScope" SearchType="Contains">
                    <asp:ControlParameter ControlID="TaxonomicScopeFilter1" PropertyName="Text" />
                </ef:SearchExpression>
                <ef:SearchExpression DataFields="GeographicScope" SearchType="Contains">
                    <asp:ControlParameter ControlID="GeographicScopeFilter1" PropertyName="Text" />
                </ef:SearchExpression>
                <ef:DynamicFilterExpression ControlID="KeyTypeFilter1" />
                <ef:DynamicFilterExpression ControlID="VocabularyFilter1" />
                <ef:DynamicFilterExpression ControlID="LanguageFilter1" />
                <ef:DynamicFilterExpression ControlID="TechnicalSkillsFilter1" />
                <ef:DynamicFilterExpression ControlID="AccessibilityFilter1" />
                <ef:DynamicFilterExpression ControlID="ImageryFilter1" />
            </ef:QueryExtender>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
