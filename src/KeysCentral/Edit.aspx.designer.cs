namespace OblaNo.KeysCentral
{
    public partial class Edit
    {
        protected global::System.Web.DynamicData.DynamicDataManager DynamicDataManager1;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.DynamicData.DynamicValidator DetailsViewValidator;

        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;

        protected global::System.Web.UI.WebControls.Label ErrorMessagesLBL;

        protected global::System.Web.UI.WebControls.EntityDataSource DetailsDataSource;

        protected global::System.Web.UI.WebControls.QueryExtender DetailsQueryExtender;
    }
}
