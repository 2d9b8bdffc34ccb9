/*
 * Exercises the key list page through one Browser session per test. Each search loads the list
 * page fresh, then posts filter inputs under a named postback link and checks which of three
 * seeded key titles appear. The titles are constants so presence, absence and position on the page
 * can all be asserted. The tests cover text search, the type filter and clearing it, popularity
 * order, taxon spelling suggestions, and the hit counter on the details page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace OblaNo.Tests
{
    public class KeysCentralBrowseTests
    {
        /// <summary>
        /// Titles of three keys the site's data must hold; the popularity test expects their hit
        /// counts to rank Beetles, then Millipedes, then Ants.
        /// </summary>
        private const string Millipedes = "Common Millipedes of Madagascar", Beetles = "Beetles of Oregon", Ants = "Australian Ants";

        /// <summary>
        /// Loads the list page first so the following post starts from that page, then posts the
        /// inputs with ApplySearchLink1 as the link that was used.
        /// </summary>
        private static string Search(Browser browser, Dictionary<string, string> inputs)
        {
            browser.Get("/KeyStore/List.aspx");
            return browser.Post(inputs, "ApplySearchLink1");
        }

        [Fact]
        public void APhraseFindsTheKeysWhoseTextHoldsItAndIgnoreWordsFindNone()
        {
            using (var browser = new Browser())
            {
                string page = Search(browser, new Dictionary<string, string> { { "TextSearchFilter1", "millipede" } });
                Assert.Contains(Millipedes, page);
                Assert.DoesNotContain(Beetles, page);
                Assert.DoesNotContain(Ants, page);

                // A phrase made only of ignore words must match nothing and show the empty-result
                // message.
                page = Search(browser, new Dictionary<string, string> { { "TextSearchFilter1", "the and" } });
                Assert.DoesNotContain(Millipedes, page);
                Assert.Contains("No keys match.", page);
            }
        }

        [Fact]
        public void AKeyTypeFilterNarrowsAndClearWidensAgain()
        {
            using (var browser = new Browser())
            {
                // Drop-down value 2 is expected to keep the Beetles key and drop the Millipedes
                // key.
                string page = Search(browser, new Dictionary<string, string> { { "$__resourcetype$DropDownList1", "2" } });
                Assert.Contains(Beetles, page);
                Assert.DoesNotContain(Millipedes, page);
                // Posting no inputs under ClearSearchLink1 must drop the type filter, so both keys
                // show again.
                page = browser.Post(new Dictionary<string, string>(), "ClearSearchLink1");
                Assert.Contains(Beetles, page);
                Assert.Contains(Millipedes, page);
            }
        }

        [Fact]
        public void PopularOrdersByHitCount()
        {
            using (var browser = new Browser())
            {
                browser.Get("/KeyStore/List.aspx");
                string page = browser.Post(new Dictionary<string, string>(), "PopularLink1");
                // Position on the page stands for sort order: Beetles must come before Millipedes,
                // and Millipedes before Ants.
                Assert.True(page.IndexOf(Beetles) < page.IndexOf(Millipedes) && page.IndexOf(Millipedes) < page.IndexOf(Ants));
            }
        }

        [Fact]
        public void AMisspeltTaxonShowsTheSpellingSuggestionAndSimilarTaxa()
        {
            using (var browser = new Browser())
            {
                // "Diplopda" lacks one letter of Diplopoda, so the page must suggest the right
                // name and list similar taxa; the exact spelling must show no suggestion.
                string page = Search(browser, new Dictionary<string, string> { { "TaxonomicScopeFilter1", "Diplopda" } });
                Assert.Contains("<p>Did you mean Diplopoda?</p>", page);
                Assert.Contains("<li>Diplura</li>", page);
                Assert.Contains("<li>Diplopoda</li>", page);
                Assert.DoesNotContain("Did you mean", Search(browser, new Dictionary<string, string> { { "TaxonomicScopeFilter1", "Diplopoda" } }));
            }
        }

        [Fact]
        public void ViewingAKeyRaisesItsHitCountAndShowsItsDetails()
        {
            // The counter is read from the database before and after a single details request, so
            // one view must add exactly one, e.g. 7 becomes 8.
            long before = Convert.ToInt64(Site.Scalar("SELECT HitCount FROM keystore WHERE id = 1"));
            string page = Site.Get("/KeyStore/Details.aspx?id=1");
            Assert.Equal(before + 1, Convert.ToInt64(Site.Scalar("SELECT HitCount FROM keystore WHERE id = 1")));
            Assert.Matches("<title>\\s*" + Millipedes + " - BridaZo.org\\s*</title>", page);
            Assert.Contains("http://millipedes.example.org/key.html", page);
            Assert.Contains("href=\"/Secure/SendEmail/KeyOwner.aspx?id=1\"", page);
            // The contact link is not on every key: the details page for key 2 must not offer it.
            Assert.DoesNotContain("KeyOwner.aspx?id=2", Site.Get("/KeyStore/Details.aspx?id=2"));
        }
    }
}
