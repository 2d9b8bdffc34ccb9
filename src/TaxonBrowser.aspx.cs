/*
 * Browses a remote taxonomy service. The query string names a request type (t) and an identifier
 * (u), the page fetches XML for them and parses it into small link and detail objects bound to
 * three ListViews. Every link it builds points back to this page with new t and u values, so
 * moving from hierarchy to node to taxon is a loop through Page_Load. Service failures don't
 * throw: GetTaxonServiceResponse reports them in ErrorMessagesLTL and returns a minimal XML
 * document that parses to empty lists. A node page makes one extra request per child to learn its
 * name, plus one for the node's taxon details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Net;
using System.IO;
using System.Xml.Linq;

namespace OblaNo
{
    public class TaxonBrowser : System.Web.UI.Page
    {
        protected Literal ErrorMessagesLTL;
        protected ListView HierarchyListView1;
        protected ListView TaxonListView1;
        protected ListView NodeListView1;

        /// <summary>
        /// Text and URL pair bound by the ListViews; URL is "" when the service gave no reference.
        /// </summary>
        private class URLLink
        {
            public string Text { get; set; }
            public string URL { get; set; }

            public URLLink() { }

            public URLLink(string Text, string URL)
            {
                this.Text = Text;
                this.URL = URL;
            }
        }

        /// <summary>
        /// One entry per hierarchy in the service response, linking to its root node.
        /// </summary>
        private class Hierarchy
        {
            public URLLink rootNode { get; set; }

            public Hierarchy() { }

            public Hierarchy(URLLink rootNode)
            {
                this.rootNode = rootNode;
            }
        }

        #region Taxon services

        // Returned in place of a service response when the request fails
        private const string FAKED_SERVICE_RESPONSE = "<?xml version='1.0' encoding='UTF-8' standalone='yes'?><dummy/>";

        // Content types
        private const string APPLICATION_JSON = "application/json";
        private const string APPLICATION_XML = "application/xml";
        private const string TEXT_XML = "text/xml";

        /// <summary>
        /// Query-string names read by Page_Load; ToURL writes the same names ("?t=...&amp;u=...")
        /// into the links it builds.
        /// </summary>
        private const string TOKEN_REQUEST_TYPE = "t";
        private const string TOKEN_REQUEST_UUID = "u";
        /// <summary>
        /// The three accepted request types, compared after the t value is lower-cased.
        /// </summary>
        private const string REQUEST_HIERARCHY = "hierarchy";
        private const string REQUEST_NODE = "taxon_node";
        private const string REQUEST_TAXON = "taxon";

        /// <summary>
        /// Appended to every identifier before it is placed in the service URI.
        /// </summary>
        private const string DELIMITER = "/";

        // Default request when no parameters are passed
        private const string DEFAULT_REQUEST_TYPE = "hierarchy";
        /// <summary>
        /// Used only when both t and u are absent.
        /// </summary>
        private const string DEFAULT_REQUEST_UUID = "urn:identifylife.org:hierarchy:col2009ac";

        // Response attribute and element names
        private const string ATTRIBUTE_REF = "ref";
        /// <summary>
        /// These are plain local names, so LINQ to XML matches them only on elements and attributes
        /// that have no namespace.
        /// </summary>
        private const string ATTRIBUTE_NAME = "name";
        private const string ELEMENT_HIERARCHY = "hierarchy";
        private const string ELEMENT_DESCRIPTION = "description";
        private const string ELEMENT_ROOTNODE = "rootNode";
        private const string ELEMENT_TAXONNODE = "taxonNode";
        private const string ELEMENT_PARENT = "parent";
        private const string ELEMENT_TAXON = "taxon";
        private const string ELEMENT_CHILDREN = "children";
        private const string ELEMENT_CHILD = "child";
        private const string ELEMENT_RANK = "rank";
        private const string ELEMENT_LSID = "lsid";

        /// <summary>
        /// Parsed view of one taxonNode element: a link to its taxon, a parent link and links to
        /// each child.
        /// </summary>
        private class TaxonNode
        {
            /// <summary>
            /// The ref of the node's taxon element, or "" when it is absent; Page_Load uses it to
            /// fetch the taxon's details.
            /// </summary>
            public string TaxonUUID { get; set; }

            public URLLink Node { get; set; }

            public URLLink ParentNode { get; set; }

            public List<URLLink> NodeChildren { get; set; }

            public TaxonNode() { }
        }

        /// <summary>
        /// One row of taxon details; rank and LSID are "" when the response lacks them.
        /// </summary>
        public class Taxon
        {
            public string UUID { get; set; }
            public string TaxonName { get; set; }
            public string TaxonRank { get; set; }
            public string TaxonLSID { get; set; }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Process page requests
            string requestType = Request.QueryString[TOKEN_REQUEST_TYPE];
            string requestUUID = Request.QueryString[TOKEN_REQUEST_UUID];
            // Defaults apply only when both values are missing; if just one is missing, nothing is
            // processed and no message is shown.
            if (null == requestType && null == requestUUID)
            {
                requestType = DEFAULT_REQUEST_TYPE;
                requestUUID = DEFAULT_REQUEST_UUID;
            }
            // Lower-casing lets t=Hierarchy match; the UUID is kept exactly as given.
            if (null != requestType)
                requestType = requestType.ToLower();

            // Check for a bad request
            if ((null != requestType) && (REQUEST_HIERARCHY != requestType) &&
                (REQUEST_NODE != requestType) && (REQUEST_TAXON != requestType))
            {
                // Encoded because the request type is echoed from the query string into the
                // Literal.
                ErrorMessagesLTL.Text = HttpUtility.HtmlEncode("ERROR: Unknown request type '" + requestType + "'");
                // Clearing the type stops all processing below, while the message still shows.
                requestType = null;
            }

            // Process the response for valid requests
            if (null != requestType && null != requestUUID)
            {
                // A failed request still parses, as the fallback document, and leads to empty
                // bindings.
                XDocument serviceResponse = XDocument.Parse(GetTaxonServiceResponse(requestType, requestUUID));

                if (requestType.Equals(REQUEST_HIERARCHY))
                {
                    List<Hierarchy> hierarchyInfoList = GetHierarchyList(serviceResponse);

                    // Bind the hierarchy navigation data to the corresponding List View control
                    HierarchyListView1.DataSource = hierarchyInfoList;
                    HierarchyListView1.DataBind();

                    // Go straight to the root node when there is only one hierarchy
                    if (hierarchyInfoList.Count() == 1)
                        Response.Redirect(hierarchyInfoList.FirstOrDefault().rootNode.URL);

                    NodeListView1.DataBind();
                    TaxonListView1.DataBind();
                }

                if (requestType.Equals(REQUEST_NODE))
                {
                    List<TaxonNode> taxonNodeInfoList = GetTaxonNodeList(serviceResponse);

                    // Bind the hierarchy navigation to the corresponding List View control
                    NodeListView1.DataSource = taxonNodeInfoList;
                    NodeListView1.DataBind();

                    // Retrieve the taxon details of the node
                    TaxonNode taxonNode = taxonNodeInfoList.FirstOrDefault();
                    if (null != taxonNode)
                    {
                        // A node without a taxon reference sends "" here, which
                        // GetTaxonServiceResponse turns into "/".
                        XDocument taxonResponse = XDocument.Parse(GetTaxonServiceResponse(REQUEST_TAXON, taxonNode.TaxonUUID));

                        // Bind the taxon nodes to the corresponding List View control
                        TaxonListView1.DataSource = GetTaxonList(taxonResponse);
                        TaxonListView1.DataBind();
                    }
                }

                if (requestType.Equals(REQUEST_TAXON))
                {
                    // Bind the taxon details to the corresponding List View control
                    TaxonListView1.DataSource = GetTaxonList(serviceResponse);
                    TaxonListView1.DataBind();
                }
            }
        }

        #region XML parsing helper functions

        /// <summary>
        /// Missing optional elements become "", so binding never sees null.
        /// </summary>
        private string BlankIfNull(XElement element)
        {
            if (element != null)
                return element.Value;
            else
                return "";
        }

        /// <summary>
        /// For example, type "taxon" and ref "X" give "&lt;this page&gt;?t=taxon&amp;u=X"; a
        /// missing element or ref attribute gives "". ResolveClientUrl makes the path usable from
        /// the current request.
        /// </summary>
        private string ToURL(string URIType, XElement URIElement)
        {
            string result = "";

            if (URIElement != null && URIElement.Attribute(ATTRIBUTE_REF) != null)
            {
                result = ResolveClientUrl(Request.AppRelativeCurrentExecutionFilePath) + "?t=" + URIType + "&u=" + URIElement.Attribute(ATTRIBUTE_REF).Value;
            }
            return result;
        }

        #endregion

        #region Service functions

        // Replaces the configured request type and identifier tokens with the corresponding
        //  values. It then issues the query and returns the response.
        private string GetTaxonServiceResponse(string requestType, string requestUUID)
        {
            string responseTextContent = "";

            // For example, "abc" becomes "abc/"; a value that already ends in "/" is left as it
            // is.
            if (!requestUUID.EndsWith(DELIMITER))
                requestUUID += DELIMITER;

            // Format the request
            string requestTypeToken = WebConfigurationManager.AppSettings[@"requestTypeToken"];
            string requestUUIDToken = WebConfigurationManager.AppSettings[@"requestUUIDToken"];
            // The configured TaxonServiceURI is a template; the two configured token strings in it
            // are replaced by the type and the slash-terminated identifier.
            string serviceUri = WebConfigurationManager.AppSettings[@"TaxonServiceURI"].Replace(requestTypeToken, requestType).Replace(requestUUIDToken, requestUUID);

            var request = (HttpWebRequest)WebRequest.Create(serviceUri);
            // Asks for XML, since every caller parses the result with XDocument.Parse.
            request.Accept = APPLICATION_XML;

            // Process the service request 
            StreamReader responseTextStream = null;
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                var responseStream = response.GetResponseStream();
                responseTextStream = new StreamReader(responseStream);
                responseTextContent = responseTextStream.ReadToEnd();
            }
            catch (Exception ex)
            {
                // The inner message is joined directly after the outer one; each failure
                // overwrites the previous message, so only the last failed call on a page is
                // shown.
                ErrorMessagesLTL.Text = HttpUtility.HtmlEncode(ex.Message + (ex.InnerException != null ? ex.InnerException.Message : "") +
                                        " Requesting:'" + requestType + "' UUID:'" + requestUUID + "'");
                // The fallback has a single empty root that matches none of the element names, so
                // every parser returns an empty list.
                responseTextContent = FAKED_SERVICE_RESPONSE;
            }
            finally
            {
                // Closing the reader also closes the response stream; both are closed even when
                // reading fails.
                if (responseTextStream != null)
                    responseTextStream.Close();
                if (response != null)
                    response.Close();
            }

            return responseTextContent;
        }

        #endregion

        #region Child node processing

        /// <summary>
        /// Returns an empty list when childrenElement is null; each child with a ref costs one node
        /// request to the service, made one after another.
        /// </summary>
        private List<URLLink> GetChildNodeLinks(XElement childrenElement)
        {
            List<URLLink> childNodeURLs = new List<URLLink>();

            // Process the response children elements. Children will not be in all responses.
            if (childrenElement != null)
            {
                foreach (XElement childElement in childrenElement.Elements(ELEMENT_CHILD))
                {
                    // Process each child element.
                    if (childElement.Attribute(ATTRIBUTE_REF) != null)
                    {
                        // The service delivers a reference not the full child elment
                        string child = "Child not found!";
                        // Only the child's name is taken from this response; its link is built
                        // from the ref alone.
                        XDocument childDoc = XDocument.Parse(GetTaxonServiceResponse(REQUEST_NODE, childElement.Attribute(ATTRIBUTE_REF).Value));

                        // Parse the resulting child element and see if we can get its name
                        if ((childDoc.Element(ELEMENT_TAXONNODE) != null) &&
                            (childDoc.Element(ELEMENT_TAXONNODE).Element(ELEMENT_TAXON) != null) &&
                            (childDoc.Element(ELEMENT_TAXONNODE).Element(ELEMENT_TAXON).Attribute(ATTRIBUTE_NAME) != null))
                        {
                            // Assign the name of the child node
                            child = childDoc.Element(ELEMENT_TAXONNODE).Element(ELEMENT_TAXON).Attribute(ATTRIBUTE_NAME).Value;
                        }

                        // Add a url link to for the child node
                        childNodeURLs.Add(new URLLink(child, ToURL(REQUEST_NODE, childElement)));
                    }
                }
            }

            return childNodeURLs;
        }

        #endregion

        #region Result processing

        // Create a hierarchy organizational structure from the service response
        private List<Hierarchy> GetHierarchyList(XDocument XMLFeed)
        {
            // Each hierarchy element becomes one entry, with its text from the description and its
            // link from the rootNode's ref as a node request.
            return XMLFeed.Descendants(ELEMENT_HIERARCHY)
                .Select(hierarchy => new Hierarchy
                {
                    rootNode = new URLLink
                    (
                        hierarchy.Element(ELEMENT_DESCRIPTION).Value,
                        ToURL(REQUEST_NODE, hierarchy.Element(ELEMENT_ROOTNODE))
                    )
                }).ToList();
        }

        // Create the node sections from the service response
        private List<TaxonNode> GetTaxonNodeList(XDocument XMLFeed)
        {
            // Every taxonNode descendant becomes a TaxonNode; the taxon link opens a taxon
            // request, while the parent and child links open node requests. The parent link's text
            // is the literal "parent".
            return XMLFeed.Descendants(ELEMENT_TAXONNODE)
                .Select(taxonNode => new TaxonNode
                {
                    TaxonUUID = (null != taxonNode.Element(ELEMENT_TAXON)) && (null != taxonNode.Element(ELEMENT_TAXON).Attribute(ATTRIBUTE_REF)) ? taxonNode.Element(ELEMENT_TAXON).Attribute(ATTRIBUTE_REF).Value : "",
                    Node = new URLLink
                    (
                        taxonNode.Element(ELEMENT_TAXON).Attribute(ATTRIBUTE_NAME).Value,
                        ToURL(REQUEST_TAXON, taxonNode.Element(ELEMENT_TAXON))
                    ),
                    ParentNode = new URLLink
                    (
                        ELEMENT_PARENT,
                        ToURL(REQUEST_NODE, taxonNode.Element(ELEMENT_PARENT))
                    ),
                    NodeChildren = GetChildNodeLinks(taxonNode.Element(ELEMENT_CHILDREN))
                }).ToList();
        }

        // Create the taxon sections from the service response
        private List<Taxon> GetTaxonList(XDocument XMLFeed)
        {
            // Every taxon descendant becomes one Taxon row, with rank and lsid read as child
            // elements through BlankIfNull.
            return XMLFeed.Descendants(ELEMENT_TAXON)
                .Select(taxon => new Taxon
                {
                    TaxonName = taxon.Element(ATTRIBUTE_NAME).Value,
                    TaxonRank = BlankIfNull(taxon.Element(ELEMENT_RANK)),
                    TaxonLSID = BlankIfNull(taxon.Element(ELEMENT_LSID))
                }).ToList();
        }

        #endregion
    }
}
