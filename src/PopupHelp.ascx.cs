using System.Web.UI;

namespace OblaNo
{
    /// <summary>
    /// The help control that the field templates declare beside their inputs.
    /// </summary>
    public class PopupHelp : UserControl
    {
    }
}
