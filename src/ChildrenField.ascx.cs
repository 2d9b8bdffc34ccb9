/*
 * Renders a Dynamic Data children column as one hyperlink, labelled with the child table's display
 * name, whose target GetChildrenPath picks from AllowNavigation and NavigateUrl; DataControl hands
 * that link to any containing template.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{

    public class ChildrenField : System.Web.DynamicData.FieldTemplateUserControl
    {
        protected HyperLink HyperLink1;

        private string _navigateUrl;
        public string NavigateUrl
        {
            get { return _navigateUrl; }
            set { _navigateUrl = value; }
        }

        private bool _allowNavigation = true;
        public bool AllowNavigation
        {
            get { return _allowNavigation; }
            set { _allowNavigation = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A child table displayed as "Orders" gives the link text "View Orders".
            HyperLink1.Text = "View " + ChildrenColumn.ChildTable.DisplayName;
        }

        protected string GetChildrenPath()
        {
            // The checks run in order: AllowNavigation false returns null even when NavigateUrl is
            // set, and an empty NavigateUrl falls back to the base class's default ChildrenPath.
            if (!AllowNavigation)
                return null;
            else if (String.IsNullOrEmpty(NavigateUrl))
                return ChildrenPath;
            else
                return BuildChildrenPath(NavigateUrl);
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
