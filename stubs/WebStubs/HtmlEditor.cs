// Stand-in for Winthusiasm.HtmlEditor, which no package serves: a multi-line box whose Text is the message's HTML.
using System.Web.UI.WebControls;

namespace Winthusiasm.HtmlEditor
{
    public class HtmlEditor : TextBox
    {
        public HtmlEditor()
        {
            TextMode = TextBoxMode.MultiLine;
            Rows = 10;
            Columns = 60;
        }
    }
}
