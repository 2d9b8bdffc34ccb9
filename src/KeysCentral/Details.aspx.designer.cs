namespace OblaNo.KeysCentral {
    
    
    public partial class Details : OblaNo.PageWithHideableControls {
        
        /// <summary>
        /// DynamicDataManager1 control.
        /// </summary>
        protected global::System.Web.DynamicData.DynamicDataManager DynamicDataManager1;
        
        /// <summary>
        /// UpdatePanel1 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        
        /// <summary>
        /// DetailsView1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        
        /// <summary>
        /// DetailsDataSource control.
        /// </summary>
        protected global::System.Web.UI.WebControls.EntityDataSource DetailsDataSource;
        
        /// <summary>
        /// DetailsQueryExtender control.
        /// </summary>
        protected global::System.Web.UI.WebControls.QueryExtender DetailsQueryExtender;
        
        /// <summary>
        /// ListHyperLink control.
        /// </summary>
        protected global::System.Web.DynamicData.DynamicHyperLink ListHyperLink;
        
        /// <summary>
        /// table field.
        /// </summary>
        protected global::System.Web.DynamicData.MetaTable table;
    }
}
