/*
 * Script-callable web service used by client pages for autocomplete hints, a key-record hit
 * counter and a key count. GetHints routes on a "table,column" context key. The region set and the
 * taxon name service have their own lookups, and any other pair goes to a generic Entity SQL
 * prefix query that first checks both names against the model metadata. Taxon lookups call an
 * external HTTP service whose URL template comes from app settings and deserialize its XML reply,
 * and failures there become null results rather than exceptions. Each method opens its own entity
 * context and disposes it before returning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Data;
using System.Web.DynamicData;
using System.Web.Configuration;
using System.IO;
using System.Data.Entity;
using System.Web.Caching;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;

using OblaNo.Model;

using System.Web.Services;
using System.Web.Script.Services;
using System.Net;
using System.Xml.Serialization;
using System.ComponentModel;

namespace OblaNo
{
    [WebService(Namespace = "http://bridazo.org/webappservice")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [ScriptService]
    public class AjaxService : System.Web.Services.WebService
    {
        /// <summary>
        /// Wrapper so GetKeyCount serializes to an object with a single key_count property rather
        /// than a bare number.
        /// </summary>
        public class KeyCountResult
        {
            private long _keyCount;

            public long key_count
            {
                get { return _keyCount; }
                set { _keyCount = value; }
            }

            public KeyCountResult(long key_count)
            {
                this.key_count = key_count;
            }
        }

        [WebMethod]
        [ScriptMethod]
        public string[] GetHints(string prefixText, int count, string contextKey)
        {
            // contextKey must split into exactly two parts, or the result is null;
            // "RegionSet,Name" gives table "RegionSet" and column "Name".
            string[] strKeys = contextKey.Split(',');
            if (strKeys.Length != 2)
                return null;

            string tableName = strKeys[0];
            string columnName = strKeys[1];

            // The two special tables are matched ignoring case, and their lookups ignore the
            // column part.
            if (tableName.Equals("TaxonNameService", StringComparison.OrdinalIgnoreCase))
            {
                return LookupTaxaHint(prefixText, count);
            }
            if (tableName.Equals("RegionSet", StringComparison.OrdinalIgnoreCase))
            {
                return LookupRegionHint(prefixText, count);
            }

            return LookupHint(prefixText, count, tableName, columnName);
        }

        private static string[] LookupRegionHint(string prefixText, int maxRecords)
        { 
          using (OblaNoEntities entities = new OblaNoEntities())
            {
                // Names starting with the prefix are unioned with names containing it, each shown
                // as name plus region type in parentheses, so region Alpha of type County gives
                // "Alpha (County)"; at most maxRecords are returned.
                return
                    entities.RegionSet.Where(r => r.Name.StartsWith(prefixText))
                    .Union(entities.RegionSet.Where(r => r.Name.Contains(prefixText)))
                    .Select(r => r.Name + " (" + r.regiontype.Name + ")").Take(maxRecords).ToArray();
            }
        }

        private static string[] LookupTaxaHint(string prefixText, int maxRecords)
        {
            string[] returnValue;

            try
            {
                // A URL-encoded percent sign is appended to the prefix. If the service call fails,
                // DeserializeFromService returns null and reading .taxon throws, which the catch
                // turns into a null result.
                var xresults = from taxon in 
                    DeserializeFromService<Taxa>(prefixText + "%25", maxRecords).taxon 
                               select taxon.name;
                returnValue = xresults.ToArray();
            }
            catch
            {
                returnValue = null;
            }

            return returnValue;
        }

        public bool TaxaExists(string taxonomicGroupName)
        {
            Taxa taxa = DeserializeFromService<Taxa>(taxonomicGroupName, 1);

            // Asks for the exact name with a limit of one and treats a reply count text of "1" as
            // existence; a failed call yields null and so false.
            return (taxa != null) ? taxa.count.Equals("1") : false;
        }

        private static T DeserializeFromService<T>(string prefixText, int maxRecords)
        {
            T returnValue = default(T);

            try
            {
                // A limit of zero or less skips the request and returns default(T).
                if (maxRecords > 0)
                {
                    // The app setting is a format string: {0} receives the prefix text and {1} the
                    // record limit.
                    string url = WebConfigurationManager.AppSettings["TaxonNameServiceURI"];

                    HttpWebRequest request =
                        HttpWebRequest.Create(
                            String.Format(url, prefixText, maxRecords)) as HttpWebRequest;

                    request.Accept = "application/xml";

                    XmlSerializer deserializer = new XmlSerializer(typeof(T));
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    using (Stream stream = response.GetResponseStream())
                    {
                        returnValue = (T)deserializer.Deserialize(stream);
                    }
                }
            }
            catch (Exception) { }

            // Any failure while building the request, calling the service or deserializing leaves
            // default(T), which is null for reference types such as Taxa.
            return returnValue;
        }

        private static string[] LookupHint(string prefixText, int count,
            string tableName, string columnName)
        {
            using (OblaNoEntities entities = new OblaNoEntities())
            {
                // Only an entity set of the model and one of its properties may be named.
                EntityContainer container = entities.MetadataWorkspace.GetEntityContainer(entities.DefaultContainerName, DataSpace.CSpace);
                // The table must name an entity set and the column must be a String property of
                // that set's element type. Otherwise null is returned before any query text is
                // built, because both names are placed into the Entity SQL string.
                EntitySet set = container.BaseEntitySets.OfType<EntitySet>().FirstOrDefault(s => s.Name == tableName);
                if (set == null || !set.ElementType.Properties.Contains(columnName)
                    || set.ElementType.Properties[columnName].TypeUsage.EdmType.Name != "String")
                    return null;
                // Identifiers are bracketed and the count is clamped to zero or more. The prefix
                // goes in as a parameter with backslash doubled first, then % and _ escaped and a
                // trailing % added, so "a_b" becomes "a\_b%".
                return entities.CreateQuery<object>(
                        String.Format("SELECT VALUE it.[{0}] FROM [{1}] AS it WHERE it.[{0}] LIKE @prefix ORDER BY it.[{0}] LIMIT {2}", columnName, tableName, Math.Max(count, 0)),
                        new ObjectParameter("prefix", (prefixText ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%"))
                    .AsEnumerable().Select(v => Convert.ToString(v)).ToArray();
            }
        }

        [ScriptMethod]
        [WebMethod]
        public void UpdateHitCounter(string i)
        {
            using (OblaNoEntities entities = new OblaNoEntities())
            {
                int id;
                // Non-numeric ids and ids with no KeyStore row are ignored without error.
                if (Int32.TryParse(i, out id))
                {
                    KeyStore ks = entities.KeyStore.FirstOrDefault(k => k.id.Equals(id));
                    if (ks != null)
                    {
                        // The count is read, incremented and saved within the same context.
                        ks.HitCount += 1;
                        entities.SaveChanges();
                    }
                }
            }

        }

        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod]
        public void GetKeyCount()
        {
            using (OblaNoEntities entities = new OblaNoEntities())
            {
                // The JSON is written directly to the response after clearing any buffered output,
                // which is why the method returns void.
                Context.Response.Clear();
                Context.Response.ContentType = "application/json";
                Context.Response.Write(
                    new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(
                        new KeyCountResult(entities.KeyStore.LongCount())));
            }
        }
    }
}
