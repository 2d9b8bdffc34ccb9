/*
 * Code-behind for a Dynamic Data list page that shows stored keys in a grid, with filtering,
 * sorting, inserting and login. Page_Init resolves the route's meta table and binds it to
 * GridView1 and GridDataSource. Every later handler reads that shared table field. Filter and sort
 * handlers only adjust the data source or redirect. Insert_Click either redirects to the insert
 * page or saves a bookmark record directly for the signed-in user. GetSynonyms builds taxonomy
 * suggestions from remote search services, and the static FilterPhrase narrows a KeyStore query by
 * free text.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Routing;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Configuration;
using System.Web.DynamicData;
using System.Web.Services;
using System.Web;
using System.Web.Security;
using System.Reflection;

using OblaNo.Model;
using OblaNo.eUtils;
using OblaNo.eFetchTaxon;

namespace OblaNo.KeysCentral {
    public class List : System.Web.UI.Page {

        private const string TK_SOLRIZO_APIKEY = "api_key";
        private const string TK_DRUPAL_HASHED_SID = "hashed_sid";
        private const string TK_SOLRIZO_TOKEN = "t";


        /// <summary>
        /// Null until Page_Init assigns it from the request route; Page_Load and every event
        /// handler dereference it, so none of them can run before initialisation.
        /// </summary>
        protected MetaTable table;

        protected ScriptManagerProxy ScriptManagerProxy1;
        protected DynamicDataManager DynamicDataManager1;
        protected UpdatePanel UpdatePanel1;
        protected LinkButton RecentLink1;
        protected LinkButton PopularLink1;
        protected LinkButton FeaturedLink1;
        protected LinkButton SearchLink1;
        protected LinkButton InsertSettingsLink1;
        protected UpdatePanel InsertSettingsUpdatePanel;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelEx2;
        protected Panel InsertSettingsPanel1;
        protected LoginView LoginView1;
        protected LinkButton CancelInsertLink1;
        protected LinkButton InsertLink1;
        protected UpdatePanel SearchUpdatePanel;
        protected AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelEx1;
        protected Panel SearchPanel1;
        protected TextBox TextSearchFilter1;
        protected TextBox TaxonomicScopeFilter1;
        protected AjaxControlToolkit.TextBoxWatermarkExtender Watermark1;
        protected AjaxControlToolkit.AutoCompleteExtender SuggestExtender1;
        protected TextBox GeographicScopeFilter1;
        protected AjaxControlToolkit.TextBoxWatermarkExtender Watermark2;
        protected AjaxControlToolkit.AutoCompleteExtender SuggestExtender2;
        protected DynamicFilter KeyTypeFilter1;
        protected DynamicFilter VocabularyFilter1;
        protected DynamicFilter LanguageFilter1;
        protected DynamicFilter TechnicalSkillsFilter1;
        protected DynamicFilter AccessibilityFilter1;
        protected DynamicFilter ImageryFilter1;
        protected LinkButton ApplySearchLink1;
        protected LinkButton CloseSearchPanelHyperLink1;
        protected LinkButton ClearSearchLink1;
        protected LinkButton CancelSearchLink1;
        protected UpdatePanel UpdatePanel2;
        protected GridView GridView1;
        protected EntityDataSource GridDataSource;
        protected QueryExtender GridQueryExtender;


        protected void Page_Init(object sender, EventArgs e)
        {
            // Resolving the table during init lets the grid get its metadata and the data source
            // get its entity type filter before view state and events are processed.
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            GridView1.SetMetaTable(table, table.GetColumnValuesFromRoute(Context));
            GridDataSource.EntityTypeFilter = table.EntityType.Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;
            // Include takes the table's foreign-key navigation names so related entities are
            // loaded with each row rather than fetched separately.
            GridDataSource.Include = table.ForeignKeyColumnsNames;

            // Disable various options if the table is readonly
            if (table.IsReadOnly)
            {
                GridView1.Columns[0].Visible = false;
                GridView1.EnablePersistedSelection = false;
            }

            // Only signed-in users see the insert link; Insert_Click also depends on the current
            // user name to find a profile.
            InsertLink1.Visible = Page.User.Identity.IsAuthenticated;

            // Turning off the browser's own form history keeps it from opening on top of the
            // AutoCompleteExtender suggestion lists attached to these two boxes.
            TaxonomicScopeFilter1.Attributes.Add("autocomplete", "off");
            GeographicScopeFilter1.Attributes.Add("autocomplete", "off");
        }

        // associate the label with the filter's input control
        protected void Label_PreRender(object sender, EventArgs e)
        {
            // The cast requires a DynamicFilter with ID "DynamicFilter" in the label's naming
            // container; when its template is not a QueryableFilterUserControl, or has no input
            // control, the label stays unassociated.
            Label l = (Label)sender;
            DynamicFilter container = (DynamicFilter)l.FindControl("DynamicFilter");
            QueryableFilterUserControl filterUserControl = container.FilterTemplate as QueryableFilterUserControl;
            if(filterUserControl != null && filterUserControl.FilterControl != null)
                l.AssociatedControlID = filterUserControl.FilterControl.GetUniqueIDRelativeTo(l);
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            // note that this only works because EntityDataSource sets the default values for insert
            // and therefore the GetDefaultValues call will return me a list of values.
            var defaultValues = new RouteValueDictionary(GridView1.GetDefaultValues());

            base.OnPreRenderComplete(e);
        }


        protected void DynamicFilter_FilterCancelled(object sender, EventArgs e) {
            // Redirecting issues a fresh request for the table's list action path rather than
            // keeping the current postback state.
            Response.Redirect(table.GetActionPath(PageAction.List));
        }


        protected void DynamicFilter_FilterChanged(object sender, EventArgs e)
        {
            // A narrower filter can leave fewer pages than the current index, so paging restarts
            // at the first page.
            GridView1.PageIndex = 0;
            GridDataSource.OrderBy = GridDataSource.OrderBy;
        }


        /// <summary>
        /// The outcome depends on validation and the bookmark radio button. Invalid input only
        /// reveals the validation summary. An unchecked or missing radio redirects to the insert
        /// page with "?r=e" appended. A checked radio with title, URL and tags all non-empty saves
        /// a KeyStore row and redirects to the list. If any of those fields is empty or no profile
        /// is found, nothing is saved and the page simply re-renders.
        /// </summary>
        protected void Insert_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                string returnURI = "?r=e";
                string navURI = table.GetActionPath(PageAction.Insert) + returnURI;
                RadioButton r = (RadioButton)LoginView1.FindControl("BookmarkRBN");
                if (r != null && r.Checked) {
                    TextBox tt = (TextBox)LoginView1.FindControl("BookmarkKeyTitle");
                    TextBox tu = (TextBox)LoginView1.FindControl("BookmarkKeyURL");
                    TextBox tg = (TextBox)LoginView1.FindControl("BookmarkKeyTags");
                    if (tt != null && tt.Text.Length > 0 && tu != null && tu.Text.Length > 0
                        && tg != null && tg.Text.Length > 0)
                    {
                        OblaNoEntities context = (OblaNoEntities)table.CreateContext();

                        string userUUID;
                        ((DrupalRoleProvider)Roles.Provider).drupalUserUUID.TryGetValue(User.Identity.Name, out userUUID);
                        UserProfile up = (from u in context.UserProfiles
                                          where u.UserUUID.Equals(userUUID)
                                          select u).FirstOrDefault();
                        if (up != null) {
                            KeyStore newKey = new KeyStore
                            {
                                userprofile = up,
                                DateAdded = DateTime.Now,
                                Title = tt.Text,
                                ExternalResourcePath = tu.Text,
                                Tags = tg.Text
                            };
                            context.KeyStore.AddObject(newKey);
                            // The new key is linked to the found profile and stamped with the
                            // server's local time before saving.
                            context.SaveChanges();
                            navURI = table.GetActionPath(PageAction.List);
                            // Response.Redirect(string) ends the current response, so code after
                            // it in this branch does not run.
                            Response.Redirect(navURI);
                        }
                    }
                } else {
                    Response.Redirect(navURI);
                }
            }
            else
            {
                ValidationSummary vs = (ValidationSummary)LoginView1.FindControl("ValidationSummary1");
                if (vs != null)
                {
                    vs.Visible = true;
                }
            }
        }

        protected void Reorder_Click(object sender, EventArgs e)
        {
            // The clicked link's CommandArgument is used verbatim as the data source ordering
            // expression, so each sort link's argument decides the order.
            GridDataSource.OrderBy = ((LinkButton)sender).CommandArgument;
        }

        /// <summary>
        /// Returns an HTML fragment, empty when the taxonomic filter box is empty or AjaxService
        /// reports the taxon exists. Otherwise it searches the NCBI taxonomy database. If the
        /// search finds no ids, it asks for a spelling correction and searches again with the
        /// corrected term. It then fetches the found ids and lists their scientific names. All
        /// inserted text is HTML-encoded, and any exception is appended as encoded text instead of
        /// propagating.
        /// </summary>
        public string GetSynonyms()
        {
            string term;
            string ids;
            string db = "taxonomy";
            // Caps the search at five ids, so at most five ids are passed on to the fetch step.
            string retmax = "5";

            //  Using E-tools to look for resource content most closely aligned for this query term
            string synonyms = "";
            string firstTerm = TaxonomicScopeFilter1.Text;
            if (firstTerm.Length > 0 && !new AjaxService().TaxaExists(firstTerm)) {
                try
                {
                    term = firstTerm;
                    //  First verify this term can be found at all, to ensure reasonable performance of downstream synonym
                    //  requests to NCBI that use valid search terms
                    eUtilsService eutilService = new eUtilsService();
                    // parameters for the two steps
                    eSearchRequest eSearch = new eSearchRequest { db = db, term = term, RetMax = retmax };

                    eSearchResult eSearch_result = eutilService.run_eSearch(eSearch);

                    //  if not found, ask for a spelling suggestion by NCBI
                    if (eSearch_result.IdList.Length == 0) {
                        // Only reached when the first search found nothing; an empty
                        // CorrectedQuery leaves term and result unchanged.
                        eSpellResult eSpell_result = eutilService.run_eSpell(new eSpellRequest { db = db, term = term });

                        if (eSpell_result.CorrectedQuery.Length > 0) {
                            term = eSpell_result.CorrectedQuery;
                            synonyms = synonyms + "<p>Did you mean " + HttpUtility.HtmlEncode(term) + "?</p>";
                            //  look for this correct taxon name instead
                            eSearch.term = term;
                            eSearch_result = eutilService.run_eSearch(eSearch);
                        }
                    }

                    //  Identify any similar common variations using wide search options for all taxon names
                    ids = string.Join(",", eSearch_result.IdList);
                    // Ids are joined with commas, for example {"9606","10090"} becomes
                    // "9606,10090". When the ids are still empty after the spelling retry, only
                    // the optional "Did you mean" paragraph is returned.
                    if (ids.Length > 0) {
                        eFetchTaxonService fetch_ws = new eFetchTaxonService();
                        eFetchResult fetch_result = fetch_ws.run_eFetch(new eFetchRequest { id = ids });
                        synonyms = synonyms + "<p>Perhaps try one of these taxonomic groups which are similar to " + HttpUtility.HtmlEncode(term) + ":</p>";
                        synonyms += "<ul>";
                        foreach (TaxonType taxon in fetch_result.TaxaSet)
                        {
                            synonyms = synonyms + "<li>" + HttpUtility.HtmlEncode(taxon.ScientificName) + "</li>";
                        }
                        synonyms += "</ul>";
                    }

                }
                catch (Exception exc)
                {
                    synonyms += HttpUtility.HtmlEncode(exc.ToString());
                }
            }
            return synonyms;
        }

        protected void Bookmark_ServerValidate(object sender, ServerValidateEventArgs args)
        {
            // An empty value fails only when the bookmark radio button in the same naming
            // container is checked, so the bookmark fields are required just for bookmark inserts.
            if (args.Value.Length == 0) {
                RadioButton r = (RadioButton)((Control)sender).NamingContainer.FindControl("BookmarkRBN");
                if (r != null && r.Checked) {
                    args.IsValid = false;
                }
            }
        }

        #region CUSTOM DYNAMIC DATA FILTERS
        
        /// <summary>
        /// A null phrase returns the query unchanged. Otherwise, a row is kept when its lowercased,
        /// space-joined text fields contain any parsed word. Null fields are coalesced to "" so one
        /// missing field does not null the whole string. A phrase that parses to no words matches
        /// no rows, because the built predicate is constant false.
        /// </summary>
        public static IQueryable<KeyStore> FilterPhrase(IQueryable<KeyStore> DataSet, string FilterPhrase) {
            if (FilterPhrase == null)
            {
                return DataSet;
            }

            var pb = ParsePhrase(FilterPhrase);
            //  CONCAT with coalcesed nulls, case insensitive
            // http://stackoverflow.com/questions/2654517/linq-to-entities-c-sharp-case-insensitive-comparison
            return DataSet.Where(BuildContainsExpression<KeyStore, string>(p => 
                ("  " + (p.Title ?? "") + " " + (p.Description ?? "") + " " + (p.Creator ?? "") + " " 
                + (p.Publisher ?? "") + " " + (p.TaxonomicScope ?? "") + " " + (p.TaxaContainedList ?? "") + " " 
                + (p.GeographicScope ?? "") + " " + (p.resourcetype.Description ?? "")).ToLower(),
                pb
            ));
        }
        private static List<string> ParsePhrase(string phrase) {
            List<string> searchTerms;
            // The SearchIgnoreWords setting is a comma-separated list, lowercased so it compares
            // directly with the lowercased terms.
            var disallowedWords = ConfigurationManager.AppSettings["SearchIgnoreWords"].ToLower().Split(',').ToList();
            searchTerms = phrase.ToLower().Split(new char[] { ' ', ',', '.' }).ToList();
            // Splitting "oak, trees." yields "oak", "", "trees", ""; the length test drops the
            // empty pieces, and ignore-list words are dropped by exact match.
            searchTerms.RemoveAll(w => disallowedWords.Contains(w)
                || w.Length < 1);
            return searchTerms;
        }
        /// <summary>
        /// This method produces an expression that is true when the selected value contains any of the given values.
        /// </summary>
        /// <typeparam name="TElement"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="valueSelector"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        private static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>(
            Expression<Func<TElement, TValue>> valueSelector, IEnumerable<TValue> values)
        {
            if (null == valueSelector)
            {
                throw new ArgumentNullException("valueSelector");
            }

            if (null == values)
            {
                throw new ArgumentNullException("values");
            }

            // The selector's own parameter is reused because the new body embeds
            // valueSelector.Body, which refers to that parameter.
            ParameterExpression p = valueSelector.Parameters.Single();

            // p => valueSelector(p).Contains(values[0]) | valueSelector(p).Contains(...) ...

            if (!values.Any())
            {
                // Without values, the lambda ignores its fresh parameter and returns false for
                // every element.
                var e = Expression.Parameter(typeof(TElement), "e");
                var body = Expression.Constant(false, typeof(bool));
                return Expression.Lambda<Func<TElement, bool>>(body, e);
            }

            // The method is always string.Contains(string), so Expression.Call only accepts a
            // selector body and values of type string.
            MethodInfo mi = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
            IEnumerable<Expression> equals = values.Select(value => (Expression)Expression.Call(valueSelector.Body, mi, Expression.Constant(value, typeof(TValue))));
            // For values a, b, c, this builds ((s.Contains(a) | s.Contains(b)) | s.Contains(c)),
            // where s is the selector body.
            Expression body2 = equals.Aggregate<Expression>((accumulate, equal) => Expression.Or(accumulate, equal));

            return Expression.Lambda<Func<TElement, bool>>(body2, p);
        }

        #endregion

        #region D6 AUTHENTICATION

        //  The AuthenticateEventHandler passes control to Drupal to set forms user authentication here
        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
            // The credentials typed into the Login control are checked by DrupalService; setting
            // e.Authenticated to true lets the control complete forms sign-in.
            DrupalService login = new DrupalService();
            e.Authenticated = login.Login(((Login)sender).UserName, ((Login)sender).Password);
        }

        #endregion
    }
}
