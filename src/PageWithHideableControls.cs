/*
 * Page base class that shows or hides a field by walking up from a control to its nearest ancestor
 * of a given type, by default the DetailsViewRow. It then toggles that ancestor's Visible, so the
 * whole row, label included, appears or disappears.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace OblaNo
{
    public class PageWithHideableControls : System.Web.UI.Page
    {
        public void ShowDataField(Control CtrlToShow)
        {
            ShowDataField(CtrlToShow, typeof(System.Web.UI.WebControls.DetailsViewRow));
        }

        public void ShowDataField(Control CtrlToShow, Type LevelToShow)
        {
            this.ChangeVisibilityOfDataField(CtrlToShow, LevelToShow, true);
        }

        public void HideDataField(Control CtrlToHide)
        {
            HideDataField(CtrlToHide, typeof(System.Web.UI.WebControls.DetailsViewRow));
        }

        public void HideDataField(Control CtrlToHide, Type LevelToHide)
        {
            this.ChangeVisibilityOfDataField(CtrlToHide, LevelToHide, false);
        }

        protected void ChangeVisibilityOfDataField(Control CtrlToChange, Type LevelToChangeAt, Boolean NewVisibilitySetting)
        {
            // Only an exact type match stops the walk, so a subclass of the level type is passed
            // over; running past the top gives null.
            while (CtrlToChange != null && !CtrlToChange.GetType().Equals(LevelToChangeAt))
            {
                CtrlToChange = CtrlToChange.Parent;
            }

            // A null control or no matching ancestor changes nothing, so callers may pass
            // FindFieldTemplate results directly.
            if (CtrlToChange != null)
            {
                CtrlToChange.Visible = NewVisibilitySetting;
            }
        }
    }
}
