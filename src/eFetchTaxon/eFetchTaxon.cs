using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;


namespace OblaNo.eFetchTaxon {

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/efetch_taxonomy")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class eFetchRequest {

		private string idField;

		private string webEnvField;

		private string query_keyField;

		private string toolField;

		private string emailField;

		private string reportField;

		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}

		public string WebEnv {
			get {
				return this.webEnvField;
			}
			set {
				this.webEnvField = value;
			}
		}

		public string query_key {
			get {
				return this.query_keyField;
			}
			set {
				this.query_keyField = value;
			}
		}

		public string tool {
			get {
				return this.toolField;
			}
			set {
				this.toolField = value;
			}
		}

		public string email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}

		public string report {
			get {
				return this.reportField;
			}
			set {
				this.reportField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name = "eUtilsServiceSoap", Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/")]
	public class eFetchTaxonService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		private System.Threading.SendOrPostCallback run_eFetchOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		public eFetchTaxonService() {
			this.Url = global::OblaNo.Properties.Settings.Default.OblaNo_eFetchTaxon_eFetchTaxonService;
			if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else {
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public new string Url {
			get {
				return base.Url;
			}
			set {
				if ((((this.IsLocalFileSystemWebService(base.Url) == true)
							&& (this.useDefaultCredentialsSetExplicitly == false))
							&& (this.IsLocalFileSystemWebService(value) == false))) {
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials {
			get {
				return base.UseDefaultCredentials;
			}
			set {
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public event run_eFetchCompletedEventHandler run_eFetchCompleted;

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("efetch", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("eFetchResult", Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/efetch_taxonomy")]
		public eFetchResult run_eFetch([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/efetch_taxonomy")] eFetchRequest eFetchRequest) {
			object[] results = this.Invoke("run_eFetch", new object[] {
						eFetchRequest});
			return ((eFetchResult)(results[0]));
		}

		public void run_eFetchAsync(eFetchRequest eFetchRequest) {
			this.run_eFetchAsync(eFetchRequest, null);
		}

		public void run_eFetchAsync(eFetchRequest eFetchRequest, object userState) {
			if ((this.run_eFetchOperationCompleted == null)) {
				this.run_eFetchOperationCompleted = new System.Threading.SendOrPostCallback(this.Onrun_eFetchOperationCompleted);
			}
			this.InvokeAsync("run_eFetch", new object[] {
						eFetchRequest}, this.run_eFetchOperationCompleted, userState);
		}

		private void Onrun_eFetchOperationCompleted(object arg) {
			if ((this.run_eFetchCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.run_eFetchCompleted(this, new run_eFetchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}

		private bool IsLocalFileSystemWebService(string url) {
			if (((url == null)
						|| (url == string.Empty))) {
				return false;
			}
			System.Uri wsUri = new System.Uri(url);
			if (((wsUri.Port >= 1024)
						&& (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
				return true;
			}
			return false;
		}
	}
}

namespace OblaNo.eFetchTaxon {

	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/efetch_taxonomy")]
	public class eFetchResult {

		[System.Xml.Serialization.XmlArrayItemAttribute("Taxon", IsNullable = false)]
		public TaxonType[] TaxaSet { get; set; }
	}

	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ncbi.nlm.nih.gov/soap/eutils/efetch_taxonomy")]
	public class TaxonType {

		public string TaxId { get; set; }

		public string ScientificName { get; set; }

		public string Rank { get; set; }
	}

	public delegate void run_eFetchCompletedEventHandler(object sender, run_eFetchCompletedEventArgs e);

	public class run_eFetchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

		private object[] results;

		internal run_eFetchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
				base(exception, cancelled, userState) {
			this.results = results;
		}

		public eFetchResult Result {
			get {
				this.RaiseExceptionIfNecessary();
				return ((eFetchResult)(this.results[0]));
			}
		}
	}
}
