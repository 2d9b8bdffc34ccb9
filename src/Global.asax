<%@ Application Language="C#" %>
<%@ Import Namespace="System.Web.DynamicData" %>
<script runat="server">
    public static MetaModel DefaultModel = new MetaModel();

    void Application_Start(object sender, EventArgs e)
    {
        // Every table of the EF model is scaffolded by the Dynamic Data pages.
        DefaultModel.RegisterContext(typeof(OblaNo.Model.OblaNoEntities), new ContextConfiguration { ScaffoldAllTables = true });
    }
</script>
