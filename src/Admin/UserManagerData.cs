using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;

namespace OblaNo.Admin
{
    /// <summary>
    /// The users that UserManager's MembershipUserODS lists: those whose name starts with the search
    /// text, or all of them; and the delete by user name.
    /// </summary>
    public class MembershipUserData
    {
        public IEnumerable<MembershipUser> GetUsers(string searchText)
        {
            MembershipUserCollection users = String.IsNullOrEmpty(searchText)
                ? Membership.GetAllUsers()
                : Membership.FindUsersByName(searchText + "%");
            return users.Cast<MembershipUser>();
        }

        public void Delete(string UserName)
        {
            Membership.DeleteUser(UserName, true);
        }
    }

    /// <summary>
    /// The roles that UserManager's RolesODS lists for a user, each with whether the user holds it:
    /// all roles, or only the assigned ones.
    /// </summary>
    public class RoleData
    {
        public class UserRole
        {
            public string UserName { get; set; }
            public string RoleName { get; set; }
            public bool UserInRole { get; set; }
        }

        public IEnumerable<UserRole> GetRoles(string UserName, bool ShowOnlyAssignedRolls)
        {
            if (String.IsNullOrEmpty(UserName))
                return new UserRole[0];
            string[] roles;
            try
            {
                roles = Roles.GetAllRoles();
            }
            catch (NotImplementedException)
            {
                // The Drupal role provider keeps the list of roles in Drupal: only the user's own are known here.
                roles = Roles.GetRolesForUser(UserName);
            }
            return roles
                .Select(r => new UserRole { UserName = UserName, RoleName = r, UserInRole = Roles.IsUserInRole(UserName, r) })
                .Where(r => r.UserInRole || !ShowOnlyAssignedRolls)
                .ToList();
        }
    }
}
