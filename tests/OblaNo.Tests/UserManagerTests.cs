/*
 * Drives the admin user-manager page end to end through a Browser session, checking both the
 * rendered HTML and the database through Site.Scalar. Each test starts from Admin() and then posts
 * form fields or __doPostBack targets scraped from the current HTML, so every step depends on the
 * markup of the previous response. Rows are found by the span whose id contains IndexLbl and whose
 * text is the user name. The tests change shared database rows, such as approval flags and an
 * inserted user.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace OblaNo.Tests
{
    public class UserManagerTests
    {
        private const string Page = "/Admin/UserManager.aspx";

        /// <summary>
        /// Returns a browser signed in as admin and already on the page, so its Html holds the user
        /// grid. The caller owns and disposes it.
        /// </summary>
        private static Browser Admin()
        {
            var browser = new Browser();
            browser.SignIn("admin", "admin-pw");
            browser.Get(Page);
            return browser;
        }

        private static bool Listed(string html, string user)
        {
            // The user name goes into the pattern unescaped, so it must contain no regex
            // metacharacters. The closing </span> stops "al" from matching "albert".
            return Regex.IsMatch(html, "id=\"[^\"]*IndexLbl[^\"]*\">" + user + "</span>");
        }

        /// <summary>Clicks the button of the given user's row whose id ends with the given name.</summary>
        private static string ClickInRow(Browser browser, string user, string button)
        {
            // The tempered (?!</tr>) part keeps the match inside one row, so earlier rows are not
            // swallowed. Singleline lets the dot cross newlines. If no row matches, the row is
            // empty and an empty key and value are posted.
            string row = Regex.Match(browser.Html, "<tr[^>]*>(?:(?!</tr>).)*IndexLbl[^\"]*\">" + user + "</span>.*?</tr>", RegexOptions.Singleline).Value;
            // Group 1 is the input's full name ending in the button id, and group 2 is its value.
            // Both are posted as the clicked submit button.
            var input = Regex.Match(row, "<input[^>]*name=\"([^\"]*" + button + ")\"[^>]*value=\"([^\"]*)\"");
            return browser.Post(new Dictionary<string, string> { { input.Groups[1].Value, input.Groups[2].Value } });
        }

        [Fact]
        public void AllUsersListedAPrefixNarrowsAndShowAllRestores()
        {
            using (var browser = Admin())
            {
                Assert.True(Listed(browser.Html, "admin") && Listed(browser.Html, "albert") && Listed(browser.Html, "dave"));
                browser.Post(new Dictionary<string, string> { { "$TextBoxSearchUser", "al" }, { "$SearchBtn", "Search" } });
                // "al" narrows by prefix, so alice and albert remain and dave drops out.
                Assert.True(Listed(browser.Html, "alice") && Listed(browser.Html, "albert"));
                Assert.False(Listed(browser.Html, "dave"));
                browser.Post(new Dictionary<string, string> { { "$ShowAllBtn", "Show All" } });
                Assert.True(Listed(browser.Html, "dave"));
            }
        }

        [Fact]
        public void UnapproveAndApproveAnotherUserButNotYourself()
        {
            using (var browser = Admin())
            {
                // The button toggles approval: the first click clears IsApproved and the second
                // sets it again, so the row ends as it started.
                ClickInRow(browser, "albert", "ApprovalBtn");
                Assert.Equal(0L, Convert.ToInt64(Site.Scalar("SELECT IsApproved FROM my_aspnet_membership WHERE userId = 3")));
                ClickInRow(browser, "albert", "ApprovalBtn");
                Assert.Equal(1L, Convert.ToInt64(Site.Scalar("SELECT IsApproved FROM my_aspnet_membership WHERE userId = 3")));

                ClickInRow(browser, "admin", "ApprovalBtn");
                // Raw apostrophes are replaced with &#39; so the message matches whether the page
                // encodes it or not.
                Assert.Contains("ERROR: You can&#39;t Unapprove yourself", browser.Html.Replace("'", "&#39;"));
                Assert.Equal(1L, Convert.ToInt64(Site.Scalar("SELECT IsApproved FROM my_aspnet_membership WHERE userId = 1")));
            }
        }

        [Fact]
        public void DeleteAnotherUserButNotYourself()
        {
            // INSERT IGNORE keeps existing rows instead of failing, so the setup can run again
            // when user 9 is already present.
            Site.Scalar("INSERT IGNORE INTO my_aspnet_users (id, name) VALUES (9, 'zed')");
            Site.Scalar("INSERT IGNORE INTO my_aspnet_membership (userId, Email, IsApproved, CreationDate) VALUES (9, 'zed@example.org', 1, NOW())");
            using (var browser = Admin())
            {
                string row = Regex.Match(browser.Html, "IndexLbl[^\"]*\">zed</span>.*?</tr>", RegexOptions.Singleline).Value;
                // Delete is a grid link, not a submit input, so its __doPostBack call is replayed.
                // The event target and the Delete$n argument are read from the row, where the
                // quotes appear as &#39;.
                string target = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Delete\\$\\d+)&#39;\\)").Groups[1].Value;
                string argument = Regex.Match(row, "&#39;(Delete\\$\\d+)&#39;").Groups[1].Value;
                browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } });
                Assert.False(Listed(browser.Html, "zed"));
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM my_aspnet_users WHERE name = 'zed'"));

                row = Regex.Match(browser.Html, "IndexLbl[^\"]*\">admin</span>.*?</tr>", RegexOptions.Singleline).Value;
                argument = Regex.Match(row, "&#39;(Delete\\$\\d+)&#39;").Groups[1].Value;
                // The event target from the zed row is reused with the admin row's argument. The
                // page must refuse and keep the admin row.
                browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } });
                // The message is checked in two pieces around the apostrophe, whose encoding is
                // not fixed.
                Assert.Contains("You can", browser.Html);
                Assert.Contains("t Delete yourself", browser.Html);
                Assert.Equal(1L, Site.Scalar("SELECT COUNT(*) FROM my_aspnet_users WHERE name = 'admin'"));
            }
        }

        [Fact]
        public void SelectingAUserShowsThatUsersRoles()
        {
            // bob signs in once in a throwaway browser before the admin loads the page.
            using (var bob = new Browser())
                bob.SignIn("bob", "bob-pw");
            using (var browser = Admin())
            {
                string row = Regex.Match(browser.Html, "IndexLbl[^\"]*\">bob</span>.*?</tr>", RegexOptions.Singleline).Value;
                string target = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Edit\\$\\d+)&#39;\\)").Groups[1].Value;
                string argument = Regex.Match(row, "&#39;(Edit\\$\\d+)&#39;").Groups[1].Value;
                browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", target }, { "__EVENTARGUMENT", argument } });
                // After Edit, the role panel must name bob, list the authenticated user role with
                // an Unassign button, and not show Site Admin.
                Assert.Matches("RoleUserLbl[^\"]*\">bob</span>", browser.Html);
                Assert.Matches("RoleNameLbl[^>]*>authenticated user</span>", browser.Html);
                Assert.DoesNotMatch("RoleNameLbl[^>]*>Site Admin</span>", browser.Html);
                Assert.Matches("value=\"Unassign\"", browser.Html);
            }
        }

        [Fact]
        public void NonAdminIsNotLetIn()
        {
            using (var browser = new Browser())
            {
                // An anonymous request ends on the login page. Location reflects the URL the
                // request finally ended on.
                browser.Get(Page);
                Assert.EndsWith("/Members/Login.aspx", browser.Location.AbsolutePath);
            }
            // Signed in while an admin is, or without the Drupal session cookie: neither gets in, and the admin stays in.
            using (var alice = new Browser())
            using (var bob = new Browser())
            {
                alice.SignIn("alice", "alice-pw");
                using (var admin = Admin())
                {
                    alice.Get(Page);
                    Assert.EndsWith("/Members/Login.aspx", alice.Location.AbsolutePath);

                    bob.SignIn("bob", "bob-pw");
                    // Expiring the cookies whose names start with SESS leaves bob only his other
                    // sign-in cookies.
                    foreach (System.Net.Cookie cookie in bob.Cookies.GetCookies(new Uri(Site.Url)))
                        if (cookie.Name.StartsWith("SESS"))
                            cookie.Expired = true;
                    bob.Get(Page);
                    Assert.EndsWith("/Members/Login.aspx", bob.Location.AbsolutePath);
                    // The admin session, opened before alice and bob tried, still reaches the page
                    // itself.
                    admin.Get(Page);
                    Assert.Equal(Page, admin.Location.AbsolutePath);
                }
            }
        }
    }
}
