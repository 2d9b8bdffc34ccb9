/*
 * Edit template for a text column with a visibility check box. Page_Load sizes the text box from
 * the UIHint's DisplayWidth argument, shows the column description as a tooltip, and lets Dynamic
 * Data set up both validators from the column's metadata. On save, the converted text and the
 * box's state both go into the values dictionary.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>Edits a text column with the check box that makes it public.</summary>
    public class TextHideable_EditField : HideableFieldTemplateUserControl
    {
        protected TextBox TextBox1;
        protected CheckBox CheckBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;

        protected void Page_Load(object sender, EventArgs e)
        {
            var displayWidth = GetUIHintArg<int>("DisplayWidth", 0);
            // Zero, the fallback when the hint gives no DisplayWidth, leaves the text box at its
            // own width.
            if (displayWidth > 0)
            {
                TextBox1.Columns = displayWidth;
            }
            TextBox1.ToolTip = Column.Description;
            SetUpValidator(RequiredFieldValidator1);
            SetUpValidator(RegularExpressionValidator1);
        }

        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            // ConvertEditedValue turns the raw text into the value stored, for example an empty
            // box into null for a column that takes null.
            dictionary[Column.Name] = ConvertEditedValue(TextBox1.Text);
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
                return TextBox1;
            }
        }
    }
}
