namespace OblaNo
{
    public partial class ForeignKeyImage_EditField
    {
        protected global::OblaNo.PopupHelp PopupHelp1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    }
}
