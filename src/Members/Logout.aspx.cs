/*
 * Every load calls DrupalService.Logout, then ends the response and sends the browser to the
 * member login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OblaNo;

namespace OblaNo.Members {
	public partial class Logout : System.Web.UI.Page {
		protected void Page_Load(object sender, EventArgs e) {
			DrupalService drupalService = new DrupalService();
			drupalService.Logout();
			Response.Redirect("~/Members/Login.aspx", true);
		}
	}
}
