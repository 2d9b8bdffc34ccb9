/*
 * Edit template for a foreign key with a visibility check box. The drop-down lists the related
 * rows and preselects the current key on data binding. On save, both the chosen key and the box's
 * state go into the values dictionary through the helpers of HideableFieldTemplateUserControl.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>Chooses a parent row with the check box that makes the choice public.</summary>
    public class ForeignKeyHideable_EditField : HideableFieldTemplateUserControl
    {
        protected DropDownList DropDownList1;
        protected CheckBox CheckBox1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is filled only when empty, so postbacks that restore the items from view
            // state don't add them twice.
            if (DropDownList1.Items.Count == 0)
            {
                if (!ForeignKeyColumn.IsRequired)
                {
                    // Only an optional key gets this [Not Set] item; its empty value is saved as
                    // null, as shown in ExtractValues.
                    DropDownList1.Items.Add(new ListItem("[Not Set]", ""));
                }
                PopulateListControl(DropDownList1);
            }
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            // A key string that matches no item leaves the drop-down at its first item.
            ListItem item = DropDownList1.Items.FindByValue(ForeignKeyColumn.GetForeignKeyString(Row));
            if (item != null)
            {
                DropDownList1.SelectedValue = item.Value;
            }
        }

        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            // The empty string of [Not Set] becomes null, so the relationship is cleared and not
            // set to a key of "".
            ExtractForeignKey(dictionary, DropDownList1.SelectedValue == "" ? null : DropDownList1.SelectedValue);
            ExtractVisibility(dictionary);
        }

        public override CheckBox VisibilityControl
        {
            get
            {
                return CheckBox1;
            }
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
