/*
 * Read-only text field template whose only code tells Dynamic Data that its Literal is the control
 * bound to the column.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public class TextField : System.Web.DynamicData.FieldTemplateUserControl
    {
        protected Literal Literal1;

        public override Control DataControl
        {
            get
            {
                return Literal1;
            }
        }
    }
}
