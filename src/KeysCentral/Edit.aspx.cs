/*
 * Edit page for the table chosen by the Dynamic Data route, driving DetailsView1 over
 * DetailsDataSource. Selection sends non-admins who do not own the record to Details. After an
 * update, a newly chosen file is saved through KeyUpload and its path is written back; before a
 * delete, the stored file is removed. When the record is bound, whichever resource path field is
 * unused is hidden. Cancel and successful or handled updates and deletes return to the list page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;
using System.ComponentModel.DataAnnotations;
using OblaNo.Model;

namespace OblaNo.KeysCentral
{
    public partial class Edit : PageWithHideableControls
    {
        /// <summary>
        /// Set in Page_Init, so every later handler relies on Init having run first.
        /// </summary>
        protected MetaTable table;
        protected void Page_Init(object sender, EventArgs e)
        {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            DetailsView1.SetMetaTable(table);
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;
            // Include takes the foreign-key navigation names so related entities, such as the
            // userprofile read in DetailsDataSource_Selected, load with the record.
            DetailsDataSource.Include = table.ForeignKeyColumnsNames;  //  http://msdn.microsoft.com/en-us/library/aa581886.aspx 
        }

        protected void DetailsView1_ItemCommand(object sender, DetailsViewCommandEventArgs e)
        {
            if (e.CommandName == DataControlCommands.CancelCommandName)
            {
                Response.Redirect(table.ListActionPath);
            }
        }

        protected void DetailsView1_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
        {
            // A handled exception counts as success here and still redirects to the list.
            if ((e.Exception == null) || (e.ExceptionHandled))
            {
                Response.Redirect(table.ListActionPath);
            }
            else
            {
                ErrorMessagesLBL.Text = "ERROR: " + e.Exception.Message;  // pass the error info to other UI elements on the page
                // Marking the exception handled keeps the user on this page with the message
                // instead of an error page.
                e.ExceptionHandled = true;  // keep from bubbling the exception up the chain...
            }
        }

        protected void DetailsDataSource_Updated(object sender, EntityDataSourceChangedEventArgs e)
        {
            if (e.Exception == null)
            {
                // First use the MetaTable to locate the controls that are used to upload files
                FieldTemplateUserControl resourcePath = (FieldTemplateUserControl)DetailsView1.FindFieldTemplate("LocalResourcePath");
                // The LocalResourcePath template's DataControl is its upload box; with no chosen
                // file, the saved record is left as it is.
                if (resourcePath != null && ((FileUpload)resourcePath.DataControl).HasFile) // Only bother if there actually is a file to upload       
                {
                    OblaNoEntities entity = (OblaNoEntities)e.Context;
                    // The record is looked up again by id in the update's own context, so the path
                    // change is saved through that same context.
                    KeyStore newKey = entity.KeyStore.First(k => k.id.Equals(((KeyStore)e.Entity).id));

                    // Call the KeyUpload class to save the file to the right location
                    newKey.LocalResourcePath = new KeyUpload().UploadFile(this.Page, newKey.id, (FileUpload)resourcePath.DataControl, newKey.LocalResourcePath);
                    // A second save is needed because the new path is only known after the main
                    // update has completed.
                    entity.SaveChanges();
                }
            }
        }

        protected void DetailsView1_DataBound(object sender, EventArgs e)
        {
            // E.g. external path "x": resourcePath switches to LocalResourcePath, CCRightsURI and
            // SubmitterIsOwner are hidden, and the local field is hidden at the end; empty
            // external path: accessibility is hidden and the external field itself is hidden at
            // the end; no external template: nothing is hidden.
            Control resourcePath = DetailsView1.FindFieldTemplate("ExternalResourcePath");  // test the external path first
            if (resourcePath != null)  // if we found a record there, and it has a value, check and meddle with the local field
            {
                if (((TextBox)((FieldTemplateUserControl)resourcePath).DataControl).Text.Length > 0) // check for a value there...
                {
                    resourcePath = DetailsView1.FindFieldTemplate("LocalResourcePath");  // the local resource path field is not in use, so it gets hidden below
                    HideDataField(DetailsView1.FindFieldTemplate("CCRightsURI")); // if there is an external resource is provided, this local control should be hidden
                    HideDataField(DetailsView1.FindFieldTemplate("SubmitterIsOwner")); // if there is an external resource is provided, this local control should be hidden
                }
                else
                {
                    // No external resource was provided, so there will be no accessibility that can be assumed, and we should hide that field
                    HideDataField(DetailsView1.FindFieldTemplate("accessibility")); // no external resource means the submitter can't override this field
                }
            }
            
            // hide the resource path field that is not in use
            HideDataField(resourcePath);
        }

        protected void DetailsView1_ItemDeleted(object sender, DetailsViewDeletedEventArgs e)
        {
            if ((e.Exception == null) || (e.ExceptionHandled))
            {
                Response.Redirect(table.ListActionPath);
            }
            else
            {
                ErrorMessagesLBL.Text = "ERROR: " + e.Exception.Message;  // pass the error info to other UI elements on the page
                e.ExceptionHandled = true;  // keep from bubbling the exception up the chain...
            }
        }

        protected void DetailsDataSource_Deleting(object sender, EntityDataSourceChangingEventArgs e)
        {
            // A separate context from the table is used only to read the stored path before the
            // row is removed.
            OblaNoEntities entity = (OblaNoEntities)table.CreateContext();
            KeyStore kd = entity.KeyStore.First(k => k.id.Equals(((KeyStore)e.Entity).id));
            KeyUpload ku = new KeyUpload();
            // The stored file is removed before the entity delete itself runs.
            ku.DeleteExistingKeyFile(this.Page, kd.LocalResourcePath, null);
        }

        /// <summary>
        /// Grants access to the Site Admin role or to the owner of the bound record, whatever
        /// permission name is passed.
        /// </summary>
        protected bool UserHasPermission(string requestedPermission) // allow Site Admins or users who created this resrouce to edit it
        {
            return (Page.User.IsInRole("Site Admin") || UserIsOwner());
        }

        protected bool UserIsOwner()
        {
                // Eval reads the current data item, so this works only during data binding; a
                // record with no profile yields false.
                UserProfile userProfile = (UserProfile)Eval("userProfile");
                if (userProfile != null)
                {
                    return (User.Identity.Name.Equals(userProfile.UserName));
                }
                else
                {
                    return false;
                }
        }
        protected void DetailsDataSource_Selected(object sender, EntityDataSourceSelectedEventArgs e)
        {
            // For non-admins, the first selected record's owner is compared case-insensitively,
            // e.g. "ABC" matches "abc"; with no record, nothing happens.
            if (!Page.User.IsInRole("Site Admin")) // the Site Admin is supposed to be able to edit everything
            {
                    KeyStore ks = e.Results.Cast<KeyStore>().FirstOrDefault();
                    if (ks != null)
                    if (!Page.User.Identity.Name.Equals(ks.userprofile.UserName, StringComparison.OrdinalIgnoreCase)) // not case sensitive so users don't have to remember exact case to see thier items in edit
                    {
                        // rerout a user who does not have permission back to the details page
                        Response.Redirect(table.GetActionPath(PageAction.Details) + Request.Url.Query);
                    }
            }
        }
    }
}
