/*
 * Code-behind for an admin page that lists membership users in one grid and, for the selected
 * user, that user's roles in a second grid. The user name in RoleUserLbl links the two grids.
 * FindFirstUserName and RefreshRoleGrid set it together with the RolesODS UserName parameter, and
 * the role buttons and BoldIfInRole read it back. The approval and role toggles read the current
 * state from the button caption, where a leading "Un" means the state is on now. They refuse to
 * unapprove, delete or remove from the Admin role the signed-in user, and the affected grid is
 * rebound after each change so the captions match the stored state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

namespace OblaNo.Admin
{
    public partial class UserManager : System.Web.UI.Page
    {
        private const string msg_reg_ok = "reg_ok";
        private const string msg_role_added = "role_added";
        private const string msg_role_removed = "role_removed";
        private const string groupAdminRoleName = "Group Admin";
        private const string siteAdminRoleName = "Site Admin";

        /// <summary>
        /// Shared scratch field that ShowApprovalStatus, ToggleApproval_Click and
        /// ToggleInRole_Click each overwrite with the last user they loaded, so its value only
        /// holds within the current call.
        /// </summary>
        MembershipUser membership_user;

        /// <summary>
        /// Resetting EditIndex on every request, postbacks included, keeps the user grid out of
        /// inline edit mode; the Edit command is handled in GridViewMemberUser_RowCommand as a row
        /// selection instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {


            // Clear out the edit column (if any)
            GridViewMemberUser.EditIndex = -1;

            // Only the first request picks a default user; on postbacks the selection is left to
            // the event handlers.
            if (!IsPostBack)
            {
                FindFirstUserName();
            }
        }

        /// <summary>
        /// Takes only the first user returned by Membership.GetAllUsers, because the loop breaks
        /// after one pass. It points the role data source and label at that name and selects grid
        /// row 0, which relies on the grid listing users in the same order; with no users the
        /// selection stays at -1 and the label keeps its previous text.
        /// </summary>
        private void FindFirstUserName()
        {
            GridViewMemberUser.SelectedIndex = -1;
            MembershipUserCollection users = Membership.GetAllUsers();
            foreach (MembershipUser user in users)
            {
                string name = user.UserName;
                RolesODS.SelectParameters["UserName"].DefaultValue = name;
                RoleUserLbl.Text = name;
                GridViewMemberUser.SelectedIndex = 0;
                break;
            }
        }

        // Refresh the grid with the corresponding roles to pick up any changes made.
        protected void RefreshRoleGrid()
        {
            // The role data source is loaded for the user of the selected grid row, as the label shows.
            if (GridViewMemberUser.SelectedDataKey != null)
            {
                // The parameters are set before the DataBind below so the role grid binds against
                // the newly selected user.
                RolesODS.SelectParameters["UserName"].DefaultValue = GridViewMemberUser.SelectedDataKey.Value.ToString();
                RolesODS.SelectParameters["ShowOnlyAssignedRolls"].DefaultValue = "false";
            }

            GridViewRole.DataBind();

            // With no selected row the role grid is hidden and the label cleared; the role buttons
            // take their user name from this label.
            if (GridViewMemberUser.SelectedDataKey == null)
            {
                RoleUserLbl.Text = "";
                GridViewRole.Visible = false;
            }
            else
            {
                RoleUserLbl.Text = GridViewMemberUser.SelectedDataKey.Value.ToString();
                GridViewRole.Visible = true;
            }
        }

        // Refreshes the role grid in order to display the correct roles
        protected void GridViewMembershipUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshRoleGrid();
        }

        // Refresh the role grid whenever a user is deleted, so the roles for that
        // user also get deleted
        protected void GridViewMembership_RowDeleted(object sender, GridViewDeletedEventArgs e)
        {
            // The deleted row may have been the selected one, so selection falls back to the first
            // user before the role grid rebinds.
            FindFirstUserName();
            GridViewRole.DataBind();
        }

        //Approve
        protected void ToggleApproval_Click(object sender, EventArgs e)
        {
            ErrorLbl1.Visible = false;
            SendMailResultLbl.Visible = false;
            // CommandArgument carries the row's user name, and the caption made by
            // ShowApprovalStatus says which way to toggle: a caption starting with "Un" means the
            // user is approved now.
            Button button = (Button)sender;
            string userName = button.CommandArgument;
            String[] users = { userName };
            membership_user = Membership.GetUser(userName);

            // Only unapproving oneself is blocked; approving one's own account still goes through.
            if (button.Text.StartsWith("Un") && userName == User.Identity.Name)
            {
                ErrorLbl1.Text = "ERROR: You can't Unapprove yourself";
                ErrorLbl1.Visible = true;
            }
            else
            {
                if (button.Text.StartsWith("Un"))
                {
                    membership_user.IsApproved = false;
                }
                else
                {
                    membership_user.IsApproved = true;
                }

                Membership.UpdateUser(membership_user);
            }

            // The button sits in a cell inside the row, so two Parent hops reach the GridViewRow;
            // selecting it keeps the role grid on the same user after the user grid rebinds.
            GridViewRow row = (GridViewRow)button.Parent.Parent;
            GridViewMemberUser.SelectedIndex = row.RowIndex;
            RefreshUserGrid();
        }

        /// <summary>
        /// Supplies the approval caption during binding: "Unapprove" for an approved user,
        /// "Approve" otherwise, and a fixed message when the bound name is null.
        /// </summary>
        protected string ShowApprovalStatus(string userName)
        {
            if (userName == null)
            {
                return "No UserName Specified";
            }
            else
            {
                membership_user = Membership.GetUser(userName);
            }
            if (membership_user.IsApproved)
                return "Unapprove";
            else
                return "Approve";

        }

        //Admin
        protected void ToggleInRole_Click(object sender, EventArgs e)
        {
            ErrorLbl1.Visible = false;
            SendMailResultLbl.Visible = false;
            Button button = (Button)sender;
            // CommandArgument holds the role of the clicked row, while the user comes from
            // RoleUserLbl, so that label must already name the selected user.
            string roleName = button.CommandArgument;
            string userName = RoleUserLbl.Text;
            string[] users = { userName };
            // The self-protection check applies only to the role named exactly "Admin"; other
            // roles can be removed from one's own account.
            if (button.Text.StartsWith("Un") && roleName == "Admin" && userName == User.Identity.Name)
            {
                ErrorLbl1.Text = "ERROR: You can't remove yourself from this role";
                ErrorLbl1.Visible = true;
            }
            else
            {
                if (button.Text.StartsWith("Un"))
                {
                    // Membership is checked first, so a stale caption, such as one from a repeated
                    // post, neither removes a role the user lacks nor adds one already held.
                    if (Roles.IsUserInRole(userName, roleName))
                        Roles.RemoveUsersFromRole(users, roleName);
                }
                else
                {
                    if (!Roles.IsUserInRole(userName, roleName))
                        Roles.AddUserToRole(userName, roleName);
                }
                membership_user = Membership.GetUser(userName);
            }
            // Rebinding refreshes the Assign/Unassign captions and the bold role labels to match
            // the new state.
            GridViewRole.DataBind();
        }

        /// <summary>
        /// A null user or role counts as not in the role instead of being passed to
        /// Roles.IsUserInRole.
        /// </summary>
        protected bool IsInRole(string userName, string roleName)
        {
            if (userName == null || roleName == null)
                return false;

            return Roles.IsUserInRole(userName, roleName);
        }

        /// <summary>
        /// Caption for the role toggle; ToggleInRole_Click relies on the "Un" prefix of "Unassign"
        /// to mean the role is currently held.
        /// </summary>
        protected string ShowInRoleStatus(string userName, string roleName)
        {

            return IsInRole(userName,roleName) ? "Unassign" : "Assign";

        }

        /// <summary>
        /// Shared by the search and show-all buttons: show-all clears the search text before the
        /// user grid rebinds.
        /// </summary>
        protected void SearchBtn_Click(object sender, EventArgs e)
        {
            ErrorLbl1.Visible = false;
            SendMailResultLbl.Visible = false;
            if (sender.Equals(ShowAllBtn))
                TextBoxSearchUser.Text = "";
            RefreshUserGrid();
        }

        protected void RefreshUserGrid()
        {
            GridViewMemberUser.DataBind();
            RefreshRoleGrid();
        }

        protected void GridViewMemberUser_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            ErrorLbl1.Visible = false;
            SendMailResultLbl.Visible = false;
            // The Edit command is used for selection: its CommandArgument is the row index, which
            // becomes the selected row so the role grid shows that user, while EditIndex stays -1
            // from Page_Load.
            if (e.CommandName == "Edit")
            {
                GridViewMemberUser.SelectedIndex = int.Parse(e.CommandArgument.ToString());
                RefreshRoleGrid();
            }
        }

        protected void GridViewMemberUser_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the row being deleted makes SelectedRow usable for finding its IndexLbl,
            // whose text is compared with the signed-in name.
            GridViewMemberUser.SelectedIndex = e.RowIndex;

            Label IndexLbl = (Label)GridViewMemberUser.SelectedRow.FindControl("IndexLbl");

            // Error message if you try to delete your own login
            if (IndexLbl != null)
            {
                if (IndexLbl.Text == User.Identity.Name)
                {
                    ErrorLbl1.Text = "ERROR: You can't Delete yourself";
                    ErrorLbl1.Visible = true;
                    // Cancelling leaves the row and its account in place.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Each role label's text is a role name, and the label turns bold when the user named in
        /// RoleUserLbl holds that role.
        /// </summary>
        protected void BoldIfInRole(object sender, EventArgs e)
        {
            ((Label)sender).Font.Bold = Roles.IsUserInRole(RoleUserLbl.Text, ((Label)sender).Text);
        }
    }
}
