/*
 * Inserts a KeyStore record through a DetailsView and fills in the owner and timestamp that the
 * form doesn't show. ItemInserting looks up the signed-in user's profile and cancels with a
 * message when none exists. After the entity is saved, DetailsDataSource_Inserted uploads any
 * attached key file and stores its path. ItemInserted then redirects to the list only while
 * ErrorMessagesLBL is empty, so a failure in either step stays visible. The query parameter r
 * selects local or external resource mode, and DetailsView1_OnDataBound hides the other mode's
 * fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;
using OblaNo.Model;
using System.Web.Security;

namespace OblaNo.KeysCentral
{
    public class Insert : PageWithHideableControls
    {
        protected DynamicDataManager DynamicDataManager1;
        protected ValidationSummary ValidationSummary1;
        protected DynamicValidator DetailsViewValidator;
        protected DetailsView DetailsView1;
        protected Label ErrorMessagesLBL;
        protected EntityDataSource DetailsDataSource;
        protected MetaTable table;

        protected void Page_Init(object sender, EventArgs e)
        {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            DetailsView1.SetMetaTable(table, table.GetColumnValuesFromRoute(Context));
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;

        }

        protected void DetailsView1_ItemCommand(object sender, DetailsViewCommandEventArgs e)
        {
            if (e.CommandName == DataControlCommands.CancelCommandName)
            {
                Response.Redirect(table.ListActionPath);
            }
        }

        #region Process ItemInserting event

        /// <summary>
        /// Insert additional values to the database before inserting
        /// </summary>
        protected void DetailsView1_ItemInserting(object sender, DetailsViewInsertEventArgs e)
        {
            //GET user profile info to assiociate with drupal account
            string userUUID;
            ((DrupalRoleProvider)Roles.Provider).drupalUserUUID.TryGetValue(User.Identity.Name, out userUUID);
            // This context is created only for the profile lookup and is disposed before the data
            // source performs the insert.
            using (OblaNoEntities contactDB = (OblaNoEntities)table.CreateContext())
            {
                // userUUID stays null when the user name has no entry in the provider's
                // dictionary; if several profiles match, the first one is used.
                UserProfile userprofile = contactDB.UserProfiles.Where(u => u.UserUUID.Equals(userUUID)).FirstOrDefault();
                if (userprofile == null)
                {
                    //no profile to own the key: nothing is inserted
                    ErrorMessagesLBL.Text = "ERROR: No user profile was found for you. Please sign in again.";
                    e.Cancel = true;
                    return;
                }

                // The dotted key names the id of the userprofile reference, tying the new row to
                // the profile found above.
                e.Values.Add("userprofile.id", userprofile.id);
            }
            // Stamped with the server's local time at the moment of insert.
            e.Values.Add("DateAdded", DateTime.Now);
        }

        /// <summary>Handle the ItemIserted event.</summary>
        /// <remarks>
        /// Redirect to the list page.
        /// </remarks>
        protected void DetailsView1_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
        {
            // If the insert and the key file upload succeeded, return to the previous page
            // (which passed in +er= parameters in the querystring to populate the foreign key value)
            if ((e.Exception == null) || (e.ExceptionHandled))
            {
                // A refused key file leaves its message on this page.
                if (ErrorMessagesLBL.Text.Length == 0)
                    Response.Redirect(table.ListActionPath);
            }
            else
            {
                // The inner message is appended in parentheses, as in "ERROR: outer(inner)".
                // Marking the exception handled lets the page render with this message instead of
                // failing the request.
                ErrorMessagesLBL.Text = "ERROR: " + e.Exception.Message;
                if (e.Exception.InnerException != null)
                    ErrorMessagesLBL.Text += "(" + e.Exception.InnerException.Message + ")";
                e.ExceptionHandled = true;
            }
        }

        #endregion


        #region Custom Processing File upload

        /// <summary>
        /// Runs after the data source has saved the new entity, so its id is known; that id goes to
        /// KeyUpload.UploadFile, and the returned path is written back with a second SaveChanges.
        /// Any failure lands in ErrorMessagesLBL, which stops the redirect in
        /// DetailsView1_ItemInserted while the inserted row stays saved.
        /// </summary>
        protected void DetailsDataSource_Inserted(object sender, EntityDataSourceChangedEventArgs e)
        {
            //If no exception occured we can continue to process an image.
            if (e.Exception == null)
            {
                try
                {
                    FieldTemplateUserControl templateControl =
                        (FieldTemplateUserControl)DetailsView1.FindFieldTemplate("LocalResourcePath");
                    // Without the LocalResourcePath field template or a chosen file, the new row
                    // keeps whatever LocalResourcePath the insert gave it.
                    if (templateControl != null && ((FileUpload)templateControl.DataControl).HasFile)
                    {
                        OblaNoEntities context = (OblaNoEntities)e.Context;

                        //get the current keyStore object
                        KeyStore ks = context.KeyStore.Where(k => k.id.Equals(((KeyStore)e.Entity).id)).First();


                        KeyUpload ku = new KeyUpload();
                        ks.LocalResourcePath = ku.UploadFile(this.Page, ks.id, (FileUpload)templateControl.DataControl, null);

                        context.SaveChanges();
                    }
                }
                catch (Exception ex) { ErrorMessagesLBL.Text = ex.Message; }
            }
        }

        #endregion

        protected bool IsLocalResource()
        {
            // A missing r counts as "L"; only "E" in any case means external, so r=e returns false
            // and r=X returns true.
            String r = Request.QueryString["r"] == null ? @"L" : Request.QueryString["r"];
            return !r.Equals(@"E", StringComparison.CurrentCultureIgnoreCase);
        }

        protected void DetailsView1_OnDataBound(object sender, EventArgs e)
        {
            // The owner is set in DetailsView1_ItemInserting, so its field is always hidden.
            HideDataField(DetailsView1.FindFieldTemplate("userprofile"));

            bool isLocalResource = IsLocalResource();

            // Local mode hides the external path and accessibility fields; external mode hides the
            // local path, CCRightsURI and SubmitterIsOwner fields.
            HideDataField(DetailsView1.FindFieldTemplate(isLocalResource ? "ExternalResourcePath" : "LocalResourcePath"));
            if (!isLocalResource)
            {
                HideDataField(DetailsView1.FindFieldTemplate("CCRightsURI"));
                HideDataField(DetailsView1.FindFieldTemplate("SubmitterIsOwner"));
            }
            else
            {
                HideDataField(DetailsView1.FindFieldTemplate("accessibility"));
            }
        }
    }
}
