/*
 * Dynamic Data field template that renders a foreign key value as an optional hyperlink to the
 * related row. The link text is the parent table's display string for the key value, and the
 * target is either the default foreign key path or one built from NavigateUrl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.DynamicData;

namespace OblaNo
{
    public partial class ForeignKeyHideableField : HideableFieldTemplateUserControl
    {
        private string _navigateUrl;
        private bool _allowNavigation = true;

        public string NavigateUrl
        {
            get
            {
                return _navigateUrl;
            }
            set
            {
                _navigateUrl = value;
            }
        }

        public bool AllowNavigation
        {
            get
            {
                return _allowNavigation;
            }
            set
            {
                _allowNavigation = value;
            }
        }

        /// <summary>
        /// Looks up the display text of the referenced parent row and passes it through the field's
        /// formatting.
        /// </summary>
        protected string GetDisplayString()
        {
            return FormatFieldValue(ForeignKeyColumn.ParentTable.GetDisplayString(FieldValue));
        }

        protected string GetNavigateUrl()
        {
            // Navigation is off when either the UIHint argument AllowNavigation, which defaults to
            // true, or the AllowNavigation property is false; a null URL leaves the hyperlink
            // without a target.
            if (!this.GetUIHintArg("AllowNavigation", true)
                || !AllowNavigation)
            {
                return null;
            }

            // An empty NavigateUrl uses the standard path; any other value is passed to
            // BuildForeignKeyPath.
            if (String.IsNullOrEmpty(NavigateUrl))
            {
                return ForeignKeyPath;
            }
            else
            {
                return BuildForeignKeyPath(NavigateUrl);
            }
        }

        public override Control DataControl
        {
            get
            {
                return HyperLink1;
            }
        }
    }
}
