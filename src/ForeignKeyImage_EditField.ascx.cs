/*
 * Dynamic Data edit template that shows a foreign-key column as a drop-down of the related rows.
 * The list is filled once, the current key is selected during data binding, and on save the
 * selected value is written back as the foreign key, with the empty "[Not Set]" choice standing
 * for null.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;
using OblaNo.Model;
using System.Collections.Specialized;

namespace OblaNo
{
    public partial class ForeignKeyImage_EditField : FieldTemplateUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the list only while it is empty keeps postbacks from adding the entries a
            // second time.
            if (DropDownList1.Items.Count == 0)
            {
                // Add in the [Not Set] entry when the column is optional
                if (!Column.IsRequired)
                {
                    DropDownList1.Items.Add(new ListItem("[Not Set]", ""));
                }
                PopulateListControl(DropDownList1);
            }
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);

            if (Mode == DataBoundControlMode.Edit)
            {
                // get the current value
                string fk = ForeignKeyColumn.GetForeignKeyString(Row);
                // and if the value is in the existing list, select it
                var item = DropDownList1.Items.FindByValue(fk);
                if (item != null)
                {
                    // A key that is missing from the list leaves the default selection instead of
                    // throwing.
                    DropDownList1.SelectedValue = fk;
                }
            }
        }

        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            string val = DropDownList1.SelectedValue;
            // The "[Not Set]" entry has an empty value; mapping it to null clears an optional key
            // rather than storing an empty string.
            if (val == string.Empty)
                val = null;
            ExtractForeignKey(dictionary, val);
        }

        public override Control DataControl
        {
            get
            {
                return DropDownList1;
            }
        }
    }
}
