/*
 * Shows one entity record through Dynamic Data: init binds the details view and data source to the
 * table resolved from the route, load sets the title and eager-loads foreign keys, and data
 * binding hides one resource-path field and retitles the page from the record.
 */
using System;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;
using OblaNo.Model;

namespace OblaNo.KeysCentral {
    public partial class Details : PageWithHideableControls {

        protected void Page_Init(object sender, EventArgs e) {
            table = DynamicDataRouteHandler.GetRequestMetaTable(Context);
            DetailsView1.SetMetaTable(table);
            DetailsDataSource.EntityTypeFilter = table.EntityType.Name;
        }

        protected void Page_Load(object sender, EventArgs e) {
            Title = table.DisplayName;

            DetailsDataSource.Include = table.ForeignKeyColumnsNames;
        }

        protected void DetailsView1_DataBound(object sender, EventArgs e) {
            // If ExternalResourcePath exists and shows text, the LocalResourcePath field is hidden
            // instead; otherwise the external field, or null, goes to HideDataField.
            Control v = DetailsView1.FindFieldTemplate("ExternalResourcePath");
            if (v != null && ((Literal)((FieldTemplateUserControl)v).DataControl).Text.Length > 0) {
                v = DetailsView1.FindFieldTemplate("LocalResourcePath");
            }
            HideDataField(v);

            FieldTemplateUserControl t = (FieldTemplateUserControl)DetailsView1.FindFieldTemplate("Title");
            if (t != null) {
                Page.Title = ((Literal)t.DataControl).Text + " - BridaZo.org";
            }
        }
    }
}
