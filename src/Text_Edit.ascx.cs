/*
 * Serves as a Dynamic Data edit template for text columns. Page_Load sizes the text box from the
 * column's metadata and UI hint arguments, and wires up the validators, watermark and suggestion
 * extender. ExtractValues writes the edited text back under the column name.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;

namespace OblaNo
{
    public partial class Text_EditField : FieldTemplateUserControlWithUIHintArgs
    {

        // Autosuggest example: http://asp.net/AJAX-Control-Toolkit/Samples/AutoComplete/AutoComplete.aspx      
        
        
        protected void Page_Load(object sender, EventArgs e)
        {
            TextBox1.MaxLength = Column.MaxLength;
            var displayWidth = GetUIHintArg<int>("DisplayWidth", 0);
            // An explicit DisplayWidth wins. Otherwise a column shorter than 20 characters gets a
            // box that wide (MaxLength 12 gives 12 columns), and longer columns keep the default
            // width.
            if (displayWidth > 0)
            {
                TextBox1.Columns = displayWidth;
            }
            else
            {
                // -- default can be overidden with UIHint="Text_Edit.displaywidth:xx
                if (Column.MaxLength < 20)
                    TextBox1.Columns = Column.MaxLength;                
            }
            TextBox1.ToolTip = Column.Description;  // add tooltip
            SetUpValidator(RequiredFieldValidator1);
            SetUpValidator(RegularExpressionValidator1);
            SetUpValidator(DynamicValidator1);

            if (Column.Prompt != null)
            {
                Watermark1.WatermarkText = Column.Prompt;
            }
            else
            {
                // With no prompt, the watermark is switched off rather than left showing empty
                // text.
                Watermark1.Enabled = false;
            }


            // Use setting in model file to configure autosuggesting extension
            if (Column.Attributes.OfType<SuggestAttribute>().FirstOrDefault() != null)
            {
                SuggestExtender1.Enabled = true;
                // ContextKey joins table and column with a comma (table Titles and column Name
                // give Titles,Name), and Limit caps how many suggestions come back.
                SuggestExtender1.ContextKey = String.Format("{0},{1}", Column.Attributes.OfType<SuggestAttribute>().FirstOrDefault().Table,
                                                    Column.Attributes.OfType<SuggestAttribute>().FirstOrDefault().Column);
                SuggestExtender1.CompletionSetCount = Column.Attributes.OfType<SuggestAttribute>().FirstOrDefault().Limit;
            }
        }
        
        
        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            // ConvertEditedValue applies the column's empty-string and null-display rules before
            // the value is stored under the column name.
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
