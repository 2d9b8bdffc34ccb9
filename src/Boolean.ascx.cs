/*
 * Shows a boolean column in one check box and, when the row is saved, writes the box's state back
 * under the column's name.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>A check box for a boolean column, read-only or edited.</summary>
    public class BooleanField : System.Web.DynamicData.FieldTemplateUserControl
    {
        protected CheckBox CheckBox1;

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            // The null test runs first so that a null value shows unchecked instead of failing the
            // cast.
            CheckBox1.Checked = FieldValue != null && (bool)FieldValue;
            CheckBox1.Enabled = Mode != System.Web.UI.WebControls.DataBoundControlMode.ReadOnly;
        }

        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            // Always writes true or false, so a null value that is saved back becomes false.
            dictionary[Column.Name] = CheckBox1.Checked;
        }

        public override Control DataControl
        {
            get
            {
                return CheckBox1;
            }
        }
    }
}
