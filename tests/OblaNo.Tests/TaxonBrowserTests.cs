/*
 * Checks the taxon browser page by fetching it and looking for rendered links, ranks and LSIDs.
 * Requests name a type in t and a node URN in u. A bare request shows the default root node, a
 * node request shows its children and a parent link, and a node's taxon link shows that taxon's
 * details. Unknown types and failing service calls must come back as messages in the page, not as
 * request failures.
 */
using Xunit;

namespace OblaNo.Tests
{
    public class TaxonBrowserTests
    {
        [Fact]
        public void BarePageLandsOnTheDefaultHierarchysRootNodeWithChildrenAndTaxonDetails()
        {
            // The root node has no parent, so the page must carry no parent link.
            string page = Site.Get("/TaxonBrowser.aspx");
            Assert.Contains(">Animalia</a>", page);
            Assert.Contains("u=urn:identifylife.org:node:2\">Arthropoda</a>", page);
            Assert.Contains("u=urn:identifylife.org:node:5\">Chordata</a>", page);
            Assert.Contains("<td class=\"rank\">kingdom</td>", page);
            Assert.Contains("<td class=\"lsid\">urn:lsid:catalogueoflife.org:taxon:1</td>", page);
            Assert.DoesNotContain("class=\"parent\"", page);
        }

        [Fact]
        public void FollowingAChildShowsThatNodeWithItsParentLink()
        {
            string page = Site.Get("/TaxonBrowser.aspx?t=taxon_node&u=urn:identifylife.org:node:4");
            Assert.Contains(">Insecta</a>", page);
            Assert.Contains("u=urn:identifylife.org:node:2\">Up to parent</a>", page);
            Assert.Contains("u=urn:identifylife.org:node:6\">Coleoptera</a>", page);
            Assert.Contains("<td class=\"rank\">class</td>", page);
        }

        [Fact]
        public void TaxonLinkOfANodeShowsThatTaxonsDetails()
        {
            string node = Site.Get("/TaxonBrowser.aspx?t=taxon_node&u=urn:identifylife.org:node:2");
            // Takes the first taxon link's href and HTML-decodes it, since an encoded &amp; would
            // otherwise be sent as it stands; the leading slash is trimmed and added back, so
            // relative and rooted hrefs both work.
            string link = System.Text.RegularExpressions.Regex.Match(node, "class=\"taxon\" href=\"([^\"]*)\"").Groups[1].Value;
            string page = Site.Get("/" + System.Net.WebUtility.HtmlDecode(link).TrimStart('/'));
            Assert.Contains("<td class=\"name\">Arthropoda</td>", page);
            Assert.Contains("<td class=\"rank\">phylum</td>", page);
            Assert.Contains("<td class=\"lsid\">urn:lsid:catalogueoflife.org:taxon:2</td>", page);
        }

        [Fact]
        public void UnknownRequestTypeIsReported()
        {
            Assert.Contains("ERROR: Unknown request type &#39;bogus&#39;", Site.Get("/TaxonBrowser.aspx?t=bogus"));
        }

        [Fact]
        public void FailingServiceRequestShowsTheErrorInsteadOfFailing()
        {
            // This node must make the service call fail, and the page must show the status text
            // and the request type instead of an error page.
            string page = Site.Get("/TaxonBrowser.aspx?t=taxon_node&u=urn:identifylife.org:node:404");
            Assert.Contains("(404) Not Found", page);
            Assert.Contains("Requesting:&#39;taxon_node&#39;", page);
        }
    }
}
