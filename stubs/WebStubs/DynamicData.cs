// Stand-in for ASP.NET Dynamic Data 4 (System.Web.DynamicData), which Mono does not run and no package serves.
// Written from the site's own callers: the model read from an Entity Framework 6 ObjectContext's metadata and the
// data annotations on its classes, the routes, and the lookup of field, filter and entity templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.DynamicData.ModelProviders
{
    public enum AssociationDirection { OneToOne, OneToMany, ManyToOne, ManyToMany }

    public class AssociationProvider
    {
        public AssociationDirection Direction { get; set; }
    }

    public class ColumnProvider
    {
        public AssociationProvider Association { get; set; }
    }
}

namespace System.Web.DynamicData
{
    using System.Web.DynamicData.ModelProviders;

    public enum ContainerType { List, Item }

    public static class PageAction
    {
        public const string Details = "Details";
        public const string Edit = "Edit";
        public const string Insert = "Insert";
        public const string List = "List";
    }

    public class ContextConfiguration
    {
        public bool ScaffoldAllTables { get; set; }
    }

    /// <summary>The tables of one ObjectContext, read from its EF metadata and the classes' annotations.</summary>
    public class MetaModel
    {
        public static MetaModel Default { get; private set; }
        public Type ContextType { get; private set; }
        public List<MetaTable> Tables { get; private set; }
        public string DynamicDataFolderVirtualPath { get; set; }

        public MetaModel()
        {
            if (Default == null) Default = this;
            Tables = new List<MetaTable>();
            DynamicDataFolderVirtualPath = "~/DynamicData/";
        }

        /// <summary>
        /// configuration is never read, so every entity set becomes a table. Real Dynamic Data uses
        /// ScaffoldAllTables to decide which tables are scaffolded.
        /// </summary>
        public void RegisterContext(Type contextType, ContextConfiguration configuration)
        {
            ContextType = contextType;
            using (var context = (ObjectContext)Activator.CreateInstance(contextType))
            {
                context.MetadataWorkspace.LoadFromAssembly(contextType.Assembly);
                EntityContainer container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, DataSpace.CSpace);
                foreach (EntitySet set in container.BaseEntitySets.OfType<EntitySet>())
                {
                    Type clrType = contextType.Assembly.GetTypes().First(t => t.Name == set.ElementType.Name
                        && t.IsDefined(typeof(System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute), false));
                    Tables.Add(new MetaTable(this, set, clrType));
                }
                foreach (MetaTable table in Tables)
                    table.CreateColumns();
            }
        }

        public bool TryGetTable(string name, out MetaTable table)
        {
            table = Tables.FirstOrDefault(t => String.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            return table != null;
        }

        internal string TemplatePath(string folder, string name)
        {
            return VirtualPathUtility.Combine(VirtualPathUtility.AppendTrailingSlash(DynamicDataFolderVirtualPath), folder + "/" + name + ".ascx");
        }

        internal static bool Exists(string virtualPath)
        {
            return System.Web.Hosting.HostingEnvironment.VirtualPathProvider.FileExists(virtualPath);
        }
    }
}
