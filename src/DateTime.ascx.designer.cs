namespace OblaNo
{
    public partial class DateTimeField
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
