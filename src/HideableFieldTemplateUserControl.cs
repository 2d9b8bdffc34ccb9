using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>
    /// Base of the field templates whose value is shown only while the row's visibility column
    /// (the "VisibilityColumn" UIHint argument) is set; in edit mode VisibilityControl, labelled with
    /// "VisibilityColumnPrompt", sets that column.
    /// </summary>
    public class HideableFieldTemplateUserControl : FieldTemplateUserControlWithUIHintArgs
    {
        public virtual CheckBox VisibilityControl
        {
            get { return null; }
        }

        protected string VisibilityColumn
        {
            get { return GetUIHintArg<string>("VisibilityColumn", null); }
        }

        /// <summary>The row's visibility column; true where there is none.</summary>
        protected bool IsVisibleValue
        {
            get { return VisibilityColumn == null || Row == null || Convert.ToBoolean(DataBinder.GetPropertyValue(Row, VisibilityColumn)); }
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            if (VisibilityControl != null)
            {
                VisibilityControl.Text = GetUIHintArg<string>("VisibilityColumnPrompt", "");
                VisibilityControl.Checked = Row != null && IsVisibleValue;
                VisibilityControl.Visible = VisibilityColumn != null;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Mode == DataBoundControlMode.ReadOnly && !IsVisibleValue)
                foreach (Control child in Controls)
                    child.Visible = false;
        }

        protected void ExtractVisibility(IOrderedDictionary dictionary)
        {
            if (VisibilityColumn != null && VisibilityControl != null)
                dictionary[VisibilityColumn] = VisibilityControl.Checked;
        }
    }
}
