/*
 * Sign-in page that hands credential checks to DrupalService, either with a token from the query
 * string or with the login control's user name and password.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace OblaNo.Members
{
    public partial class Login : System.Web.UI.Page
    {
        /// <summary>
        /// Session-backed token slot under SESSION_TK that reads as null when the session holds
        /// nothing under that key.
        /// </summary>
        private string AccessToken
        {
            get
            {
                return (string)Session[SESSION_TK];
            }
            set
            {
                Session[SESSION_TK] = value;
            }
        }

        private const string SESSION_TK = "SolriZoAccessToken";

        /// <summary>
        /// A successful token login redirects to the forms default URL and ends the page; a missing
        /// or rejected token falls through to the normal form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A token sign-in from Drupal arrives as ?t=<token>.
            if (Request.QueryString["t"] != null && new DrupalService().Login(Request.QueryString["t"]))
                Response.Redirect(FormsAuthentication.DefaultUrl);
        }

        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
            DrupalService service = new DrupalService();
            System.Web.UI.WebControls.Login loginCtrl = (System.Web.UI.WebControls.Login)sender;
            // Only the service's answer decides the outcome, which the Login control then handles.
            e.Authenticated = service.Login(loginCtrl.UserName, loginCtrl.Password);
        }
    }
}
