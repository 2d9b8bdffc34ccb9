/*
 * HTTP module that runs after authentication and checks URL authorization for the current user and
 * request method. When access is denied to an anonymous user and
 * SolriZoWebAuth.SolriZoAuthenticate returns true, it redirects to the same absolute URL. The
 * repeated request is then authorized under the new identity. Init must attach the handler to
 * PostAuthenticateRequest for any of this to happen.
 */
using System;
using System.Web;
using System.Security.Principal;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Routing;

public class SolriZoAuthorizationModule: IHttpModule
{
    public SolriZoAuthorizationModule() 
    {
    }

    protected void context_PostAuthenticateRequest(Object sender, EventArgs e)
    {
        if (!UrlAuthorizationModule.CheckUrlAccessForPrincipal(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath, HttpContext.Current.User, HttpContext.Current.Request.RequestType))
        {
            //If we get here then the current file may be locked down but the user isn't authorized to view it
            //Chances are the user is authenticated with Drupal, but the Drupal Session wasn't set
            //If this is the case, try and authenticate with SolriZo automatically
            //(a user who is signed in already lacks the rights, and is not sent round again)
            OblaNo.SolriZoWebAuth IDAuth = new OblaNo.SolriZoWebAuth();

            // The || short-circuit means SolriZoAuthenticate is only tried for anonymous users.
            if (!HttpContext.Current.User.Identity.IsAuthenticated && IDAuth.SolriZoAuthenticate())
            {
                //We should be authed now, redirect the page to the same URL we were just at
                HttpContext.Current.Response.Redirect(HttpContext.Current.Request.Url.AbsoluteUri);
            }
        }
    }

    public void Dispose() { }
    public void Init(HttpApplication context)
    {
        context.PostAuthenticateRequest += new EventHandler(this.context_PostAuthenticateRequest);
    }
}
