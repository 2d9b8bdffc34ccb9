namespace OblaNo
{
    public partial class SearchContainsFilter
    {
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
