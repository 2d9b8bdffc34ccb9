/*
 * Foreign-key display template that renders the parent row's display string in HyperLink1 and
 * decides its target URL. Navigation can be turned off by an AllowNavigation UIHint argument on
 * the column or by the AllowNavigation property on the control, and either one being false removes
 * the link.
 */
namespace OblaNo
{
    using System.ComponentModel.DataAnnotations;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Arbitrary extension to FieldTemplateUserControlWithUIHintArgs that provides the ability to add a UIHint attribute to any field in the
    /// Model that can effect the parameters of the hyperlink rendered in the FK field.
    /// </summary>
    public partial class ForeignKeyField : FieldTemplateUserControlWithUIHintArgs
    {
        private bool _allowNavigation = true;
        public bool AllowNavigation
        {
            get { return _allowNavigation; }
            set { _allowNavigation = value; }
        }

        private string _navigateUrl;
        public string NavigateUrl
        {
            get { return _navigateUrl; }
            set { _navigateUrl = value; }
        }

        protected string GetDisplayString()
        {
            // The parent table's display string for the current key value is passed through the
            // column's formatting.
            return FormatFieldValue(ForeignKeyColumn.ParentTable.GetDisplayString(FieldValue));
        }

        protected string GetNavigateUrl()
        {
            // Both switches default to true, and either one being false returns null, which leaves
            // the hyperlink without a target.
            if (!GetUIHintArg<bool>("AllowNavigation", true) || !AllowNavigation)
            {
                return null;
            }
            else if (string.IsNullOrEmpty(NavigateUrl))
            {
                // With no custom NavigateUrl, the default path to the parent row is used;
                // otherwise the custom URL is turned into a foreign-key path by
                // BuildForeignKeyPath.
                return ForeignKeyPath;
            }
            else
            {
                return BuildForeignKeyPath(NavigateUrl);
            }
        }

        public override Control DataControl
        {
            get { return this.HyperLink1; }
        }
    }
}
