namespace OblaNo
{
    public partial class ForeignKeyField
    {
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
