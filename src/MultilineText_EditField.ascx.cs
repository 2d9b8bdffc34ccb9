/*
 * Edit template for multi-line text columns that sizes and labels its text box from the column
 * metadata and UIHint arguments. It also wires its validators to the column and writes the edited
 * text back under the column's name.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;

namespace OblaNo
{
    /// <summary>
    /// Partial customizations to the MultilineText_Edit UserControl
    /// </summary>
    public partial class MultilineText_EditField : FieldTemplateUserControlWithUIHintArgs
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TextBox1.MaxLength = Column.MaxLength;
            // Apply desired Columns (and never exceed the MaxLength)
            int desiredColumns = this.GetUIHintArg<int>("DisplayWidth", 0);
            // A positive DisplayWidth hint sets the width directly. Otherwise only short columns
            // are narrowed, so MaxLength 12 gives 12 columns while MaxLength 200 keeps the width
            // set in markup.
            if (desiredColumns > 0)
            {
                TextBox1.Columns = desiredColumns;
            }
            else
            {
                if (Column.MaxLength < 20)
                    TextBox1.Columns = Column.MaxLength;
            }

            // Put the column description as a tooltip
            TextBox1.ToolTip = Column.Description;

            // Setup Required and RegularExpression validators
            SetUpValidator(RequiredFieldValidator1);
            SetUpValidator(RegularExpressionValidator1);
            SetUpValidator(DynamicValidator1);

            // Setup TextBox Watermark usage
            if (Column.Prompt != null)
            {
                Watermark1.WatermarkText = Column.Prompt;
            }
            else
            {
                // With no prompt there is no watermark text to keep, so the extender's view state
                // is turned off.
                Watermark1.ViewStateMode = ViewStateMode.Disabled;
            }
        }

        protected override void ExtractValues(System.Collections.Specialized.IOrderedDictionary dictionary)
        {
            // The base template's ConvertEditedValue converts the raw text first, so the stored
            // value can differ from what was typed, for example empty text becoming null under the
            // column's settings.
            dictionary[Column.Name] = ConvertEditedValue(TextBox1.Text);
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
