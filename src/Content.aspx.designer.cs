namespace OblaNo
{
    public partial class Content
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.WebControls.Label HelpContextID;

        protected global::System.Web.UI.WebControls.EntityDataSource PageContentsLDS;

        protected global::System.Web.UI.WebControls.FormView PageContentDLS;
    }
}
