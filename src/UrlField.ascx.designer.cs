namespace OblaNo
{
    public partial class UrlField
    {
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkUrl;
    }
}
