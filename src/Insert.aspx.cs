/*
 * Generic insert page: the meta table comes from the route and the FormView is bound to it, with
 * column values from the route. Both cancelling and a successful or handled insert send the user
 * to the table's list page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;

namespace OblaNo
{
    public class Insert : System.Web.UI.Page
    {
        protected DynamicDataManager DynamicDataManager1;
        protected UpdatePanel UpdatePanel1;
        protected ValidationSummary ValidationSummary1;
        protected DynamicValidator DetailsViewValidator;
        protected FormView FormView1;
        protected EntityDataSource DetailsDataSource;
        protected MetaTable table;

        protected void Page_Init(object sender, EventArgs e)
        {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            // Column values found in the route become defaults for the new row.
            FormView1.SetMetaTable(table, table.GetColumnValuesFromRoute(Context));
            // Limits the data source to the table's entity type, so an insert creates that type.
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;

        }

        protected void FormView1_ItemCommand(object sender, FormViewCommandEventArgs e)
        {
            // "Cancel" is compared as a literal command name; any other command goes on to the
            // FormView unchanged.
            if (e.CommandName == "Cancel")
            {
                Response.Redirect(table.ListActionPath);
            }
        }

        protected void FormView1_ItemInserted(object sender, FormViewInsertedEventArgs e)
        {
            // If the insert succeeded, return to the previous page
            // (which passed in +er= parameters in the querystring to populate the foreign key value)
            if ((e.Exception == null) || (e.ExceptionHandled))
            {
                Response.Redirect(table.ListActionPath);
            }
        }
    }
}
