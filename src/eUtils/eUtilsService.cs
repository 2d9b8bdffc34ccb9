/*
 * SOAP client for the NCBI eUtils service. The proxy takes its endpoint from Settings when it is
 * constructed, and each run_ method sends one request object and returns one result. The
 * attributes map each request and result type to the XML element and namespace the service
 * expects, so renaming a property or a namespace changes the messages on the wire.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace OblaNo.eUtils {

	/// <summary>
	/// Client proxy for the NCBI eUtils SOAP service: eSearch (ids of the records that match a term) and
	/// eSpell (a spelling suggestion for a term).
	/// </summary>
	[WebServiceBinding(Name = "eUtilsServiceSoap", Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/")]
	public class eUtilsService : SoapHttpClientProtocol {

		public eUtilsService() {
			this.Url = global::OblaNo.Properties.Settings.Default.OblaNo_eUtils_eUtilsService;
		}

		[SoapDocumentMethod("esearch", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("eSearchResult", Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/esearch")]
		public eSearchResult run_eSearch([XmlElement(Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/esearch")] eSearchRequest eSearchRequest) {
			// The name given to Invoke must match this method's own name, because the SOAP mapping
			// is read from this method's attributes. The single bare argument becomes the body,
			// and the first returned object is the eSearchResult.
			object[] results = this.Invoke("run_eSearch", new object[] { eSearchRequest });
			return ((eSearchResult)(results[0]));
		}

		[SoapDocumentMethod("espell", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("eSpellResult", Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/espell")]
		public eSpellResult run_eSpell([XmlElement(Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/espell")] eSpellRequest eSpellRequest) {
			// Same pattern as run_eSearch: one bare eSpellRequest body and one eSpellResult back,
			// and any SOAP fault is raised as an exception.
			object[] results = this.Invoke("run_eSpell", new object[] { eSpellRequest });
			return ((eSpellResult)(results[0]));
		}
	}

	[XmlType(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/esearch")]
	public class eSearchRequest {
		public string db { get; set; }
		public string term { get; set; }
		/// <summary>
		/// RetMax is sent as text, so a caller formats the count itself, for example "20".
		/// </summary>
		public string RetMax { get; set; }
	}

	[XmlType(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/esearch")]
	public class eSearchResult {
		public string Count { get; set; }

		/// <summary>
		/// IdList is read from an IdList element holding one Id element per matching record.
		/// </summary>
		[XmlArrayItem("Id", IsNullable = false)]
		public string[] IdList { get; set; }
	}

	[XmlType(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/espell")]
	public class eSpellRequest {
		public string db { get; set; }
		public string term { get; set; }
	}

	[XmlType(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/espell")]
	public class eSpellResult {
		public string Query { get; set; }
		public string CorrectedQuery { get; set; }
	}
}
