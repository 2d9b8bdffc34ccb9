/*
 * Extends HttpResponse with a Redirect that either redirects normally or, when a target or window
 * features are given, opens the URL in a browser window through a startup script registered on the
 * page handling the request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public static class ResponseHelper
    {
        public static void Redirect(this HttpResponse response, string url, string target, string windowFeatures)
        {
            // An empty or "_self" target with no features takes the plain redirect; "_blank" takes
            // the script path.
            if ((String.IsNullOrEmpty(target) || target.Equals("_self", StringComparison.OrdinalIgnoreCase)) &&
                String.IsNullOrEmpty(windowFeatures))
            {
                response.Redirect(url);
            }
            else
            {
                Page page = (Page)HttpContext.Current.Handler;

                if (page == null)
                {
                    throw new InvalidOperationException("Cannot redirect to new window outside Page context.");
                }
                // Turns app-relative paths such as "~/x.aspx" into URLs the browser can open.
                url = page.ResolveClientUrl(url);

                string script;
                if (!String.IsNullOrEmpty(windowFeatures))
                {
                    script = @"window.open(""{0}"", ""{1}"", ""{2}"");";
                }
                else
                {
                    script = @"window.open(""{0}"", ""{1}"");";
                }

                // Encoding keeps quotes inside values from ending the JavaScript string literals.
                script = String.Format(script, HttpUtility.JavaScriptStringEncode(url), HttpUtility.JavaScriptStringEncode(target), HttpUtility.JavaScriptStringEncode(windowFeatures));
                ScriptManager.RegisterStartupScript(page, typeof(Page), "Redirect", script, true);
            }
        }
    }
}
