// Stand-in for EntityDataSource (System.Web.Entity), which Mono lacks and no package serves here.
// It reads an entity set of an Entity Framework 6 ObjectContext, with the Where, OrderBy and Include
// that a page declares, through EF6's own ObjectQuery (Entity SQL, "it" as the row alias).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.WebControls
{
    [ParseChildren(true), PersistChildren(false)]
    public class EntityDataSource : DataSourceControl
    {
        private readonly ParameterCollection _whereParameters = new ParameterCollection();
        private EntityDataSourceView _view;

        public string ConnectionString { get; set; }
        public string DefaultContainerName { get; set; }
        public string ContextTypeName { get; set; }
        public string EntitySetName { get; set; }
        public string EntityTypeFilter { get; set; }
        public string Include { get; set; }
        public string Where { get; set; }
        public string OrderBy { get; set; }
        public bool AutoGenerateWhereClause { get; set; }
        public bool AutoGenerateOrderByClause { get; set; }
        public bool EnableInsert { get; set; }
        public bool EnableUpdate { get; set; }
        public bool EnableDelete { get; set; }
        public bool EnableFlattening { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ParameterCollection WhereParameters { get { return _whereParameters; } }

        public event EventHandler<EntityDataSourceSelectedEventArgs> Selected;
        public event EventHandler<EntityDataSourceChangingEventArgs> Inserting;
        public event EventHandler<EntityDataSourceChangedEventArgs> Inserted;
        public event EventHandler<EntityDataSourceChangingEventArgs> Updating;
        public event EventHandler<EntityDataSourceChangedEventArgs> Updated;
        public event EventHandler<EntityDataSourceChangingEventArgs> Deleting;
        public event EventHandler<EntityDataSourceChangedEventArgs> Deleted;

        protected override DataSourceView GetView(string viewName)
        {
            return _view ?? (_view = new EntityDataSourceView(this));
        }

        protected override ICollection GetViewNames()
        {
            return new[] { "DefaultView" };
        }

        internal ObjectContext CreateContext()
        {
            Type contextType = BuildManager.GetType(ContextTypeName, true);
            return (ObjectContext)Activator.CreateInstance(contextType);
        }

        internal IEnumerable ExecuteSelect()
        {
            using (ObjectContext context = CreateContext())
            {
                object query = context.GetType().GetProperty(EntitySetName).GetValue(context, null);
                if (!String.IsNullOrEmpty(Include))
                {
                    foreach (string path in Include.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        query = Call(query, "Include", path.Trim());
                }
                if (!String.IsNullOrEmpty(Where))
                {
                    IOrderedDictionary values = WhereParameters.GetValues(HttpContext.Current, this);
                    ObjectParameter[] parameters = values.Cast<DictionaryEntry>()
                        .Select(v => new ObjectParameter((string)v.Key, v.Value ?? "")).ToArray();
                    query = Call(query, "Where", Where, parameters);
                }
                if (!String.IsNullOrEmpty(OrderBy))
                    query = Call(query, "OrderBy", OrderBy, new ObjectParameter[0]);

                ArrayList results = new ArrayList();
                foreach (object row in (IEnumerable)query)
                    results.Add(row);
                if (Selected != null)
                    Selected(this, new EntityDataSourceSelectedEventArgs(context, results));
                return results;
            }
        }

        private static object Call(object target, string method, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethods()
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return mi.Invoke(target, args);
        }
    }

    public class EntityDataSourceView : DataSourceView
    {
        private readonly EntityDataSource _owner;

        public EntityDataSourceView(EntityDataSource owner) : base(owner, "DefaultView")
        {
            _owner = owner;
        }

        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            return _owner.ExecuteSelect();
        }
    }

    public class EntityDataSourceSelectedEventArgs : EventArgs
    {
        public EntityDataSourceSelectedEventArgs(ObjectContext context, IEnumerable results)
        {
            Context = context;
            Results = results;
        }

        public ObjectContext Context { get; private set; }
        public IEnumerable Results { get; private set; }
        public Exception Exception { get; set; }
        public bool ExceptionHandled { get; set; }
    }

    public class EntityDataSourceChangingEventArgs : EventArgs
    {
        public ObjectContext Context { get; set; }
        public object Entity { get; set; }
        public Exception Exception { get; set; }
        public bool ExceptionHandled { get; set; }
        public bool Cancel { get; set; }
    }

    public class EntityDataSourceChangedEventArgs : EventArgs
    {
        public ObjectContext Context { get; set; }
        public object Entity { get; set; }
        public Exception Exception { get; set; }
        public bool ExceptionHandled { get; set; }
    }
}
