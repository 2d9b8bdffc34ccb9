// Stand-in for the AjaxControlToolkit extenders the site uses; no package serves the toolkit here.
// Each extender renders a little script that does its work in the browser (AjaxControlToolkit.js, embedded).
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

[assembly: WebResource("AjaxControlToolkit.AjaxControlToolkit.js", "text/javascript")]

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        private bool _enabled = true;

        public string TargetControlID { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>The name of the script function that sets the extender up, and its options.</summary>
        protected abstract string Behavior { get; }
        protected abstract object Options { get; }

        protected string ClientIdOf(string id)
        {
            // A TargetControlID that names no control gives null here, so the script gets an empty
            // id; the toolkit's extenders instead throw when the target cannot be found.
            Control control = id == null ? null : NamingContainer.FindControl(id) ?? Page.FindControl(id);
            return control == null ? null : control.ClientID;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Enabled || !Visible) return;
            ScriptManager.RegisterClientScriptResource(this, typeof(ExtenderControlBase), "AjaxControlToolkit.AjaxControlToolkit.js");
            string script = String.Format("AjaxControlToolkit.{0}('{1}', {2});", Behavior, ClientIdOf(TargetControlID),
                new JavaScriptSerializer().Serialize(Options));
            ScriptManager.RegisterStartupScript(this, GetType(), ClientID, script, true);
        }
    }

    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }
        public string WatermarkCssClass { get; set; }
        protected override string Behavior { get { return "watermark"; } }
        protected override object Options { get { return new { text = WatermarkText, cssClass = WatermarkCssClass }; } }
    }

    public class AutoCompleteExtender : ExtenderControlBase
    {
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        /// <summary>
        /// Setting ContextKey here leaves UseContextKey false, unlike the toolkit, where assigning
        /// ContextKey turns UseContextKey on.
        /// </summary>
        public string ContextKey { get; set; }
        public bool UseContextKey { get; set; }
        public int CompletionSetCount { get; set; }
        public int MinimumPrefixLength { get; set; }
        protected override string Behavior { get { return "autoComplete"; } }

        protected override object Options
        {
            get
            {
                return new
                {
                    url = ResolveUrl(ServicePath) + "/" + ServiceMethod,
                    contextKey = UseContextKey ? ContextKey : null,
                    count = CompletionSetCount > 0 ? CompletionSetCount : 10,
                    minimum = MinimumPrefixLength > 0 ? MinimumPrefixLength : 3
                };
            }
        }
    }

    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }
        protected override string Behavior { get { return "collapsiblePanel"; } }

        protected override object Options
        {
            get { return new { expand = ClientIdOf(ExpandControlID), collapse = ClientIdOf(CollapseControlID), collapsed = Collapsed }; }
        }
    }
}
