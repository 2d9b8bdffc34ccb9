<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="OblaNo.Admin.UserManager" Title="User Manager" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="HeadingLbl" runat="server" Text="User Manager" /></h2>
    <p><asp:Label ID="Label1" runat="server" AssociatedControlID="TextBoxSearchUser" Text="User name starts with" />
        <asp:TextBox ID="TextBoxSearchUser" runat="server" />
        <asp:Button ID="SearchBtn" runat="server" Text="Search" OnClick="SearchBtn_Click" />
        <asp:Button ID="ShowAllBtn" runat="server" Text="Show All" OnClick="SearchBtn_Click" /></p>
    <p><asp:Label ID="ErrorLbl1" runat="server" CssClass="error" Visible="false" />
        <asp:Label ID="SendMailResultLbl" runat="server" Visible="false" /></p>
    <asp:ObjectDataSource ID="MembershipUserODS" runat="server" TypeName="OblaNo.Admin.MembershipUserData"
        SelectMethod="GetUsers" DeleteMethod="Delete">
        <SelectParameters>
            <asp:ControlParameter Name="searchText" ControlID="TextBoxSearchUser" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
        <DeleteParameters><asp:Parameter Name="UserName" Type="String" /></DeleteParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridViewMemberUser" runat="server" DataSourceID="MembershipUserODS" DataKeyNames="UserName" AutoGenerateColumns="false"
        OnRowCommand="GridViewMemberUser_RowCommand" OnRowDeleting="GridViewMemberUser_RowDeleting" OnRowDeleted="GridViewMembership_RowDeleted"
        OnSelectedIndexChanged="GridViewMembershipUser_SelectedIndexChanged" CssClass="users">
        <Columns>
            <asp:TemplateField HeaderText="User name">
                <ItemTemplate><asp:Label ID="IndexLbl" runat="server" Text='<%# Eval("UserName") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Email" HeaderText="Email" />
            <asp:TemplateField HeaderText="Approval">
                <ItemTemplate><asp:Button ID="ApprovalBtn" runat="server" Text='<%# ShowApprovalStatus((string)Eval("UserName")) %>'
                    CommandArgument='<%# Eval("UserName") %>' OnClick="ToggleApproval_Click" /></ItemTemplate>
            </asp:TemplateField>
            <asp:ButtonField CommandName="Edit" Text="Roles" />
            <asp:CommandField ShowDeleteButton="true" />
        </Columns>
    </asp:GridView>
    <h3><asp:Label ID="RoleHeadingLbl" runat="server" Text="Roles of " /><asp:Label ID="RoleUserLbl" runat="server" /></h3>
    <asp:ObjectDataSource ID="RolesODS" runat="server" TypeName="OblaNo.Admin.RoleData" SelectMethod="GetRoles">
        <SelectParameters>
            <asp:Parameter Name="UserName" Type="String" />
            <asp:Parameter Name="ShowOnlyAssignedRolls" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridViewRole" runat="server" DataSourceID="RolesODS" AutoGenerateColumns="false" CssClass="roles">
        <Columns>
            <asp:TemplateField HeaderText="Role">
                <ItemTemplate><asp:Label ID="RoleNameLbl" runat="server" Text='<%# Eval("RoleName") %>' OnPreRender="BoldIfInRole" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="InRoleBtn" runat="server" Text='<%# ShowInRoleStatus((string)Eval("UserName"), (string)Eval("RoleName")) %>'
                    CommandArgument='<%# Eval("RoleName") %>' OnClick="ToggleInRole_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
