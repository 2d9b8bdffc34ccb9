/*
 * Typed, read-only access to two application-scoped settings that hold the addresses of the eUtils
 * SOAP endpoints; eUtilsService reads the first one when it is constructed. Each value comes from
 * configuration when present and otherwise from the DefaultSettingValue on its property.
 */
namespace OblaNo.Properties
{
    /// <summary>
    /// The addresses of the NCBI eUtils SOAP services; web.config's applicationSettings override them.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance so that concurrent requests read it under a lock.
        /// Default always returns this same instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValue("http://eutils.ncbi.nlm.nih.gov/soap/v2.0/soap_adapter_2_0.cgi")]
        public string OblaNo_eUtils_eUtilsService
        {
            // The indexer's key must equal the property name, because the settings base class
            // finds values by property name.
            get { return (string)this["OblaNo_eUtils_eUtilsService"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValue("http://eutils.ncbi.nlm.nih.gov/soap/v2.0/efetch_taxonomy.cgi")]
        public string OblaNo_eFetchTaxon_eFetchTaxonService
        {
            get { return (string)this["OblaNo_eFetchTaxon_eFetchTaxonService"]; }
        }
    }
}
