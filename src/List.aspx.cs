/*
 * Generic Dynamic Data list page that shows whichever table the route selects. The table is
 * resolved during Init and drives the grid's columns, defaults and data source. Load adds the
 * title, eager loading and read-only handling, and the insert link is built just before rendering.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Routing;

using OblaNo.Model;
using System.Web.UI.HtmlControls;
using System.Data.Entity;

namespace OblaNo
{
    public partial class List : System.Web.UI.Page
    {
        protected MetaTable table;

        protected void Page_Init(object sender, EventArgs e)
        {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            GridView1.SetMetaTable(table, table.GetColumnValuesFromRoute(Context));
            // Columns are generated in Init so they exist on every request, postbacks included,
            // before view state is loaded.
            foreach (DataControlField field in new AutoFieldGenerator(table).GenerateFields(GridView1))
                GridView1.Columns.Add(field);
            // Restricts the entity data source query to this table's entity type.
            GridDataSource.EntityTypeFilter = table.EntityType.Name;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = table.DisplayName;
            
            // Loading the foreign key navigation properties with the rows lets foreign key columns
            // show related display values.
            GridDataSource.Include = table.ForeignKeyColumnsNames;

            if (table.IsReadOnly)
            {
                // Generated fields were appended after any declared in markup, so index 0 is the
                // first column the markup declares.
                GridView1.Columns[0].Visible = false;
                InsertHyperLink.Visible = false;
                GridView1.EnablePersistedSelection = false;
            }
        }

        protected void Label_PreRender(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            DynamicFilter filter = (DynamicFilter)label.FindControl("DynamicFilter");
            // Only filter templates derived from QueryableFilterUserControl expose an inner
            // control. The label is pointed at that control so clicking it focuses the control,
            // and it stays unassociated otherwise.
            QueryableFilterUserControl filterControl = filter.FilterTemplate as QueryableFilterUserControl;
            if (filterControl != null && filterControl.FilterControl != null)
                label.AssociatedControlID = filterControl.FilterControl.GetUniqueIDRelativeTo(label);
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            // Runs once the grid's state is final, so the insert link carries the grid's default
            // values, such as a foreign key taken from the route, into the insert page.
            RouteValueDictionary insertRouteValues = new RouteValueDictionary(GridView1.GetDefaultValues());
            InsertHyperLink.NavigateUrl = table.GetActionPath(PageAction.Insert, insertRouteValues);
            base.OnPreRenderComplete(e);
        }

        protected void DynamicFilter_FilterChanged(object sender, EventArgs e)
        {
            // A changed filter can shrink the results below the current page, so paging restarts
            // at the first page.
            GridView1.PageIndex = 0;
        }
    }
}
