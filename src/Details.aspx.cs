/*
 * Details page for whichever table the Dynamic Data route names. Page_Init binds the form view and
 * the data source to that table before anything loads, and Page_Load sets the title and loads the
 * foreign key columns along with the row.
 */
using System;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public class Details : System.Web.UI.Page
    {
        protected DynamicDataManager DynamicDataManager1;
        protected FormView FormView1;
        protected EntityDataSource DetailsDataSource;
        protected QueryExtender DetailsQueryExtender;

        protected MetaTable table;

        protected void Page_Init(object sender, EventArgs e)
        {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            FormView1.SetMetaTable(table);
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;
            DetailsDataSource.Include = table.ForeignKeyColumnsNames;
        }

        protected void FormView1_ItemDeleted(object sender, FormViewDeletedEventArgs e)
        {
            // A delete that succeeded, or whose error a handler marked handled, returns to the
            // list page. An unhandled error skips the redirect.
            if (e.Exception == null || e.ExceptionHandled)
            {
                Response.Redirect(table.ListActionPath);
            }
        }
    }
}
