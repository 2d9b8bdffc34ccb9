// Stand-in for Winthusiasm.HtmlEditor, which no package serves: the editor control with the Text the site reads.
using System.Web.UI.WebControls;

namespace Winthusiasm.HtmlEditor
{
    public class HtmlEditor : TextBox
    {
    }
}
