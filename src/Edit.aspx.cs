/*
 * Dynamic Data edit page. Page_Init resolves the requested table from the route and hands it to
 * the FormView and the entity data source before any binding. Page_Load sets the title and
 * eager-loads the foreign keys. Cancel, and any update that succeeded or whose exception was
 * handled, redirect to the table's list page.
 */
using System;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public class Edit : System.Web.UI.Page
    {
        protected DynamicDataManager DynamicDataManager1;
        protected ValidationSummary ValidationSummary1;
        protected DynamicValidator DetailsViewValidator;
        protected FormView FormView1;
        protected EntityDataSource DetailsDataSource;
        protected QueryExtender DetailsQueryExtender;

        protected MetaTable table;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Init because the FormView and data source must know the table before Load
            // and data binding.
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);

            //Tell the FormView too what table to use
            FormView1.SetMetaTable(table);

            //Tell the data source what entity type to work with
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;

            //Include all the related keys in the query
            DetailsDataSource.Include = table.ForeignKeyColumnsNames;
        }

        protected void FormView1_ItemCommand(object sender, FormViewCommandEventArgs e)
        {
            if (e.CommandName == DataControlCommands.CancelCommandName)
            {
                //Redirect to list
                Response.Redirect(table.ListActionPath);
            }
        }

        protected void FormView1_ItemUpdated(object sender, FormViewUpdatedEventArgs e)
        {
            // An unhandled update exception keeps the user on the page so the validators can show
            // it.
            if (e.Exception == null || e.ExceptionHandled)
            {
                Response.Redirect(table.ListActionPath);
            }
        }
    }
}
