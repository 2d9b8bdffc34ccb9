using System.Web.UI.WebControls;

namespace OblaNo
{
    /// <summary>
    /// Base of the field templates whose value is shown only while the row's visibility column
    /// (the "VisibilityColumn" UIHint argument) is set.
    /// </summary>
    public class HideableFieldTemplateUserControl : FieldTemplateUserControlWithUIHintArgs
    {
        public virtual CheckBox VisibilityControl
        {
            get { return null; }
        }
    }
}
