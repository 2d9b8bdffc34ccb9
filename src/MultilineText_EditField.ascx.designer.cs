namespace OblaNo
{
    public partial class MultilineText_EditField
    {
        protected PopupHelp PopupHelp1;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::AjaxControlToolkit.TextBoxWatermarkExtender Watermark1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        protected global::System.Web.DynamicData.DynamicValidator DynamicValidator1;
    }
}
