/*
 * Edit template for integer columns. Every load applies a DisplayWidth UI hint to the text box and
 * uses the column description as the tooltip. It also configures five validators from column
 * metadata and either shows the column prompt as a watermark or turns the watermark off.
 * ExtractValues passes the raw text through ConvertEditedValue and stores it under the column
 * name.
 */
using System;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public class Integer_EditField : FieldTemplateUserControlWithUIHintArgs
    {
        protected PopupHelp PopupHelp1;
        protected TextBox TextBox1;
        protected AjaxControlToolkit.TextBoxWatermarkExtender Watermark1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CompareValidator CompareValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RangeValidator RangeValidator1;
        protected DynamicValidator DynamicValidator1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A hint of 0 or less keeps the width set in markup.
            int displayWidth = this.GetUIHintArg<int>("DisplayWidth", 0);

            if (displayWidth > 0)
            {
                TextBox1.Columns = displayWidth;
            }

            TextBox1.ToolTip = Column.Description;

            SetUpValidator(RequiredFieldValidator1);
            SetUpValidator(CompareValidator1);
            SetUpValidator(RegularExpressionValidator1);
            SetUpValidator(RangeValidator1);
            SetUpValidator(DynamicValidator1);

            //Make sure that we only display prompt text if it has some contents
            if (Column.Prompt != null)
            {
                // Only a null prompt disables the watermark; an empty, non-null prompt is still
                // applied.
                Watermark1.WatermarkText = Column.Prompt;
            }
            else
            {
                //Otherwise disable the watermark control and allow the user text to show
                Watermark1.Enabled = false;
            }
        }

        protected override void ExtractValues(System.Collections.Specialized.IOrderedDictionary dictionary)
        {
            // The text is converted for the column before storing, instead of being saved as a
            // string.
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
