/*
 * Builds the list of DynamicField columns that a Dynamic Data control shows for one MetaTable, in
 * the table's column order. Each scaffolded column becomes one field bound by column name.
 * Long-string columns are dropped only when the target is a GridView. Many-to-many association
 * columns get the ManyToMany UI hint, so they render with that template instead of the default
 * one.
 */
namespace OblaNo
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel.DataAnnotations;
    using System.Web.DynamicData;

    /// <summary>
    /// This implementation of IAutoFieldGenerator provides all the logic of building the collection of DynamicField objects
    /// that need to be displayed.
    ///
    /// It is different from the built-in AutoFieldGenerator in that it skips long string fields when the control is a GridView,
    /// and marks many-to-many relationship columns with the ManyToMany UIHint.
    /// </summary>
    public class AutoFieldGenerator : IAutoFieldGenerator
    {
        /// <summary>
        /// The table whose columns become fields; it is set once by the constructor and read on
        /// every GenerateFields call.
        /// </summary>
        MetaTable _table;

        public AutoFieldGenerator(MetaTable table)
        {
            _table = table;
        }

        /// <summary>
        /// Returns a new list on each call, empty when no column passes both filters; e.g. on a
        /// DetailsView a long-string column is kept, but on a GridView it is skipped.
        /// </summary>
        public ICollection GenerateFields(Control control)
        {
            List<DynamicField> fields = new List<DynamicField>();

            foreach (MetaColumn column in _table.Columns)
            {
                // skip all the fields that do not have Scaffold set to true
                if (!column.Scaffold)
                {
                    continue;
                }

                // skip any of the colums that contain long strings, if this is a GridView (like the List.aspx page)
                if (column.IsLongString && control is GridView)
                {
                    continue;
                }

                // Null leaves the template choice to the column itself; only many-to-many columns
                // get an explicit hint here.
                string uiHint = null;

                // if this is a many-to-many relationship column, display it as a ManyToMany
                if (column.Provider.Association != null && column.Provider.Association.Direction == System.Web.DynamicData.ModelProviders.AssociationDirection.ManyToMany)
                {
                    uiHint = "ManyToMany";
                }

                // create a new DynamicField to represent this column in this row / List page
                fields.Add(new DynamicField() { DataField = column.Name, UIHint = uiHint });
            }
            return fields;
        }
    }
}
