/*
 * Checks the home page and the query-string driven content page on the running site. The live key
 * count on the page is compared with a COUNT read straight from the keystore table, and a row is
 * added to see the count move.
 */
using System.Net;
using Xunit;

namespace OblaNo.Tests
{
    public class HomeAndContentTests
    {
        [Fact]
        public void HomePageShowsHomeAndSideContentWithTheLiveKeyCount()
        {
            // The count is read before the page is fetched, so the expected text uses the same
            // number the page should show, e.g. 3 rows give "3 keys are listed so far".
            long before = (long)Site.Scalar("SELECT COUNT(*) FROM keystore");
            string page = Site.Get("/");
            Assert.Contains("Welcome to Keys Central", page);
            Assert.Contains(before + " keys are listed so far", page);
            Assert.Contains("Keys Central now lists keys", page);

            Site.Scalar("INSERT INTO keystore (DateAdded, HitCount, Title, AllowEmailContact, VocabularyId) VALUES (NOW(), 0, 'Count test key', 0, 1)");
            try
            {
                Assert.Contains((before + 1) + " keys are listed so far", Site.Get("/index.aspx"));
            }
            finally
            {
                // Deleting in finally removes the added row even when the assertion fails; the
                // delete matches by title, so any other row with this title goes too.
                Site.Scalar("DELETE FROM keystore WHERE Title = 'Count test key'");
            }
        }

        [Fact]
        public void ContentPageChosenByQueryStringSetsItsTitle()
        {
            string page = Site.Get("/Content.aspx?page=About");
            Assert.Contains("directory of identification keys", page);
            Assert.Matches(@"<title>\s*About Keys Central\s*</title>", page);
        }

        [Fact]
        public void ContentPageWithoutQueryStringRedirectsHome()
        {
            using (var client = Site.Client(followRedirects: false))
            {
                var response = client.GetAsync("/Content.aspx").Result;
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.EndsWith("/index.aspx", response.Headers.Location.ToString());
            }
        }
    }
}
