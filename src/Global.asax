<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.DynamicData" %>
<%@ Import Namespace="System.Web.Routing" %>
<script runat="server">
    public static MetaModel DefaultModel = new MetaModel();

    void Application_Start(object sender, EventArgs e)
    {
        // Every table of the EF model is scaffolded by the Dynamic Data pages.
        DefaultModel.RegisterContext(typeof(OblaNo.Model.OblaNoEntities), new ContextConfiguration { ScaffoldAllTables = true });
        RouteTable.Routes.Add(new DynamicDataRoute("{table}/{action}.aspx")
        {
            Constraints = new RouteValueDictionary(new { action = "List|Details|Edit|Insert" }),
            Model = DefaultModel
        });
    }
</script>
