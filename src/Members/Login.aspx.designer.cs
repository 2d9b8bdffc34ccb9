namespace OblaNo.Members
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.LoginView LoginView1;
    }
}
