namespace OblaNo.Secure.SendEmail
{
    public partial class KeyOwner
    {
        protected global::System.Web.UI.WebControls.Literal EmailToAddress;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox EmailFromAddressTBX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox SubjectTBX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::Winthusiasm.HtmlEditor.HtmlEditor HtmlEditor1;

        protected global::System.Web.UI.WebControls.Button SendBtn;

        protected global::System.Web.UI.WebControls.Button Cancel;

        protected global::System.Web.UI.WebControls.Label ResultLbl;
    }
}
