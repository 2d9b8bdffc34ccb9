/*
 * Bridges an external site's session cookie into ASP.NET forms authentication. SolriZoAuthenticate
 * reads the configured cookie, deserializes it into AuthorizationCookieData, signs the user in and
 * syncs a UserProfile row. It also records the session name, roles and UUID in DrupalRoleProvider
 * dictionaries keyed by user name. Logout clears those same entries and redirects to the external
 * site's logout. Every access casts Roles.Provider, so the configured role provider must be a
 * DrupalRoleProvider.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Web.Caching;
using System.Web.Profile;
using OblaNo.Model;

namespace OblaNo
{
	public class SolriZoWebAuth
	{
		public class AuthorizationCookieData
		{
			public string email { get { return _email; } set { _email = value; } }
			public string userName { get { return _username; } set { _username = value; } }
			public string userUUID { get { return _userUUID; } set { _userUUID = value; } }
			public string userDisplayName { get { return _userDisplayName; } set { _userDisplayName = value; } }
			public string apiKey { get { return _apiKey; } set { _apiKey = value; } }
			public bool isAdmin { get { return _isAdmin; } set { _isAdmin = value; } }

			private string _email;
			private string _username;
			private string _userUUID;
			private string _userDisplayName;
			private string _apiKey;
			private bool _isAdmin;
		}
		private string SOLRIZO_WEBSITE_URL_TK = "solrizoWebsiteURL";
		private string SOLRIZO_URL_NOTSET_ERRMSG = "'solrizoWebsiteURL' must be set in web.config";
		private const string SOLRIZO_SESSNAME_TK = "solriZoSessionName";
		private const string AUTH_USERGROUP_TK = "authorisedUserGroup";
		private const string ADMIN_USERGROUP_TK = "AdminUserGroup";

		/// <summary>
		/// Returns null when the key is absent from appSettings.
		/// </summary>
		private string getCfgVal(string webConfigKey) {
			return System.Web.Configuration.WebConfigurationManager.AppSettings[webConfigKey];
		}
		/// <summary>
		/// Rediret to solrizo login page with a return url to this page.
		/// Return true if login redirect is successfull. 
		/// Calling this on a page which is hit after login redirection results is infinte redirecton loop.
		/// </summary>
		/// <returns></returns>
		public bool Login() {
			return SolriZoAuthenticate();
		}
		/// <summary>
		/// Remove authentication cookie from solrizo server and local machine. 
		/// Remove authententication cookie from local machine and set redirect to idlice logout page. 
		/// </summary>
		public void Logout() {
			string solrizoWebSiteURL = GetSolrizoWebsiteURL();
			if (solrizoWebSiteURL == null) {
				throw new Exception(SOLRIZO_URL_NOTSET_ERRMSG);
			}
			string ourURL = HttpContext.Current.Request.Url.AbsoluteUri;
			string userName = HttpContext.Current.User.Identity.Name, solrizoSessionName;
			List<string> roles;
			((DrupalRoleProvider)Roles.Provider).drupalSessionName.TryGetValue(userName, out solrizoSessionName);
			// The cookie is removed only from the incoming request's collection, and only when a
			// session name was recorded for this user at sign-in.
			if (solrizoSessionName != null && HttpContext.Current.Request.Cookies[solrizoSessionName] != null) {
				HttpContext.Current.Request.Cookies.Remove(solrizoSessionName);
			}

			// Sign-out and provider cleanup must run before the redirect below, because Redirect
			// with endResponse true stops the rest of the request.
			FormsAuthentication.SignOut();
			HttpContext.Current.Session.Abandon();
			((DrupalRoleProvider)Roles.Provider).UserRoles.TryRemove(userName, out roles);
			((DrupalRoleProvider)Roles.Provider).drupalSessionName.TryRemove(userName, out solrizoSessionName);
			//log out of drupal too
			HttpContext.Current.Response.Redirect(solrizoWebSiteURL + "/user/logout", true);
		}

		public string GetSolrizoWebsiteURL() {
			return WebConfigurationManager.AppSettings[SOLRIZO_WEBSITE_URL_TK];
		}

		public bool GetSolriZoAuthentication() {
			return SolriZoAuthenticate(false);
		}

		public bool SolriZoAuthenticate() {
			return SolriZoAuthenticate(true);
		}
		/// <summary>
		/// When the session cookie is missing, loginRequired chooses between redirecting to the
		/// login page and returning false. A user whose recorded cookie is still present returns
		/// true at once, without re-reading or re-syncing anything.
		/// </summary>
		public bool SolriZoAuthenticate(bool loginRequired) {
			string solrizoSessionName;
			((DrupalRoleProvider)Roles.Provider).drupalSessionName.TryGetValue(HttpContext.Current.User.Identity.Name, out solrizoSessionName);
			if (solrizoSessionName != null && HttpContext.Current.Request.Cookies[solrizoSessionName] != null) {
				return true;
			}
			// Otherwise the cookie name comes from the solriZoSessionName app setting.
			solrizoSessionName = getCfgVal(SOLRIZO_SESSNAME_TK);
			AuthorizationCookieData authorisedUser;
			try {
				HttpCookie solrizoSessionNameCookie = HttpContext.Current.Request.Cookies[solrizoSessionName];
				if (solrizoSessionNameCookie == null) {
					if (loginRequired) {
						// The current absolute URI is URL-encoded and passed as returnUrl to
						// FormsAuthentication.LoginUrl.
						HttpContext.Current.Response.Redirect(string.Format("{0}?returnUrl={1}", FormsAuthentication.LoginUrl, HttpUtility.UrlEncode(HttpContext.Current.Request.Url.AbsoluteUri)));
					}
					else {
						return false;
					}
				}
				JavaScriptSerializer jss = new JavaScriptSerializer();
				// Escaped quotes become single quotes and all remaining double quotes are stripped
				// before JavaScriptSerializer reads the value.
				String cookieJsonData = solrizoSessionNameCookie.Value.Replace("\\\"", "'").Replace("\"", "");
				authorisedUser = jss.Deserialize<AuthorizationCookieData>(cookieJsonData);
				((DrupalRoleProvider)Roles.Provider).drupalSessionName[authorisedUser.userName] = solrizoSessionName;
				FormsAuthentication.SetAuthCookie(authorisedUser.userName, true);
			}
			catch {
				return false;
			}
			OblaNoEntities wAppDataContext = new OblaNoEntities();
			try {
				bool saveNeeded = false;
				// Profiles are matched by the cookie's UUID rather than user name; a new one gets
				// both values from the cookie.
				UserProfile userProfile = wAppDataContext.UserProfiles.FirstOrDefault(u => authorisedUser.userUUID.Equals(u.UserUUID));
				if (userProfile == null) {
					userProfile = new UserProfile {
						UserName = authorisedUser.userName,
						UserUUID = authorisedUser.userUUID
					};
					wAppDataContext.AddToUserProfiles(userProfile);
					saveNeeded = true;
				}
				// The stored API key is overwritten whenever it differs from the cookie's.
				if (userProfile.DrupalApiKey == null || !userProfile.DrupalApiKey.Equals(authorisedUser.apiKey)) {
					userProfile.DrupalApiKey = authorisedUser.apiKey;
					saveNeeded = true;
				}
				// The display name overwrites Firstname and blanks Lastname only when either part
				// is missing, so existing names are kept.
				if (userProfile.Firstname == null || userProfile.Lastname == null) {
					userProfile.Firstname = authorisedUser.userDisplayName;
					userProfile.Lastname = "";
					saveNeeded = true;
				}
				// SaveChanges runs only when something changed; the finally block disposes the
				// context either way.
				if (saveNeeded) {
					wAppDataContext.SaveChanges();
				}
			}
			finally {
				wAppDataContext.Dispose();
			}
			// Every authenticated user gets the authorisedUserGroup role, and admins also get the
			// AdminUserGroup role. Either value is null if its app setting is missing.
			List<string> roles = new List<string> { getCfgVal(AUTH_USERGROUP_TK) };

			if (authorisedUser.isAdmin) {
				roles.Add(getCfgVal(ADMIN_USERGROUP_TK));
			}
			((DrupalRoleProvider)Roles.Provider).UserRoles[authorisedUser.userName] = roles;
			((DrupalRoleProvider)Roles.Provider).drupalUserUUID[authorisedUser.userName] = authorisedUser.userUUID;

			return true;
		}
	}
}
