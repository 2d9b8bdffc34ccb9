/*
 * Manages keys end to end as signed-in users: local keys with an uploaded file, external keys with
 * a URL, and quick bookmarks from the list page, then editing, access control and deletion.
 * Results are checked in the keystore rows, read through Site.Scalar, and on disk under the folder
 * named by KEY_DIR. AddLocalKey is the shared insert path: it fetches the insert form, posts the
 * key fields with one file, then finds the new row by title. The tests sign in as alice, bob and
 * admin, so those accounts must accept the passwords used here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace OblaNo.Tests
{
    public class KeysCentralManageTests
    {
        /// <summary>
        /// Root folder for stored key files; LocalResourcePath values are relative to it.
        /// </summary>
        private static readonly string KeyDir = Environment.GetEnvironmentVariable("KEY_DIR");

        /// <summary>
        /// Builds the insert form's required text fields for the given title, plus three
        /// cc_js_result_* values: a licence URI, an empty image and a licence name. Callers posting
        /// a form without those inputs remove them first.
        /// </summary>
        private static Dictionary<string, string> KeyFields(string title)
        {
            return new Dictionary<string, string> {
                { "__Title$TextBox1", title }, { "__Description$TextBox1", "A key." }, { "__TaxonomicScope$TextBox1", "Diplopoda" }, { "__GeographicScope$TextBox1", "Madagascar" },
                { "cc_js_result_uri", "http://creativecommons.org/licenses/by/3.0/" }, { "cc_js_result_img", "" },
                { "cc_js_result_name", "Creative Commons Attribution 3.0" } };
        }

        /// <summary>
        /// Wraps one upload for the FileUploadEdit1 control as its file name and its text as ASCII
        /// bytes, e.g. "zip 1" becomes five bytes.
        /// </summary>
        private static Dictionary<string, Tuple<string, byte[]>> File(string name, string text)
        {
            return new Dictionary<string, Tuple<string, byte[]>> { { "FileUploadEdit1", Tuple.Create(name, Encoding.ASCII.GetBytes(text)) } };
        }

        /// <summary>Adds a local key as the browser's user; returns its id and LocalResourcePath.</summary>
        private static Tuple<long, string> AddLocalKey(Browser browser, string title, string fileName, string text)
        {
            browser.Get("/KeyStore/Insert.aspx");
            var fields = KeyFields(title);
            // The stored page gets inputs named like the three licence fields before the post that
            // supplies their values.
            browser.Html = browser.Html.Replace("</form>", "<input name=\"cc_js_result_uri\" /><input name=\"cc_js_result_img\" /><input name=\"cc_js_result_name\" /></form>");
            browser.Post(fields, "InsertButton", File(fileName, text));
            // MAX(id) picks the newest row with this title, so rows left from earlier runs do not
            // hide the key just added; with no matching row the result is DBNull and
            // Convert.ToInt64 throws.
            long id = Convert.ToInt64(Site.Scalar("SELECT MAX(id) FROM keystore WHERE Title = @p0", title));
            // The path comes back null when the column is NULL, because DBNull is not a string;
            // the refused-upload test relies on that.
            return Tuple.Create(id, Site.Scalar("SELECT LocalResourcePath FROM keystore WHERE id = @p0", id) as string);
        }

        [Fact]
        public void LocalKeysAreStoredInNumberedFoldersAndLinkedFromTheirDetails()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                // Adds three keys in one session, each file's text naming its number, so the first
                // key's download can be checked against "zip 1".
                var keys = Enumerable.Range(1, 3).Select(i => AddLocalKey(browser, "Local key " + i, "key.zip", "zip " + i)).ToList();
                foreach (var key in keys)
                {
                    // A stored path is a numbered folder, then IDLKey-, the key id and .zip; e.g.
                    // id 57 could give "12/IDLKey-57.zip".
                    Assert.Matches("^\\d+/IDLKey-" + key.Item1 + "\\.zip$", key.Item2);
                    Assert.True(System.IO.File.Exists(Path.Combine(KeyDir, key.Item2)));
                }
                // Three keys must use at least two folders, and no folder under KEY_DIR may hold
                // more than two entries, so files are spread across folders as keys are added.
                Assert.True(keys.Select(k => k.Item2.Split('/')[0]).Distinct().Count() >= 2);
                Assert.All(Directory.GetDirectories(KeyDir), d => Assert.True(Directory.GetFileSystemEntries(d).Length <= 2));
                // The owner must be the signed-in user's profile, and the licence name that was
                // posted must be stored on the row.
                Assert.Equal("Alice|Creative Commons Attribution 3.0", Site.Scalar(
                    "SELECT CONCAT(u.Firstname, '|', k.CCRightsDescription) FROM keystore k JOIN userprofiles u ON u.id = k.UserProfileId WHERE k.id = @p0", keys[0].Item1));
                // Takes the first details-page link whose href holds IDLKey, resolves it against
                // the page address, and expects it to point under /KeyStore/ at the stored path
                // and to serve the uploaded text back.
                string href = Regex.Match(browser.Get("/KeyStore/Details.aspx?id=" + keys[0].Item1), "href=\"([^\"]*IDLKey[^\"]*)\"").Groups[1].Value;
                var link = new Uri(browser.Location, href);
                Assert.Equal("/KeyStore/" + keys[0].Item2, link.AbsolutePath);
                Assert.Equal("zip 1", browser.Get(link.ToString()));
            }
        }

        [Fact]
        public void AnExeIsRefusedWithItsMessageAndNoFileIsStored()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                // An .exe upload must be refused: the page shows the message, the row has no
                // LocalResourcePath, and no .exe file exists anywhere under KEY_DIR.
                var key = AddLocalKey(browser, "Exe key", "key.exe", "MZ");
                // Apostrophes are turned into &#39; first, so the check passes whether or not the
                // page encodes them.
                Assert.Contains("You cannot upload a key of type &#39;.exe&#39;", browser.Html.Replace("'", "&#39;"));
                Assert.Null(key.Item2);
                Assert.Empty(Directory.GetFiles(KeyDir, "*.exe", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void AnExternalKeyIsAddedWithItsUrl()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                // With r=e the insert page serves the external-key form, which has a URL field and
                // no file upload.
                string page = browser.Get("/KeyStore/Insert.aspx?r=e");
                Assert.Contains("__ExternalResourcePath$TextBox1", page);
                Assert.DoesNotContain("FileUploadEdit1", page);
                var fields = KeyFields("External key");
                // The external form has no licence inputs, so those fields are dropped before
                // posting.
                fields.Remove("cc_js_result_uri"); fields.Remove("cc_js_result_img"); fields.Remove("cc_js_result_name");
                fields["__ExternalResourcePath$TextBox1"] = "http://keys.example.org/external";
                // A mixed-case e-mail address is expected to be stored exactly as typed.
                fields["__ContactEmail$TextBox1"] = "Jane.Doe@Example.org";
                browser.Post(fields, "InsertButton");
                Assert.Equal("http://keys.example.org/external|Jane.Doe@Example.org",
                    Site.Scalar("SELECT CONCAT(ExternalResourcePath, '|', ContactEmail) FROM keystore WHERE Title = 'External key'"));
            }
            // A user whose profile is gone is told so, and no key is added.
            using (var browser = new Browser())
            {
                browser.SignIn("bob", "bob-pw");
                // Prefixing UserUUID with "gone-" makes bob's profile impossible to find without
                // deleting it. The finally block strips the five-character prefix with SUBSTRING
                // from position 6, only on rows that still carry it.
                Site.Scalar("UPDATE userprofiles SET UserUUID = CONCAT('gone-', UserUUID) WHERE UserName = 'bob'");
                try
                {
                    browser.Get("/KeyStore/Insert.aspx?r=e");
                    var fields = KeyFields("Ownerless key");
                    fields.Remove("cc_js_result_uri"); fields.Remove("cc_js_result_img"); fields.Remove("cc_js_result_name");
                    fields["__ExternalResourcePath$TextBox1"] = "http://keys.example.org/ownerless";
                    browser.Post(fields, "InsertButton");
                    Assert.Contains("No user profile was found for you", browser.Html);
                    Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM keystore WHERE Title = 'Ownerless key'"));
                }
                finally
                {
                    Site.Scalar("UPDATE userprofiles SET UserUUID = SUBSTRING(UserUUID, 6) WHERE UserName = 'bob' AND UserUUID LIKE 'gone-%'");
                }
            }
        }

        [Fact]
        public void AQuickBookmarkIsStoredFromTheListAndNeedsItsTitle()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                browser.Get("/KeyStore/List.aspx");
                // The first post leaves the title empty, so no row may be stored for the bookmark
                // URL.
                var fields = new Dictionary<string, string> { { "$InsertChoice", "BookmarkRBN" }, { "$BookmarkKeyTitle", "" },
                    { "$BookmarkKeyURL", "http://bookmark.example.org/" }, { "$BookmarkKeyTags", "ants" } };
                browser.Post(fields, "InsertLink1");
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM keystore WHERE ExternalResourcePath = 'http://bookmark.example.org/'"));

                // Reloads the list so the second post starts from a fresh page.
                browser.Get("/KeyStore/List.aspx");
                fields["$BookmarkKeyTitle"] = "Bookmarked ants";
                browser.Post(fields, "InsertLink1");
                // After a successful insert the title must not be echoed back into the form.
                Assert.DoesNotContain("value=\"Bookmarked ants\"", browser.Html);
                Assert.Equal("http://bookmark.example.org/|ants|alice", Site.Scalar("SELECT CONCAT(k.ExternalResourcePath, '|', k.Tags, '|', u.UserName) " +
                    "FROM keystore k JOIN userprofiles u ON u.id = k.UserProfileId WHERE k.Title = 'Bookmarked ants'"));
            }
        }

        [Fact]
        public void OwnerReplacesTheFileOthersAreSentToDetailsAdminsMayEditAndDeleteRemovesRowAndFile()
        {
            // The key's id and path carry across three sessions: the owner's, another user's and
            // an admin's.
            Tuple<long, string> key;
            using (var alice = new Browser())
            {
                alice.SignIn("alice", "alice-pw");
                key = AddLocalKey(alice, "Owned key", "owned.zip", "first");
                alice.Get("/KeyStore/Edit.aspx?id=" + key.Item1);
                // Posting UpdateButton with only a new file replaces the upload; the stored path
                // may change.
                alice.Post(new Dictionary<string, string>(), "UpdateButton", File("owned.zip", "second"));
                string path = Site.Scalar("SELECT LocalResourcePath FROM keystore WHERE id = @p0", key.Item1) as string;
                Assert.Equal("second", System.IO.File.ReadAllText(Path.Combine(KeyDir, path)));
                // Either the same path was reused and now holds "second", or the old file must
                // have been removed.
                Assert.True(path == key.Item2 || !System.IO.File.Exists(Path.Combine(KeyDir, key.Item2)));
                // Keeps the current path so the delete check looks at the file that exists now.
                key = Tuple.Create(key.Item1, path);
            }
            using (var bob = new Browser())
            {
                bob.SignIn("bob", "bob-pw");
                bob.Get("/KeyStore/Edit.aspx?id=" + key.Item1);
                // A signed-in user who does not own the key is sent to the details page instead of
                // the edit form.
                Assert.Equal("/KeyStore/Details.aspx", bob.Location.AbsolutePath);
            }
            using (var admin = new Browser())
            {
                admin.SignIn("admin", "admin-pw");
                admin.Get("/KeyStore/Edit.aspx?id=" + key.Item1);
                Assert.Equal("/KeyStore/Edit.aspx", admin.Location.AbsolutePath);
                Assert.Contains("UpdateButton", admin.Html);
                // An admin reaches the edit form, and deleting must remove both the row and the
                // stored file.
                admin.Post(new Dictionary<string, string>(), "DeleteButton");
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM keystore WHERE id = @p0", key.Item1));
                Assert.False(System.IO.File.Exists(Path.Combine(KeyDir, key.Item2)));
            }
        }
    }
}
