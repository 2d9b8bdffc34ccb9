namespace OblaNo
{
    public partial class FileUpload_EditField
    {
        protected PopupHelp PopupHelp1;

        protected global::System.Web.UI.WebControls.HyperLink FileLink1;

        protected global::System.Web.UI.WebControls.Button DeleteFileBtn;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadEdit1;
    }
}
