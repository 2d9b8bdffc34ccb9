/*
 * Edit template for decimal columns. On every load it puts the column description in the text box
 * tooltip and configures four standard validators plus a DynamicValidator from the column
 * metadata. ExtractValues hands the typed text back to the data source under the column's name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public partial class Decimal_EditField : System.Web.DynamicData.FieldTemplateUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TextBox1.ToolTip = Column.Description;
            SetUpValidator(RequiredFieldValidator1);
            SetUpValidator(CompareValidator1);
            SetUpValidator(RegularExpressionValidator1);
            SetUpValidator(RangeValidator1);
            SetUpValidator(DynamicValidator1); // check the model
        }

        protected override void ExtractValues(System.Collections.Specialized.IOrderedDictionary dictionary)
        {
            // The raw text goes through ConvertEditedValue before being stored under Column.Name,
            // which is the key the data source reads when it updates the row.
            dictionary[Column.Name] = ConvertEditedValue(TextBox1.Text);
        }

        public override System.Web.UI.Control DataControl
        {
            get { return this.TextBox1; }
        }
    }
}
