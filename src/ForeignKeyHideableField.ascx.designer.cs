namespace OblaNo
{
    public partial class ForeignKeyHideableField
    {
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
