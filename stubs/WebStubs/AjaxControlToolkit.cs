// Stand-in for the AjaxControlToolkit extenders the site uses; no package serves the toolkit here.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
        public bool Enabled { get; set; }
    }

    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }
        public string WatermarkCssClass { get; set; }
    }

    public class AutoCompleteExtender : ExtenderControlBase
    {
        public string ServicePath { get; set; }
        public string ServiceMethod { get; set; }
        public string ContextKey { get; set; }
        public bool UseContextKey { get; set; }
        public int CompletionSetCount { get; set; }
        public int MinimumPrefixLength { get; set; }
    }

    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }
        public bool ClientState { get; set; }
    }
}
