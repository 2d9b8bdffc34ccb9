/*
 * Drop-down filter for a list page. It is filled once from the column's values and headed by an
 * All item with an empty value. GetQueryable adds an equality condition on the chosen value, and
 * changing the selection raises FilterChanged so that the list queries again.
 */
using System;
using System.Linq;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>Filters a table by a parent row, or by a boolean column's value.</summary>
    public class ForeignKeyFilter : QueryableFilterUserControl
    {
        protected DropDownList DropDownList1;

        public override Control FilterControl
        {
            get
            {
                return DropDownList1;
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Items are added only on the first request. On postback they come back from view
            // state, so adding them again would duplicate them.
            if (!Page.IsPostBack)
            {
                DropDownList1.Items.Add(new ListItem("All", ""));
                PopulateListControl(DropDownList1);
                // A DefaultValue that matches no item is ignored and not selected.
                if (DefaultValue != null && DropDownList1.Items.FindByValue(DefaultValue) != null)
                {
                    DropDownList1.SelectedValue = DefaultValue;
                }
            }
        }

        public override IQueryable GetQueryable(IQueryable source)
        {
            string selected = DropDownList1.SelectedValue;
            // All, or any empty value, leaves the query unfiltered.
            if (String.IsNullOrEmpty(selected))
                return source;

            MetaForeignKeyColumn foreignKey = Column as MetaForeignKeyColumn;
            // A foreign key column is compared on its first underlying key name. Any other column,
            // such as a boolean, is compared on its own name.
            return ApplyEqualityFilter(source, foreignKey != null ? foreignKey.ForeignKeyNames[0] : Column.Name, selected);
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnFilterChanged();
        }
    }
}
