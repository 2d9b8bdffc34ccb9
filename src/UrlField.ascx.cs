/*
 * Display template that shows a column value as a hyperlink, adding an http scheme when the stored
 * text has none.
 */
using System;
using System.Web.DynamicData;
using System.Web.UI;

namespace OblaNo
{
    public partial class UrlField : System.Web.DynamicData.FieldTemplateUserControl
    {
        protected override void OnDataBinding(EventArgs e) 
        {
            HyperLinkUrl.NavigateUrl = ProcessUrl(FieldValueString);
        }

        private string ProcessUrl(string url)
        {
            // Null or empty values pass through unchanged, leaving the link without a target.
            if (String.IsNullOrEmpty(url))
            {
                return url;
            }

            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }

            return "http://" + url;
        }

        public override Control DataControl
        {
            get
            {
                return HyperLinkUrl;
            }
        }
    }
}
