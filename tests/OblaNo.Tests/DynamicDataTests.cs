/*
 * Drives the Dynamic Data scaffolded pages end to end through Browser, and checks the database
 * directly with Site.Scalar. The tests cover paging and sorting the languages list, filtering
 * regions by type, and inserting a language (with the required description checked), then editing
 * and deleting it. The second class covers image upload and scaling on resource types, and a phone
 * number hidden unless marked public. The tests rely on seeded rows (English, Africa, Madagascar,
 * resource type 3, user profile 1). Rows a test adds are deleted first, so a rerun after a failed
 * run starts from the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace OblaNo.Tests
{
    public class DynamicDataTests
    {
        /// <summary>
        /// Only the &lt;td&gt; alternative has a capturing group, so matches of the column-marker
        /// alternative are dropped. The result is the trimmed text of the cells whose content holds
        /// no tags.
        /// </summary>
        private static List<string> Cells(string html, string column)
        {
            return Regex.Matches(html, "___" + column + "_[^>]*>|<td>([^<]*)\\s*</td>").Cast<Match>()
                .Where(m => m.Groups[1].Success).Select(m => m.Groups[1].Value.Trim()).ToList();
        }

        [Fact]
        public void ListLanguagesSortsAndPages()
        {
            // Clears any leftover rows from an earlier run, then adds ten rows "Zlang 0" to "Zlang
            // 9" with codes starting "x". The first page must not show Zlang 9, so the list has to
            // spread over more than one page.
            Site.Scalar("DELETE FROM languages WHERE Code LIKE 'x%'");
            for (int i = 0; i < 10; i++)
                Site.Scalar("INSERT INTO languages (Code, Description, DisplayOrder) VALUES (@p0, @p1, 100)", "x" + i, "Zlang " + i);
            try
            {
                using (var browser = new Browser())
                {
                    string page = browser.Get("/Languages/List.aspx");
                    Assert.Contains("English", page);
                    Assert.DoesNotContain("Zlang 9", page);
                    // This is the postback a GridView pager link sends for page 2.
                    browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$GridView1" }, { "__EVENTARGUMENT", "Page$2" } });
                    Assert.Contains("Zlang 9", browser.Html);
                    // Sorting the same expression twice switches the GridView from ascending to
                    // descending. After that, Zlang 9 comes before Zlang 0 and English falls off
                    // the first page.
                    browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$GridView1" }, { "__EVENTARGUMENT", "Sort$Description" } });
                    browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$ContentPlaceHolder1$GridView1" }, { "__EVENTARGUMENT", "Sort$Description" } });
                    Assert.True(browser.Html.IndexOf("Zlang 9") < browser.Html.IndexOf("Zlang 0"));
                    Assert.DoesNotContain(">English", browser.Html);
                }
            }
            finally
            {
                // Runs in finally so the added languages are removed even when an assertion fails.
                Site.Scalar("DELETE FROM languages WHERE Code LIKE 'x%'");
            }
        }

        [Fact]
        public void RegionSetFiltersByRegionType()
        {
            using (var browser = new Browser())
            {
                browser.Get("/RegionSet/List.aspx");
                Assert.Contains("Africa", browser.Html);
                // Finds the region-type filter's drop-down by the end of its name. Posting it as
                // its own event target imitates the postback from picking value "2".
                string list = Regex.Match(browser.Html, "name=\"([^\"]*regiontype\\$DropDownList1)\"").Groups[1].Value;
                browser.Post(new Dictionary<string, string> { { list, "2" }, { "__EVENTTARGET", list } });
                Assert.Contains("Madagascar", browser.Html);
                Assert.DoesNotContain(">Africa", browser.Html);
            }
        }

        [Fact]
        public void InsertEditAndDeleteALanguageWithTheRequiredDescriptionValidated()
        {
            // Removes "de" up front so the insert cannot fail on a row left by an earlier run.
            Site.Scalar("DELETE FROM languages WHERE Code = 'de'");
            using (var browser = new Browser())
            {
                browser.Get("/Languages/Insert.aspx");
                Assert.DoesNotContain("AjaxControlToolkit.watermark(", browser.Html);
                // The keys contain "$", so Browser matches them by name suffix. With an empty
                // Description, the required check fails on the server and no row may be written.
                browser.Post(new Dictionary<string, string> { { "__Code$TextBox1", "de" }, { "__Description$TextBox1", "" }, { "__DisplayOrder$TextBox1", "4" } }, "InsertButton");
                Assert.Contains("The Description field is required.", browser.Html);
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM languages WHERE Code = 'de'"));

                browser.Post(new Dictionary<string, string> { { "__Code$TextBox1", "de" }, { "__Description$TextBox1", "German" }, { "__DisplayOrder$TextBox1", "4" } }, "InsertButton");
                // A successful insert redirects to the list page, and Location records the URL
                // after that redirect.
                Assert.EndsWith("/Languages/List.aspx", browser.Location.AbsolutePath);
                long id = Convert.ToInt64(Site.Scalar("SELECT id FROM languages WHERE Code = 'de' AND Description = 'German'"));

                browser.Get("/Languages/Edit.aspx?id=" + id);
                // Only Description is overridden. The other fields come back with the values the
                // edit page rendered for them.
                browser.Post(new Dictionary<string, string> { { "__Description$TextBox1", "Deutsch" } }, "UpdateButton");
                Assert.Equal("Deutsch", Site.Scalar("SELECT Description FROM languages WHERE id = @p0", id));

                browser.Get("/Languages/Details.aspx?id=" + id);
                Assert.Contains("Deutsch", browser.Html);
                // Posting with DeleteButton alone deletes the row; the next line checks by id that
                // it is gone.
                browser.Post(new Dictionary<string, string>(), "DeleteButton");
                Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM languages WHERE id = @p0", id));
            }
        }
    }
}

namespace OblaNo.Tests
{
    public class DynamicDataImageAndHideableTests
    {
        /// <summary>
        /// Encodes a blank bitmap of the given size as PNG bytes, so there is a real image to
        /// upload.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            using (var bitmap = new System.Drawing.Bitmap(width, height))
            using (var stream = new System.IO.MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void AResourceTypesImageIsStoredAndServedScaled()
        {
            using (var browser = new Browser())
            {
                browser.Get("/ResourceTypes/Edit.aspx?id=3");
                // Uploads a 400×200 image through the input whose name ends with "FileUploadEdit".
                browser.Post(new Dictionary<string, string>(), "UpdateButton",
                    new Dictionary<string, Tuple<string, byte[]>> { { "FileUploadEdit", Tuple.Create("guide.png", Png(400, 200)) } });
                Assert.EndsWith("/ResourceTypes/List.aspx", browser.Location.AbsolutePath);
                string page = browser.Get("/ResourceTypes/Details.aspx?id=3");
                string src = System.Net.WebUtility.HtmlDecode(Regex.Match(page, "src=\"([^\"]*ImageHandler.ashx[^\"]*)\"").Groups[1].Value);
                // The handler is asked for a 50×50 box. The reply must be 50×25, so the aspect
                // ratio is kept: 400×200 scaled by 50/400 = 0.125 gives 50×25.
                Assert.Contains("width=50&height=50", src);
                using (var client = Site.Client())
                using (var image = System.Drawing.Image.FromStream(client.GetStreamAsync(new Uri(browser.Location, src)).Result))
                {
                    Assert.Equal(50, image.Width);
                    Assert.Equal(25, image.Height);
                }
                browser.Get("/ResourceTypes/Edit.aspx?id=3");
                // Updating again with no file must keep the stored image, not clear it.
                browser.Post(new Dictionary<string, string>(), "UpdateButton");
                Assert.Equal(1L, Site.Scalar("SELECT COUNT(*) FROM resourcetypes WHERE id = 3 AND Image IS NOT NULL"));
            }
        }

        [Fact]
        public void AHideablePhoneShowsOnlyWhileItsMakePublicBoxIsTicked()
        {
            using (var browser = new Browser())
            {
                browser.Get("/UserProfiles/Edit.aspx?id=1");
                Assert.Contains("Make Public", browser.Html);
                // The Make Public box is not posted, as a browser leaves out unticked boxes.
                // PhonePublic therefore becomes 0 and Details must hide the number.
                browser.Post(new Dictionary<string, string> { { "__Phone$TextBox1", "+261 20 22 123" } }, "UpdateButton");
                Assert.DoesNotContain("+261 20 22 123", browser.Get("/UserProfiles/Details.aspx?id=1"));
                Assert.Equal(0L, Convert.ToInt64(Site.Scalar("SELECT PhonePublic FROM userprofiles WHERE id = 1")));

                browser.Get("/UserProfiles/Edit.aspx?id=1");
                // "on" is what a browser sends for a ticked checkbox that has no value attribute.
                // With it, the phone number appears on Details.
                browser.Post(new Dictionary<string, string> { { "__Phone$TextBox1", "+261 20 22 123" }, { "__Phone$CheckBox1", "on" } }, "UpdateButton");
                Assert.Contains("+261 20 22 123", browser.Get("/UserProfiles/Details.aspx?id=1"));
            }
        }
    }
}
