/*
 * Role provider whose data lives only in memory. UserRoles, drupalSessionName and drupalUserUUID
 * are keyed by user name, ignoring case, and are only read and cleared here. Before every role
 * query, CheckForDrupalLogout checks the current request's user. If that user has no recorded
 * Drupal session cookie name, or the request lacks that cookie, it drops their roles and signs
 * them out of Forms Authentication. All role management members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Web;
using System.Configuration.Provider;
using System.Collections.Specialized;
using System.Web.Hosting;
using System.Web.Security;

namespace OblaNo
{
    public class DrupalRoleProvider : System.Web.Security.RoleProvider
    {
        /// <summary>
        /// Blank or missing applicationName config falls back to the application's virtual path in
        /// Initialize.
        /// </summary>
        public override string ApplicationName { get; set; }
        //Each signed-in user's roles, Drupal session cookie name and Drupal UUID, by user name
        public ConcurrentDictionary<string, List<string>> UserRoles { get; set; }
        /// <summary>
        /// Name of the Drupal session cookie each user must send to stay signed in.
        /// </summary>
        public ConcurrentDictionary<string, string> drupalSessionName { get; set; }
        public string drupalUserProfileURL { get; set; }
        /// <summary>
        /// Created in Initialize but not read anywhere in this class.
        /// </summary>
        public ConcurrentDictionary<string, string> drupalUserUUID { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            // A null config is rejected before any defaults are applied.
            if (config == null)
                throw new ArgumentNullException("config");

            //Assign the provider a default name if it doesn't have one
            if (String.IsNullOrEmpty(name))
                name = "DrupalRoleProvider";

            //Add a default description if none exists
            if (string.IsNullOrEmpty(config["description"]))
            {
                // Remove then Add replaces an empty description entry instead of adding a second
                // one.
                config.Remove("description");
                config.Add("description", "Drupal Profile provider");
            }

            //Do the base initialization
            base.Initialize(name, config);

            //Initialize the ApplicationName
            if (config["applicationName"] == null || config["applicationName"].Trim() == "")
            {
                // Whitespace-only values count as missing because of the Trim.
                ApplicationName = HostingEnvironment.ApplicationVirtualPath;
            }
            else
            {
                ApplicationName = config["applicationName"];
            }

            // All three dictionaries exist only after Initialize, so role queries must come after
            // it.
            UserRoles = new ConcurrentDictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            drupalSessionName = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            drupalUserUUID = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Acts on HttpContext.Current.User, not on the user name passed to a query.
        /// </summary>
        private void CheckForDrupalLogout()
        {
            //IF the Drupal Session hasn't been set by a login from Drupal
            //THEN logout of Forms Authentication as well
            string userName = HttpContext.Current.User.Identity.Name, sessionName;
            List<string> roles;
            // When no session name is recorded, the || short-circuits, so Cookies.Get is never
            // called with a null name.
            if (!drupalSessionName.TryGetValue(userName, out sessionName) || (HttpContext.Current.Request.Cookies.Get(sessionName) == null))
            {
                // TryRemove does nothing if the user has no entry, so repeated sign-outs are
                // harmless.
                UserRoles.TryRemove(userName, out roles);
                FormsAuthentication.SignOut();
            }
        }

        #region "User/Role Query functions"
        /// <summary>
        /// The user lookup ignores case ordinally; role names are compared ignoring case under the
        /// current culture.
        /// </summary>
        public override bool IsUserInRole(string userName, string roleName)
        {
            if ((userName == null) || (userName == ""))
                throw new ProviderException("User name cannot be empty or null.");
            if ((roleName == null) || (roleName == ""))
                throw new ProviderException("Role name cannot be empty or null.");

            // The logout check covers the request's user, so a different userName is looked up
            // without its own session check.
            CheckForDrupalLogout();

            List<string> roles;
            return UserRoles.TryGetValue(userName, out roles) && roles.Exists(r => r.Equals(roleName, StringComparison.CurrentCultureIgnoreCase));
        }

        public override string[] GetRolesForUser(string userName)
        {
            if ((userName == null) || (userName == ""))
                throw new ProviderException("User name cannot be empty or null.");

            CheckForDrupalLogout();

            List<string> roles;
            // Reads through Roles.Provider, so the configured default provider must be a
            // DrupalRoleProvider or the cast throws. A user with no entry gets an empty array.
            return ((DrupalRoleProvider)Roles.Provider).UserRoles.TryGetValue(userName, out roles) ? roles.ToArray() : new string[0];
        }
        #endregion

        #region Not Used, Must do in Drupal
        /// <summary>
        /// This and the members below always throw; roles are managed in Drupal.
        /// </summary>
        public override void AddUsersToRoles(string[] userNames, string[] roleNames)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override void CreateRole(string roleName)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override bool RoleExists(string roleName)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override string[] GetAllRoles()
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override string[] GetUsersInRole(string roleName)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }

        public override void RemoveUsersFromRoles(string[] userNames, string[] roleNames)
        {
            throw new NotImplementedException("Must be done in Drupal");
        }
        #endregion

    }
}
