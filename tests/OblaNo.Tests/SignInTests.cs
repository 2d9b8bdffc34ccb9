/*
 * Covers sign-in and sign-out, profile creation on first sign-in, token sign-in and the profile
 * button. It uses Browser sessions and a stub service at ServicesUrl that records sign-outs and
 * hands out tokens. ProtectedPageTests sends raw requests with cookies set by hand and redirects
 * off, so status codes, Location headers and Set-Cookie values can be read directly. Tests that
 * change the shared userprofiles table put it back in finally blocks, so a failed assertion does
 * not break later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;

namespace OblaNo.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Base address of the stub service; the sign-out record and tokens are fetched by query
        /// strings appended to it, and the profile button must redirect here.
        /// </summary>
        private const string ServicesUrl = "http://127.0.0.1:8081/";

        /// <summary>
        /// Fetches one stub response as text, with a new WebClient for each call.
        /// </summary>
        private static string Service(string query)
        {
            using (var client = new WebClient())
                return client.DownloadString(ServicesUrl + query);
        }

        [Fact]
        public void SignInShowsTheSignedInStateAndFirstSignInCreatesTheProfileOnce()
        {
            // Deleting bob first makes the next sign-in the first one, so the site must create the
            // profile.
            Site.Scalar("DELETE FROM userprofiles WHERE UserName = 'bob'");
            using (var browser = new Browser())
            {
                browser.SignIn("bob", "bob-pw");
                Assert.Contains("You are signed in as", browser.Get("/Members/Login.aspx"));
                Assert.Contains("bob", browser.Html);
            }
            // A second sign-in must not add a second row, which the count of 1 checks.
            using (var browser = new Browser())
                browser.SignIn("bob", "bob-pw");

            Assert.Equal(1L, Site.Scalar("SELECT COUNT(*) FROM userprofiles WHERE UserName = 'bob'"));
            // The new profile must hold exactly this first name, UUID and API key.
            Assert.Equal("Bob|6f1c2a3e-0000-4000-8000-000000000003|0a1b2c3d-1111-4000-8000-00000000000c",
                Site.Scalar("SELECT CONCAT(Firstname, '|', UserUUID, '|', DrupalApiKey) FROM userprofiles WHERE UserName = 'bob'"));
        }

        [Fact]
        public void WrongPasswordShowsTheFailureAndSignsNobodyIn()
        {
            using (var browser = new Browser())
            {
                string page = browser.SignIn("alice", "wrong");
                Assert.Contains("Your sign in was not successful", page);
                Assert.DoesNotContain("You are signed in as", browser.Get("/Members/Login.aspx"));
            }
            // With the table renamed away the profile lookup fails, so even the right password
            // must give the failure message and no session; finally renames it back.
            Site.Scalar("RENAME TABLE userprofiles TO userprofiles_away");
            try
            {
                using (var browser = new Browser())
                {
                    Assert.Contains("Your sign in was not successful", browser.SignIn("alice", "alice-pw"));
                    Assert.DoesNotContain("You are signed in as", browser.Get("/Members/Login.aspx"));
                }
            }
            finally
            {
                Site.Scalar("RENAME TABLE userprofiles_away TO userprofiles");
            }
        }

        [Fact]
        public void SignOutReachesTheDrupalSite()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                // Reads the session cookie whose name starts with SESS before signing out, so the
                // stub's sign-out record can be checked for that id and the cookie must be gone
                // afterwards.
                string sessid = browser.Cookies.GetCookies(new Uri(Site.Url)).Cast<Cookie>().First(c => c.Name.StartsWith("SESS")).Value;
                browser.Get("/Members/Logout.aspx");
                Assert.EndsWith("/Members/Login.aspx", browser.Location.AbsolutePath);
                Assert.DoesNotContain("You are signed in as", browser.Html);
                Assert.Contains("<sessid>" + sessid + "</sessid>", Service("?q=stub/logouts"));
                Assert.DoesNotContain(browser.Cookies.GetCookies(new Uri(Site.Url)).Cast<Cookie>(), c => c.Name.StartsWith("SESS"));
            }
        }

        [Fact]
        public void RepeatedSignInsAndSignOutsEachAnswerAndReachTheDrupalSite()
        {
            using (var browser = new Browser())
                for (int round = 0; round < 3; round++)
                {
                    browser.SignIn("alice", "alice-pw");
                    Assert.Contains("You are signed in as", browser.Get("/Members/Login.aspx"));
                    // Counts <sessid> entries in the stub's sign-out record; each round's sign-out
                    // must add exactly one, e.g. 4 before means 5 after.
                    Func<int> logouts = () => System.Text.RegularExpressions.Regex.Matches(Service("?q=stub/logouts"), "<sessid>").Count;
                    int before = logouts();
                    browser.Get("/Members/Logout.aspx");
                    Assert.Equal(before + 1, logouts());
                }
        }

        [Fact]
        public void TokenSignInFromDrupal()
        {
            // Asks the stub for alice's token and takes the text between the token tags; passing
            // it as t must sign the browser in without a password.
            string token = System.Text.RegularExpressions.Regex.Match(Service("?q=stub/token&name=alice"), "<token>(.*)</token>").Groups[1].Value;
            using (var browser = new Browser())
            {
                browser.Get("/Members/Login.aspx?t=" + token);
                Assert.Contains("Change my details", browser.Html);
                Assert.Contains("You are signed in as", browser.Get("/Members/Login.aspx"));
            }
        }

        [Fact]
        public void HomeProfileButtonLeadsToTheUsersDrupalProfile()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                browser.Get("/index.aspx");
                browser.Post(new Dictionary<string, string> { { "$ChangeUserDetails", "Change my details" } });
                // The profile button must redirect to the stub's edit page for user 1.
                Assert.Equal(ServicesUrl + "?q=user/1/Edit", browser.Location.ToString());
            }
        }
    }
}

namespace OblaNo.Tests
{
    /// <summary>
    /// Requests the protected key-owner page without a browser, once with no cookie and once with a
    /// SOLRIZOSESS cookie carrying a user as JSON.
    /// </summary>
    public class ProtectedPageTests
    {
        private const string Page = "/Secure/SendEmail/KeyOwner.aspx?id=1";

        /// <summary>
        /// Uses no cookie store and no redirects, so only the cookie string passed in is sent, and
        /// null sends none; a new HttpClient is made for each call.
        /// </summary>
        private static System.Net.Http.HttpResponseMessage Request(string cookie)
        {
            using (var client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { UseCookies = false, AllowAutoRedirect = false }))
            {
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, Site.Url + Page);
                if (cookie != null)
                    request.Headers.TryAddWithoutValidation("Cookie", cookie);
                return client.SendAsync(request).Result;
            }
        }

        [Fact]
        public void ProtectedPageWithoutACookieGoesToTheLoginPage()
        {
            // Without a cookie the answer must be a 302 to the login page, with a query string
            // after it.
            var response = Request(null);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Contains("/Members/Login.aspx?", response.Headers.Location.ToString());
        }

        [Fact]
        public void ProtectedPageWithASolriZoCookieSignsInCreatesTheProfileAndComesBack()
        {
            Site.Scalar("DELETE FROM userprofiles WHERE UserName = 'carol'");
            // The cookie value is quoted JSON, so its inner quotes are sent backslash-escaped;
            // carol is deleted first so the site must create her profile.
            string solrizo = "SOLRIZOSESS=\"{\\\"email\\\":\\\"carol@example.org\\\",\\\"userName\\\":\\\"carol\\\",\\\"userUUID\\\":\\\"6f1c2a3e-0000-4000-8000-0000000000c0\\\","
                + "\\\"userDisplayName\\\":\\\"Carol\\\",\\\"apiKey\\\":\\\"k-carol\\\",\\\"isAdmin\\\":false}\"";
            var response = Request(solrizo);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith(Page, response.Headers.Location.ToString());
            // Keeps only name=value of the .MONOAUTH cookie set on the redirect, cutting at the
            // first semicolon, and sends it together with the original cookie on the second
            // request.
            string auth = response.Headers.GetValues("Set-Cookie").First(c => c.StartsWith(".MONOAUTH=")).Split(';')[0];

            var page = Request(solrizo + "; " + auth);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("Email the owner of this key", page.Content.ReadAsStringAsync().Result);
            // The created profile must take its first name and API key from the cookie's JSON.
            Assert.Equal("Carol|k-carol", Site.Scalar("SELECT CONCAT(Firstname, '|', DrupalApiKey) FROM userprofiles WHERE UserName = 'carol'"));
        }
    }
}
