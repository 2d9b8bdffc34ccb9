/*
 * Signs a user into a Drupal site through its REST services, either with a username and password
 * or with an encrypted token, and mirrors the result locally. Login posts JSON and reads the XML
 * reply into the nested result classes. It then records the Drupal session name, roles and UUID in
 * per-user maps on the DrupalRoleProvider, sets the Drupal session cookie and a
 * forms-authentication cookie, and creates or updates the matching UserProfile row. Logout reads
 * the session name that Login stored, asks Drupal to end that session, expires the cookie and
 * clears those maps, so it depends on an earlier Login under the same user name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using OblaNo.Model;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.Security;

namespace OblaNo
{
	/// <summary>
	/// DrupalService provides functions for logging users into and out of the website hosted by Drupal
	/// and for keeping the local user profile in step with the Drupal account.
	/// </summary>
	public class DrupalService
	{
		/// <summary>
		/// XmlSerializer maps a &lt;result&gt; root with sessid and user child elements onto this
		/// class.
		/// </summary>
		[XmlRoot("result", Namespace = "", IsNullable = false)]
		[Serializable]
		public class drupalConnect
		{
			string sessidField;
			object userField;

			public string sessid
			{
				get { return this.sessidField; }
				set { this.sessidField = value; }
			}
			public object user
			{
				get { return this.userField; }
				set { this.userField = value; }
			}
		}
		/// <summary>
		/// Drupal list value: an is_array attribute plus one item element per role name; Login
		/// tests these items for the authenticated role.
		/// </summary>
		[Serializable]
		public class drupalRoles
		{
			bool is_arrayField;
			List<string> itemField;

			[XmlAttribute]
			public bool is_array
			{
				get { return this.is_arrayField; }
				set { this.is_arrayField = value; }
			}
			[XmlElement("item")]
			public List<string> item
			{
				get { return this.itemField; }
				set { this.itemField = value; }
			}
		}
		/// <summary>
		/// One entry of a Drupal field value; value is what Login reads, while format and
		/// safe_value are only carried along.
		/// </summary>
		[Serializable]
		public class drupalUND
		{
			string valueField;
			string formatField;
			string safe_valueField;

			public string value
			{
				get { return this.valueField; }
				set { this.valueField = value; }
			}
			public string format
			{
				get { return this.formatField; }
				set { this.formatField = value; }
			}
			public string safe_value
			{
				get { return this.safe_valueField; }
				set { this.safe_valueField = value; }
			}
		}
		/// <summary>
		/// Same is_array-plus-item shape as drupalRoles, but holding field entries; Login always
		/// takes the first item.
		/// </summary>
		[Serializable]
		public class drupalUNDs
		{
			bool is_arrayField;
			List<drupalUND> itemField;

			[XmlAttribute]
			public bool is_array
			{
				get { return this.is_arrayField; }
				set { this.is_arrayField = value; }
			}
			[XmlElement("item")]
			public List<drupalUND> item
			{
				get { return this.itemField; }
				set { this.itemField = value; }
			}
		}
		/// <summary>
		/// Drupal nests field entries under an und element, so a field is read as
		/// field.und.item[0].value.
		/// </summary>
		[Serializable]
		public class drupalField
		{
			drupalUNDs undField;

			public drupalUNDs und
			{
				get { return this.undField; }
				set { this.undField = value; }
			}
		}
		/// <summary>
		/// Account as Drupal returns it; XmlSerializer matches each property to a child element of
		/// the same name. Login uses only uid, name, roles and the three fields user_uuid,
		/// user_apikey and user_display_name.
		/// </summary>
		[Serializable]
		public class drupalUser
		{
			int uidField;
			string nameField;
			string passField;
			string mailField;
			object themeField;
			object signatureField;
			string signature_formatField;
			string createdField;
			string accessField;
			string loginField;
			int statusField;
			string timezoneField;
			object languageField;
			object pictureField;
			string initField;
			object dataField;
			drupalRoles rolesField;
			drupalField user_uuidField;
			drupalField user_apikeyField;
			drupalField user_display_nameField;

			public int uid
			{
				get { return this.uidField; }
				set { this.uidField = value; }
			}
			public string name
			{
				get { return this.nameField; }
				set { this.nameField = value; }
			}
			public string pass
			{
				get { return this.passField; }
				set { this.passField = value; }
			}
			public string mail
			{
				get { return this.mailField; }
				set { this.mailField = value; }
			}
			public object theme
			{
				get { return this.themeField; }
				set { this.themeField = value; }
			}
			public object signature
			{
				get { return this.signatureField; }
				set { this.signatureField = value; }
			}
			public string signature_format
			{
				get { return this.signature_formatField; }
				set { this.signature_formatField = value; }
			}
			public string created
			{
				get { return this.createdField; }
				set { this.createdField = value; }
			}
			public string access
			{
				get { return this.accessField; }
				set { this.accessField = value; }
			}
			public string login
			{
				get { return this.loginField; }
				set { this.loginField = value; }
			}
			public int status
			{
				get { return this.statusField; }
				set { this.statusField = value; }
			}
			public string timezone
			{
				get { return this.timezoneField; }
				set { this.timezoneField = value; }
			}
			public object language
			{
				get { return this.languageField; }
				set { this.languageField = value; }
			}
			public object picture
			{
				get { return this.pictureField; }
				set { this.pictureField = value; }
			}
			public string init
			{
				get { return this.initField; }
				set { this.initField = value; }
			}
			public object data
			{
				get { return this.dataField; }
				set { this.dataField = value; }
			}
			public drupalRoles roles
			{
				get { return this.rolesField; }
				set { this.rolesField = value; }
			}
			public drupalField user_uuid
			{
				get { return this.user_uuidField; }
				set { this.user_uuidField = value; }
			}
			public drupalField user_apikey
			{
				get { return this.user_apikeyField; }
				set { this.user_apikeyField = value; }
			}
			public drupalField user_display_name
			{
				get { return this.user_display_nameField; }
				set { this.user_display_nameField = value; }
			}
		}
		/// <summary>
		/// Body of the password login, which JavaScriptSerializer writes as
		/// {"username":"...","password":"..."}.
		/// </summary>
		[Serializable]
		public class drupalLoginRequest
		{
			string usernameField;
			string passwordField;

			public string username
			{
				get { return this.usernameField; }
				set { this.usernameField = value; }
			}
			public string password
			{
				get { return this.passwordField; }
				set { this.passwordField = value; }
			}
		}
		/// <summary>
		/// Password-login reply: sessid becomes the cookie value and session_name the cookie name.
		/// </summary>
		[XmlRoot("result", Namespace = "", IsNullable = false)]
		[Serializable]
		public class drupalLoginResponse
		{
			string sessidField;
			string session_nameField;
			drupalUser userField;

			public string sessid
			{
				get { return this.sessidField; }
				set { this.sessidField = value; }
			}
			public string session_name
			{
				get { return this.session_nameField; }
				set { this.session_nameField = value; }
			}
			public drupalUser user
			{
				get { return this.userField; }
				set { this.userField = value; }
			}
		}
		/// <summary>
		/// Token-login body, serialized as {"data":{"api_key":"...","hashed_sid":"..."}}; the same
		/// instance is posted to both the validate and the account-info endpoints.
		/// </summary>
		[Serializable]
		public class drupalSecureRequest
		{
			drupalSecureRequestParams dataField;

			public drupalSecureRequestParams data
			{
				get { return this.dataField; }
				set { this.dataField = value; }
			}
		}
		[Serializable]
		public class drupalSecureRequestParams
		{
			string api_keyField;
			string hashed_sidField;

			public string api_key
			{
				get { return this.api_keyField; }
				set { this.api_keyField = value; }
			}
			public string hashed_sid
			{
				get { return this.hashed_sidField; }
				set { this.hashed_sidField = value; }
			}
		}
		/// <summary>
		/// Reply of the validate endpoint; Login takes user_uuid and session_name from it.
		/// </summary>
		[XmlRoot("result", Namespace = "", IsNullable = false)]
		[Serializable]
		public class drupalValidateResponse
		{
			string user_uuidField;
			string user_display_nameField;
			string session_nameField;

			public string user_uuid
			{
				get { return this.user_uuidField; }
				set { this.user_uuidField = value; }
			}

			public string user_display_name
			{
				get { return this.user_display_nameField; }
				set { this.user_display_nameField = value; }
			}
			public string session_name
			{
				get { return this.session_nameField; }
				set { this.session_nameField = value; }
			}
		}
		/// <summary>
		/// Reply of the account-info endpoint, which wraps the full account.
		/// </summary>
		[XmlRoot("result", Namespace = "", IsNullable = false)]
		[Serializable]
		public class drupalAccountInfoResponse
		{
			drupalUser userField;

			public drupalUser user
			{
				get { return this.userField; }
				set { this.userField = value; }
			}
		}
		/// <summary>
		/// Relative parts appended to the drupalWebsiteURL setting: a site URL U gives the login
		/// address U + "?q=services/user/login".
		/// </summary>
		private string drupalServiceURI = "?q=services/";
		private string drupalLogoutURI = "?q=user/logout";
		private static string drupalUidToken = "{uid}";
		/// <summary>
		/// The {uid} token is replaced with the numeric Drupal uid, so uid 42 gives
		/// "?q=user/42/Edit".
		/// </summary>
		private string drupalUserProfileURITmpl = "?q=user/" + drupalUidToken + "/Edit";
		private string serviceLogin = "user/login";
		private string webRequestAccept = "application/xml";
		private string webRequestContentType = "application/json";
		private string webRequestPostMethod = "POST";
		/// <summary>
		/// Role name on which Login's result depends; it is compared ignoring case.
		/// </summary>
		private string authenticatedUserGroup = "authenticated user";
		/// <summary>
		/// App setting names; only drupalWebsiteURL is required, and the domain and expiry settings
		/// are optional.
		/// </summary>
		private string drupalWebsiteURLToken = "drupalWebsiteURL";
		private string drupalCookieDomainToken = "drupalCookieDomain";
		private string drupalCookieExpiresToken = "drupalCookieExpires";
		private string drupalURLNotSetErrMsg = "'drupalWebsiteURL' must be set in web.config";
		//Drupal services 
		//http://drupal.org/node/783254
		//login bypass
		//http://lists.drupal.org/pipermail/drupal-api-developers/2009-November/004045.html

		/// <summary>
		/// Logs into Drupal using an encoded Drupal token.
		/// </summary>
		public bool Login(string encodedDrupalToken)
		{
			// A non-null token is what selects the token path in the three-argument overload; the
			// username is then taken from Drupal's reply.
			return Login(null, null, encodedDrupalToken);
		}

		/// <summary>
		/// Sets the provided username and password (drupal user id and password) credentials for all transactions.  This method is used
		/// to login.
		/// </summary>
		public bool Login(string username, string password)
		{
			// A null token sends the call down the password path.
			return Login(username, password, null);
		}

		/// <summary>
		/// Logs into Drupal to allow additional GET POST and UPDATE transactions
		/// </summary>
		public bool Login(string username, string password, string encodedDrupalToken)
		{
			// Checked before the try block, so a missing site URL throws to the caller instead of
			// becoming a false result, even on the token path.
			string compURL = GetDrupalWebsiteURL();
			if (compURL == null)
			{
				throw new Exception(drupalURLNotSetErrMsg);
			}
			HttpWebRequest request;
			HttpWebResponse response;
			string session_name, sessionid, drupalUserUUID, drupalDisplayName = null, apikey_guid = null;
			int drupalUid = 0;
			drupalRoles drupalRolesObj = null;
			// XML replies are parsed with DTDs prohibited and no resolver, so no external entity
			// or document is fetched while reading them.
			XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			try
			{
				session_name = null;
				sessionid = null;
				drupalUserUUID = null;
				// A token takes precedence even when a username is given; that username is
				// replaced by the name in the account-info reply.
				if (encodedDrupalToken != null)
				{
					// The decrypted text is a ;-separated list of key=value pairs, so "a=1;b=2"
					// becomes {a:1, b:2}. Pieces without '=' are dropped, a value is only the text
					// between the first and second '=', and a repeated key makes ToDictionary
					// throw, which the catch turns into false.
					var decodedMap = DrupalDecrypt(encodedDrupalToken).Split(';').Where(v => v.Contains('=')).ToDictionary(v => v.Split('=')[0], v => v.Split('=')[1]);
					if (!decodedMap.ContainsKey(TK_DRUPAL_API_KEY) || !decodedMap.ContainsKey(TK_DRUPAL_HASHED_SID))
					{
						// The message reports only the decrypted length, never its content.
						throw new Exception("Invalid token. Missing " + TK_DRUPAL_API_KEY + " or " + TK_DRUPAL_HASHED_SID + ". Decrypted token length is " + DrupalDecrypt(encodedDrupalToken).Length);
					}
					apikey_guid = decodedMap[TK_DRUPAL_API_KEY];
					drupalSecureRequest secureRequest = new drupalSecureRequest();
					drupalSecureRequestParams secureRequestParams = new drupalSecureRequestParams();
					secureRequestParams.api_key = decodedMap[TK_DRUPAL_API_KEY];
					secureRequestParams.hashed_sid = decodedMap[TK_DRUPAL_HASHED_SID];
					secureRequest.data = secureRequestParams;
					// The token path builds its addresses from the drupalServiceURI setting plus
					// an endpoint setting, not from drupalWebsiteURL.
					request = (HttpWebRequest)WebRequest.Create(WebConfigurationManager.AppSettings[TK_DRUPAL_SERVICE_URI] + WebConfigurationManager.AppSettings[TK_DRUPAL_VALIDATE_ENDPOINT]);
					request.Method = WEBREQUEST_POST_METHOD;
					request.Accept = XML_CONTENT;
					request.ContentType = JSON_CONTENT;
					// The request stream is closed before GetResponse so that the whole body has
					// been written when the request is sent.
					StreamWriter streamWriter = new StreamWriter(request.GetRequestStream());
					streamWriter.WriteLine(new JavaScriptSerializer().Serialize(secureRequest));
					streamWriter.Close();
					// A non-success HTTP status makes GetResponse throw a WebException, which ends
					// in the catch below.
					response = (HttpWebResponse)request.GetResponse();
					using (Stream stream = response.GetResponseStream())
					{
						XmlSerializer serialiser = new XmlSerializer(typeof(drupalValidateResponse));
						drupalValidateResponse responseObject = (drupalValidateResponse)serialiser.Deserialize(XmlReader.Create(stream, readerSettings));
						// The session_name from this first call is kept, since the second reply
						// carries only the account; sessionid stays null on this path.
						drupalUserUUID = responseObject.user_uuid;
						session_name = responseObject.session_name;
					}
					// A second call with the same body fetches the full account; its UUID replaces
					// the one just read.
					request = (HttpWebRequest)WebRequest.Create(WebConfigurationManager.AppSettings[TK_DRUPAL_SERVICE_URI] + WebConfigurationManager.AppSettings[TK_DRUPAL_ACCOUNT_INFO_ENDPOINT]);
					request.Method = WEBREQUEST_POST_METHOD;
					request.Accept = XML_CONTENT;
					request.ContentType = JSON_CONTENT;
					streamWriter = new StreamWriter(request.GetRequestStream());
					streamWriter.WriteLine(new JavaScriptSerializer().Serialize(secureRequest));
					streamWriter.Close();
					response = (HttpWebResponse)request.GetResponse();
					using (Stream stream = response.GetResponseStream())
					{
						XmlSerializer serialiser = new XmlSerializer(typeof(drupalAccountInfoResponse));
						drupalAccountInfoResponse responseObject = (drupalAccountInfoResponse)serialiser.Deserialize(XmlReader.Create(stream, readerSettings));
						username = responseObject.user.name;
						// FirstOrDefault on an empty item list yields null and .value then throws,
						// so a user lacking any of these three fields cannot sign in by either
						// path.
						drupalUserUUID = responseObject.user.user_uuid.und.item.FirstOrDefault().value;
						drupalRolesObj = responseObject.user.roles;
						apikey_guid = responseObject.user.user_apikey.und.item.FirstOrDefault().value;
						drupalDisplayName = responseObject.user.user_display_name.und.item.FirstOrDefault().value;
						drupalUid = responseObject.user.uid;
					}
				}
				else
				{
					//build the JSON request object
					drupalLoginRequest loginObj = new drupalLoginRequest();
					loginObj.username = username;
					loginObj.password = password;
					//run the drupal API to login and retrieve cookie
					request = (HttpWebRequest)WebRequest.Create(compURL + drupalServiceURI + serviceLogin);
					request.Method = webRequestPostMethod;
					request.Accept = webRequestAccept;
					request.ContentType = webRequestContentType;
					StreamWriter streamWriter = new StreamWriter(request.GetRequestStream());
					streamWriter.WriteLine(new JavaScriptSerializer().Serialize(loginObj));
					streamWriter.Close();
					response = (HttpWebResponse)request.GetResponse();
					using (Stream stream = response.GetResponseStream())
					{
						//deserialize the xml returned from the server
						XmlSerializer serialiser = new XmlSerializer(typeof(drupalLoginResponse));
						drupalLoginResponse responseObject = (drupalLoginResponse)serialiser.Deserialize(XmlReader.Create(stream, readerSettings));
						// Here the reply supplies both the cookie value (sessid) and its name
						// (session_name).
						sessionid = responseObject.sessid;
						session_name = responseObject.session_name;
						drupalUserUUID = responseObject.user.user_uuid.und.item.FirstOrDefault().value;
						drupalRolesObj = responseObject.user.roles;
						apikey_guid = responseObject.user.user_apikey.und.item.FirstOrDefault().value;
						drupalDisplayName = responseObject.user.user_display_name.und.item.FirstOrDefault().value;
						drupalUid = responseObject.user.uid;
					}
				}
				(Roles.Provider as DrupalRoleProvider).drupalSessionName[username] = session_name;
				// An existing cookie of that name in the request is left as it is. Only when none
				// is present is one issued, with sessionid as its value, which is null on the
				// token path.
				HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(session_name);
				if (cookie == null)
				{
					cookie = new HttpCookie(session_name, sessionid);
					double cookieExpires;
					// Expiry is read in minutes from drupalCookieExpires; a missing or non-numeric
					// setting falls back to 60, and "30" means now plus 30 minutes.
					if(!double.TryParse(WebConfigurationManager.AppSettings[drupalCookieExpiresToken], out cookieExpires))
						cookieExpires = 60;
					cookie.Expires = DateTime.Now.AddMinutes(cookieExpires);
					string cookieDomain = WebConfigurationManager.AppSettings[drupalCookieDomainToken];
					// Without a configured domain the cookie is scoped to this application's host.
					if (cookieDomain != null)
						cookie.Domain = cookieDomain;
					HttpContext.Current.Response.Cookies.Add(cookie);
				}
				// Persistent forms-authentication cookie under the Drupal user name.
				FormsAuthentication.SetAuthCookie(username, true);
				using (OblaNoEntities lbdDataContext = new OblaNoEntities())
				{
					bool mustUpdate = false;
					// Profiles are matched by Drupal UUID, not by user name, so a renamed Drupal
					// user keeps the same row.
					UserProfile result = lbdDataContext.UserProfiles.FirstOrDefault(u => drupalUserUUID.Equals(u.UserUUID));
					if (result == null) //no user profile exists for the user
					{
						result = new UserProfile
						{
							UserName = username,
							UserUUID = drupalUserUUID
						};
						lbdDataContext.AddToUserProfiles(result);
						mustUpdate = true;
					}
					// Keeps the stored API key equal to Drupal's current one.
					if (result.DrupalApiKey == null || !result.DrupalApiKey.Equals(apikey_guid))
					{
						result.DrupalApiKey = apikey_guid;
						mustUpdate = true;
					}
					// Names are filled only while one of them is missing: the display name goes
					// into Firstname and Lastname becomes empty, so names already set locally are
					// never overwritten.
					if (result.Firstname == null || result.Lastname == null)
					{
						result.Firstname = drupalDisplayName;
						result.Lastname = "";
						mustUpdate = true;
					}
					// Saves only when something changed, so an unchanged login makes no database
					// write.
					if (mustUpdate)
					{
						lbdDataContext.SaveChanges();
					}
				}
				(Roles.Provider as DrupalRoleProvider).UserRoles[username] = drupalRolesObj.item;
				(Roles.Provider as DrupalRoleProvider).drupalUserUUID[username] = drupalUserUUID;
				// After roles and UUID are cached on the provider, the edit-profile link is kept
				// in session state; uid 7 gives the site URL + "?q=user/7/Edit".
				HttpContext.Current.Session["drupalUserProfileURL"] = compURL + drupalUserProfileURITmpl.Replace(drupalUidToken, drupalUid.ToString());
				// True only when Drupal's role list holds "authenticated user" in any letter case.
				// A false here leaves cookies, caches and profile changes in place, because only
				// an exception reaches the sign-out below.
				return (Roles.Provider as DrupalRoleProvider).UserRoles[username].Exists(r => r.Equals(authenticatedUserGroup, StringComparison.CurrentCultureIgnoreCase));
			}
			catch (Exception ex)
			{
				//a failed sign-in leaves no sign-in behind, and its cause in the trace
				FormsAuthentication.SignOut();
				HttpContext.Current.Trace.Warn("DrupalService", "Login failed", ex);
				return false;
			}
		}

		/// <summary>
		/// App setting names for the token path: the services base address and the two endpoint
		/// paths appended to it.
		/// </summary>
		private const string TK_DRUPAL_SERVICE_URI = "drupalServiceURI";
		private const string TK_DRUPAL_VALIDATE_ENDPOINT = "drupalValidateEndpoint";
		private const string TK_DRUPAL_ACCOUNT_INFO_ENDPOINT = "drupalAccountInfoEndpoint";

		private const string XML_CONTENT = "application/xml";
		private const string JSON_CONTENT = "application/json";
		private const string WEBREQUEST_DELETE_METHOD = "DELETE";
		private const string WEBREQUEST_POST_METHOD = "POST";

		/// <summary>
		/// Keys that must appear in the decrypted token.
		/// </summary>
		private const string TK_DRUPAL_API_KEY = "api_key";
		private const string TK_DRUPAL_HASHED_SID = "hashed_sid";
		private const string TK_DRUPAL_TOKEN = "t";

		/// <summary>
		/// The shared setting is split at this index: its first 24 characters become the Triple DES
		/// key and the rest the IV, each taken as ASCII bytes.
		/// </summary>
		private const int SHARED_KEY_SIZE = 24;
		//the appSetting that holds the key shared with Drupal (24 bytes) + IV (8 bytes)
		private const string TK_DRUPAL_SHARED_KEY_AND_IV = "drupalSharedKeyAndIV";

		/// <summary>
		/// Turns a URL-safe Base64 token into text with Triple DES in CBC mode, using the key and
		/// IV from drupalSharedKeyAndIV. Login calls it a second time only to report the length of
		/// an invalid token.
		/// </summary>
		protected string DrupalDecrypt(string encodedDrupalToken)
		{
			// A null token yields empty text rather than an exception.
			if (encodedDrupalToken == null)
			{
				return "";
			}
			// Maps the URL-safe alphabet back to standard Base64: '-' to '+' and '_' to '/'.
			encodedDrupalToken = encodedDrupalToken.Replace('-', '+').Replace('_', '/');
			// Restores padding stripped for URLs: a 22-character token gets "==" to reach 24, a
			// multiple of 4, as FromBase64String requires.
			while (encodedDrupalToken.Length % 4 != 0)
			{
				encodedDrupalToken += "=";
			}
			string sharedKeyAndIV = WebConfigurationManager.AppSettings[TK_DRUPAL_SHARED_KEY_AND_IV];
			TripleDES tdes = TripleDES.Create();
			tdes.Key = Encoding.ASCII.GetBytes(sharedKeyAndIV.Substring(0, SHARED_KEY_SIZE));
			tdes.IV = Encoding.ASCII.GetBytes(sharedKeyAndIV.Substring(SHARED_KEY_SIZE));
			tdes.Mode = CipherMode.CBC;
			// With no padding mode, the cipher text must be a whole number of 8-byte blocks; the
			// sender's zero fill is stripped below instead.
			tdes.Padding = PaddingMode.None;
			byte[] dataToDecrypt = Convert.FromBase64String(encodedDrupalToken);
			ICryptoTransform cTransform = tdes.CreateDecryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(dataToDecrypt, 0, dataToDecrypt.Length);
			// Keeps bytes up to the first zero byte, which drops the zero fill; any text after an
			// embedded zero is dropped as well.
			return Encoding.ASCII.GetString(resultArray.TakeWhile(e => e != 0).ToArray());
		}

		/*
		 * Useful links to drupal REST API
		 * BUG / FYI http://drupal.org/node/783254 */
		/// <summary>
		/// Provides complete logout from website along with session destruction
		/// </summary>
		public void Logout()
		{
			// As in Login, a missing site URL throws before any state is cleared.
			string compURL = GetDrupalWebsiteURL();
			if (compURL == null)
			{
				throw new Exception(drupalURLNotSetErrMsg);
			}
			string userName = HttpContext.Current.User.Identity.Name, sessionName;
			List<string> roles;
			(Roles.Provider as DrupalRoleProvider).drupalSessionName.TryGetValue(userName, out sessionName);
			// Drupal is contacted only when Login recorded a session name for this user and the
			// browser sent that cookie with a value.
			if (sessionName != null && HttpContext.Current.Request.Cookies[sessionName] != null && HttpContext.Current.Request.Cookies[sessionName].Value != null)
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(compURL + drupalLogoutURI);
				string cookieValue = HttpContext.Current.Request.Cookies[sessionName].Value;
				// Forwards the browser's Drupal session cookie so that the request ends that
				// session on the Drupal side.
				request.Headers.Add(HttpRequestHeader.Cookie, sessionName + "=" + cookieValue);
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				// The response is closed without being read; only the call itself matters.
				response.Close();
				//remove the session cookie from the request and from the browser
				HttpContext.Current.Request.Cookies.Remove(sessionName);
				// A browser cookie is removed by sending it again already expired, under the same
				// domain Login used, so that the browser replaces it.
				HttpContext.Current.Response.Cookies.Add(new HttpCookie(sessionName) { Expires = DateTime.Now.AddDays(-1), Domain = WebConfigurationManager.AppSettings[drupalCookieDomainToken] });
			}
			// The local sign-out runs whether or not Drupal was contacted.
			FormsAuthentication.SignOut();
			HttpContext.Current.Session.Abandon();
			(Roles.Provider as DrupalRoleProvider).UserRoles.TryRemove(userName, out roles);
			(Roles.Provider as DrupalRoleProvider).drupalSessionName.TryRemove(userName, out sessionName);
		}

		/// <summary>
		/// Returns the web.config app setting 'drupalWebsiteURL'
		/// </summary>
		public string GetDrupalWebsiteURL()
		{
			// Returns null when the setting is absent, which Login and Logout turn into an
			// exception.
			return WebConfigurationManager.AppSettings[drupalWebsiteURLToken];
		}
	}
}
