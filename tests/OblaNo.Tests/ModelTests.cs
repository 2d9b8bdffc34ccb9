/*
 * Runs the model's GenerateAPIKeys through Entity Framework against the site's database and checks
 * which profiles end up with keys. The connection string comes from the site's Web.config entry
 * named OblaNoEntities, found by walking up from the test assembly's folder. Three marked profiles
 * cover the cases: allowed and requested without a key, requested but not allowed, and allowed
 * with a key already set.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using OblaNo.Model;
using Xunit;

namespace OblaNo.Tests
{
    public class ModelTests
    {
        [Fact]
        public void GenerateAPIKeysGivesKeysOnlyToAllowedRequestsAndKeepsExistingKeys()
        {
            string webConfig = Path.Combine(Path.GetDirectoryName(typeof(ModelTests).Assembly.Location), "../../../../../src/Web.config");
            string connectionString = XDocument.Load(webConfig).Descendants("add")
                .First(a => (string)a.Attribute("name") == "OblaNoEntities").Attribute("connectionString").Value;
            // Removes rows left by an earlier run so the result below lists only these three
            // profiles.
            Site.Scalar("DELETE FROM userprofiles WHERE UserName LIKE 'apikey-%'");
            Site.Scalar("INSERT INTO userprofiles (UserName, Firstname, Lastname, AddressPublic, DescriptionPublic, EmailPublic, ExperiencePublic, FaxPublic, ImagePublic, PhonePublic, AllowApiKey, ApiKeyRequested, ApiKey) VALUES "
                + "('apikey-allowed','A','A',0,0,0,0,0,0,0,1,1,NULL),('apikey-refused','R','R',0,0,0,0,0,0,0,0,1,NULL),('apikey-kept','K','K',0,0,0,0,0,0,0,1,1,'kept')");

            // Registers the MySQL provider configuration before the context is built.
            System.Data.Entity.DbConfiguration.SetConfiguration(new MySql.Data.Entity.MySqlEFConfiguration());
            using (var entities = new OblaNoEntities(connectionString))
                entities.GenerateAPIKeys();

            // Each profile is reported as name:value: the key's length for a new key, its text
            // when it is still "kept", and "none" when no key was set. So a new 36-character key,
            // the kept key unchanged, and nothing for the refused request.
            Assert.Equal("apikey-allowed:36,apikey-kept:kept,apikey-refused:none", Site.Scalar("SELECT GROUP_CONCAT(UserName, ':', "
                + "IF(ApiKey = 'kept', ApiKey, IFNULL(CHAR_LENGTH(ApiKey), 'none')) ORDER BY UserName) FROM userprofiles WHERE UserName LIKE 'apikey-%'"));
        }
    }
}
