/*
 * Content page that sends callers with no query string back to the index page and copies a label's
 * text into the page title when that label raises the wired event.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OblaNo.Model;

namespace OblaNo
{
    public partial class Content : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any query-string entry at all is enough to stay on the page; the values themselves
            // are not checked here.
            if (Request.QueryString.Count < 1)
                Response.Redirect("~/index.aspx");
        }


        protected void SetupPageTitle(object sender, System.EventArgs e)
        {
            // The sender must be a Label, or the cast throws InvalidCastException.
            this.Page.Title = ((Label)sender).Text; // set the page's title to be the same as the label on the page
        }

    }
}
