namespace OblaNo.Admin
{
    public partial class UserManager
    {
        protected global::System.Web.UI.WebControls.Label HeadingLbl;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox TextBoxSearchUser;

        protected global::System.Web.UI.WebControls.Button SearchBtn;

        protected global::System.Web.UI.WebControls.Button ShowAllBtn;

        protected global::System.Web.UI.WebControls.Label ErrorLbl1;

        protected global::System.Web.UI.WebControls.Label SendMailResultLbl;

        protected global::System.Web.UI.WebControls.ObjectDataSource MembershipUserODS;

        protected global::System.Web.UI.WebControls.GridView GridViewMemberUser;

        protected global::System.Web.UI.WebControls.Label RoleHeadingLbl;

        protected global::System.Web.UI.WebControls.Label RoleUserLbl;

        protected global::System.Web.UI.WebControls.ObjectDataSource RolesODS;

        protected global::System.Web.UI.WebControls.GridView GridViewRole;
    }
}
