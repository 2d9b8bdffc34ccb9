/*
 * Read-only date/time field template whose DataControl is the Literal1 control, so Dynamic Data
 * treats that literal as the field's data control.
 */
namespace OblaNo
{
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.DynamicData;

    public partial class DateTimeField : System.Web.DynamicData.FieldTemplateUserControl
    {
        public override Control DataControl
        {
            get
            {
                return Literal1;
            }
        }
    }
}
