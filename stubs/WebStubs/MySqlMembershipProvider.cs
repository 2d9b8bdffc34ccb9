// Stand-in for MySql.Web's MySQL membership provider (no package serves MySql.Web here): users and their
// approval kept in the my_aspnet_users and my_aspnet_membership tables, with the members the site reaches.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Web.Security;
using MySql.Data.MySqlClient;

namespace MySql.Web.Security
{
    public class MySQLMembershipProvider : MembershipProvider
    {
        private string _connectionString;

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name ?? "MySQLMembershipProvider", config);
            ApplicationName = config["applicationName"] ?? "/";
            _connectionString = ConfigurationManager.ConnectionStrings[config["connectionStringName"]].ConnectionString;
        }

        private const string SelectUsers =
            "SELECT u.id, u.name, m.Email, m.IsApproved, m.CreationDate FROM my_aspnet_users u JOIN my_aspnet_membership m ON m.userId = u.id ";

        private MembershipUserCollection Query(string where, params object[] args)
        {
            var users = new MembershipUserCollection();
            using (var connection = new MySqlConnection(_connectionString))
            {
                connection.Open();
                var command = new MySqlCommand(SelectUsers + where + " ORDER BY u.name", connection);
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, args[i]);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        DateTime created = reader.GetDateTime(4);
                        // Each user's last login, activity, password change and lockout dates are
                        // all set to the creation date in this stub, and the password question,
                        // comment and locked-out state are left empty, whereas the MySQL provider
                        // reads these from their own columns.
                        users.Add(new MembershipUser(Name, reader.GetString(1), reader.GetInt32(0), reader.IsDBNull(2) ? null : reader.GetString(2),
                            null, null, reader.GetBoolean(3), false, created, created, created, created, created));
                    }
            }
            return users;
        }

        private int Execute(string sql, params object[] args)
        {
            using (var connection = new MySqlConnection(_connectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, args[i]);
                return command.ExecuteNonQuery();
            }
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            // pageIndex and pageSize are ignored in this stub: every user comes back, ordered by
            // name, and totalRecords is that full count; the MembershipProvider contract returns
            // only the requested page.
            var users = Query("");
            totalRecords = users.Count;
            return users;
        }

        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            var users = Query("WHERE u.name LIKE @p0", usernameToMatch);
            totalRecords = users.Count;
            return users;
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            foreach (MembershipUser user in Query("WHERE u.name = @p0", username ?? ""))
                return user;
            return null;
        }

        public override void UpdateUser(MembershipUser user)
        {
            Execute("UPDATE my_aspnet_membership m JOIN my_aspnet_users u ON m.userId = u.id SET m.Email = @p0, m.IsApproved = @p1 WHERE u.name = @p2",
                user.Email, user.IsApproved, user.UserName);
        }

        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            return Execute("DELETE m, u FROM my_aspnet_users u JOIN my_aspnet_membership m ON m.userId = u.id WHERE u.name = @p0", username) > 0;
        }

        // Not reached by the site.
        public override bool EnablePasswordRetrieval { get { return false; } }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override int MaxInvalidPasswordAttempts { get { return 5; } }
        public override int PasswordAttemptWindow { get { return 10; } }
        public override bool RequiresUniqueEmail { get { return false; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Hashed; } }
        public override int MinRequiredPasswordLength { get { return 6; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        /// <summary>
        /// The settings above are fixed values here, and these members throw NotSupportedException,
        /// whereas the MySQL provider reads its settings from configuration and carries out these
        /// calls.
        /// </summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool ValidateUser(string username, string password) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
    }
}
