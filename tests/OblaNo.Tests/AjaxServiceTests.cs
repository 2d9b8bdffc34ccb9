/*
 * Calls the site's AjaxService.asmx methods over HTTP with JSON bodies and checks the raw JSON
 * that comes back. The calls cover the key count, autocomplete hints for regions, taxa and model
 * lookup columns, and the hit counter.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace OblaNo.Tests
{
    public class AjaxServiceTests
    {
        /// <summary>
        /// Blocks on Result for both the post and the body read, and returns the response text as
        /// it is, without parsing.
        /// </summary>
        private static string Call(string method, string json)
        {
            using (var client = Site.Client())
                return client.PostAsync("/AjaxService.asmx/" + method, new StringContent(json, Encoding.UTF8, "application/json"))
                    .Result.Content.ReadAsStringAsync().Result;
        }

        private static string Hints(string prefix, string contextKey)
        {
            // The JSON is built by plain concatenation with no escaping, so prefix and contextKey
            // must not contain quotes or backslashes.
            return Call("GetHints", "{\"prefixText\":\"" + prefix + "\",\"count\":10,\"contextKey\":\"" + contextKey + "\"}");
        }

        [Fact]
        public void GetKeyCountAnswersTheCountAsJson()
        {
            // This answer comes from a GET and has no "d" wrapper, unlike the posted calls. The
            // expected count is read live from keystore, so the test holds whatever the table
            // contains.
            using (var client = Site.Client())
                Assert.Equal("{\"key_count\":" + Site.Scalar("SELECT COUNT(*) FROM keystore") + "}",
                    client.GetStringAsync("/AjaxService.asmx/GetKeyCount").Result);
        }

        [Fact]
        public void RegionAndTaxonSuggestions()
        {
            Assert.Equal("{\"d\":[\"Madagascar (Country)\"]}", Hints("Mad", "RegionSet,Name"));
            Assert.Equal("{\"d\":[\"Diplopoda\",\"Diplura\",\"Diptera\"]}", Hints("Dip", "TaxonNameService,Name"));
        }

        [Fact]
        public void LookupHintAnswersForAModelColumnAndRefusesOthers()
        {
            Assert.Equal("{\"d\":[\"English\"]}", Hints("E", "Languages,Description"));
            // A prefix of "%" must match nothing rather than acting as a wildcard.
            Assert.Equal("{\"d\":[]}", Hints("%", "Languages,Description"));
            Assert.Equal("{\"d\":null}", Hints("E", "my_secrets,Description"));
            Assert.Equal("{\"d\":null}", Hints("E", "Languages,Nothing"));
        }

        [Fact]
        public void UpdateHitCounterRaisesTheKeysHitCountByOne()
        {
            // Needs a keystore row with id 2. It compares the count before and after the call
            // rather than against a fixed number.
            long before = Convert.ToInt64(Site.Scalar("SELECT HitCount FROM keystore WHERE id = 2"));
            Call("UpdateHitCounter", "{\"i\":\"2\"}");
            Assert.Equal(before + 1, Convert.ToInt64(Site.Scalar("SELECT HitCount FROM keystore WHERE id = 2")));
        }
    }
}
