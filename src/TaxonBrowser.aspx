<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.TaxonBrowser" Title="Taxon Browser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Taxon Browser</h2>
    <p class="error"><asp:Literal ID="ErrorMessagesLTL" runat="server" /></p>
    <asp:ListView ID="HierarchyListView1" runat="server">
        <LayoutTemplate><h3>Hierarchies</h3><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <ItemTemplate><li><asp:HyperLink runat="server" Text='<%# Eval("rootNode.Text") %>' NavigateUrl='<%# Eval("rootNode.URL") %>' /></li></ItemTemplate>
    </asp:ListView>
    <asp:ListView ID="NodeListView1" runat="server">
        <LayoutTemplate><div class="node"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div></LayoutTemplate>
        <ItemTemplate>
            <h3>Taxon: <asp:HyperLink runat="server" CssClass="taxon" Text='<%# Eval("Node.Text") %>' NavigateUrl='<%# Eval("Node.URL") %>' /></h3>
            <p><asp:HyperLink runat="server" CssClass="parent" Text="Up to parent" NavigateUrl='<%# Eval("ParentNode.URL") %>' Visible='<%# !String.IsNullOrEmpty((string)Eval("ParentNode.URL")) %>' /></p>
            <h4>Children</h4>
            <ul>
                <asp:Repeater runat="server" DataSource='<%# Eval("NodeChildren") %>'>
                    <ItemTemplate><li><asp:HyperLink runat="server" CssClass="child" Text='<%# Eval("Text") %>' NavigateUrl='<%# Eval("URL") %>' /></li></ItemTemplate>
                </asp:Repeater>
            </ul>
        </ItemTemplate>
    </asp:ListView>
    <asp:ListView ID="TaxonListView1" runat="server">
        <LayoutTemplate><table class="taxon-details"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
        <ItemTemplate>
            <tr><th>Name</th><td class="name"><%# Eval("TaxonName") %></td></tr>
            <tr><th>Rank</th><td class="rank"><%# Eval("TaxonRank") %></td></tr>
            <tr><th>LSID</th><td class="lsid"><%# Eval("TaxonLSID") %></td></tr>
        </ItemTemplate>
    </asp:ListView>
</asp:Content>
