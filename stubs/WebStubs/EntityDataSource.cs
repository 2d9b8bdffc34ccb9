// Stand-in for EntityDataSource (System.Web.Entity), which Mono lacks and no package serves here.
// It reads and changes an entity set of an Entity Framework 6 ObjectContext: Where (Entity SQL, "it" as the row
// alias) with parameters, Include, OrderBy, the page's sort and paging, the QueryExtenders that target it, and
// insert, update and delete with their events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.WebControls
{
    [ParseChildren(true), PersistChildren(false)]
    public class EntityDataSource : DataSourceControl
    {
        private readonly ParameterCollection _whereParameters = new ParameterCollection();
        private EntityDataSourceView _view;

        public string ContextTypeName { get; set; }
        public string EntitySetName { get; set; }
        public string EntityTypeFilter { get; set; }
        public string Include { get; set; }
        public string Where { get; set; }
        private string _orderBy;

        /// <summary>Setting it, even to the same value, has the data-bound controls read again.</summary>
        public string OrderBy
        {
            get { return _orderBy; }
            set
            {
                _orderBy = value;
                RaiseDataSourceChangedEvent(EventArgs.Empty);
            }
        }
        public bool EnableInsert { get; set; }
        /// <summary>
        /// EnableInsert, EnableUpdate and EnableDelete are never read in this stub. The real
        /// EntityDataSource uses them to decide what the view may do.
        /// </summary>
        public bool EnableUpdate { get; set; }
        public bool EnableDelete { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ParameterCollection WhereParameters { get { return _whereParameters; } }

        public event EventHandler<EntityDataSourceSelectedEventArgs> Selected;
        public event EventHandler<EntityDataSourceChangingEventArgs> Inserting;
        public event EventHandler<EntityDataSourceChangedEventArgs> Inserted;
        public event EventHandler<EntityDataSourceChangingEventArgs> Updating;
        public event EventHandler<EntityDataSourceChangedEventArgs> Updated;
        public event EventHandler<EntityDataSourceChangingEventArgs> Deleting;
        public event EventHandler<EntityDataSourceChangedEventArgs> Deleted;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            WhereParameters.ParametersChanged += (s, a) => RaiseDataSourceChangedEvent(EventArgs.Empty);
            Page.LoadComplete += (s, a) => WhereParameters.UpdateValues(HttpContext.Current, this);
        }

        protected override DataSourceView GetView(string viewName)
        {
            return _view ?? (_view = new EntityDataSourceView(this));
        }

        protected override ICollection GetViewNames()
        {
            return new[] { "DefaultView" };
        }

        public void Changed()
        {
            RaiseDataSourceChangedEvent(EventArgs.Empty);
        }

        internal ObjectContext CreateContext()
        {
            MetaTable table = DynamicDataRouteHandler.GetRequestMetaTable(HttpContext.Current);
            Type contextType = ContextTypeName != null ? BuildManager.GetType(ContextTypeName, true) : table.Model.ContextType;
            return (ObjectContext)Activator.CreateInstance(contextType);
        }

        /// <summary>The entity set: EntitySetName, or the one whose type EntityTypeFilter names.</summary>
        internal string SetName(ObjectContext context)
        {
            if (!String.IsNullOrEmpty(EntitySetName))
                return EntitySetName;
            var container = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace);
            return container.BaseEntitySets.First(s => s.ElementType.Name == EntityTypeFilter).Name;
        }

        internal IQueryable Query(ObjectContext context)
        {
            object query = context.GetType().GetProperty(SetName(context)).GetValue(context, null);
            if (!String.IsNullOrEmpty(Include))
                foreach (string path in Include.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    query = Call(query, "Include", path.Trim());
            IOrderedDictionary values = WhereParameters.GetValues(HttpContext.Current, this);
            if (!String.IsNullOrEmpty(Where))
            {
                ObjectParameter[] parameters = values.Cast<DictionaryEntry>()
                    .Select(v => new ObjectParameter((string)v.Key, v.Value ?? "")).ToArray();
                query = Call(query, "Where", Where, parameters);
            }
            if (!String.IsNullOrEmpty(OrderBy))
                query = Call(query, "OrderBy", OrderBy.StartsWith("it.") ? OrderBy : "it." + OrderBy, new ObjectParameter[0]);
            IQueryable result = (IQueryable)query;
            foreach (QueryExtender extender in Page.FindAllControls<QueryExtender>().Where(q => q.TargetControlID == ID))
                result = extender.Apply(result);
            return result;
        }

        private static object Call(object target, string method, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return mi.Invoke(target, args);
        }

        internal IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            ObjectContext context = CreateContext();
            IQueryable query = Query(context);
            if (arguments.RetrieveTotalRowCount)
                arguments.TotalRowCount = (int)typeof(Queryable).GetMethods().First(m => m.Name == "Count" && m.GetParameters().Length == 1)
                    .MakeGenericMethod(query.ElementType).Invoke(null, new object[] { query });
            string sort = arguments.SortExpression;
            if (!String.IsNullOrEmpty(sort))
            {
                bool first = true;
                foreach (string part in sort.Split(','))
                {
                    string[] words = part.Trim().Split(' ');
                    query = QueryHelper.OrderBy(query, words[0], words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase), !first);
                    first = false;
                }
            }
            if (arguments.MaximumRows > 0)
            {
                if (String.IsNullOrEmpty(sort) && String.IsNullOrEmpty(OrderBy) && !(query.Expression is System.Linq.Expressions.MethodCallExpression
                        && ((System.Linq.Expressions.MethodCallExpression)query.Expression).Method.Name.StartsWith("OrderBy")))
                    query = QueryHelper.OrderBy(query, context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace)
                        .BaseEntitySets[SetName(context)].ElementType.KeyMembers[0].Name, false);
                query = PageQuery(query, arguments.StartRowIndex, arguments.MaximumRows);
            }
            var results = new ArrayList();
            foreach (object row in query)
                results.Add(row);
            if (Selected != null)
                Selected(this, new EntityDataSourceSelectedEventArgs(context, results));
            return results;
        }

        private static IQueryable PageQuery(IQueryable query, int skip, int take)
        {
            var skipped = typeof(Queryable).GetMethods().First(m => m.Name == "Skip" && m.GetParameters()[1].ParameterType == typeof(int)).MakeGenericMethod(query.ElementType);
            var taken = typeof(Queryable).GetMethods().First(m => m.Name == "Take" && m.GetParameters()[1].ParameterType == typeof(int)).MakeGenericMethod(query.ElementType);
            return (IQueryable)taken.Invoke(null, new object[] { skipped.Invoke(null, new object[] { query, skip }), take });
        }

        /// <summary>Sets an entity's values: scalar properties by name, references by "navigation.key".</summary>
        internal static void Apply(ObjectContext context, object entity, IDictionary values)
        {
            foreach (DictionaryEntry value in values)
            {
                string name = (string)value.Key;
                int dot = name.IndexOf('.');
                if (dot > 0)
                {
                    if (value.Value == null || value.Value as string == "")
                    {
                        PropertyInfo navigation = entity.GetType().GetProperty(name.Substring(0, dot));
                        navigation.SetValue(entity, null, null);
                        continue;
                    }
                    Type target = entity.GetType().GetProperty(name.Substring(0, dot)).PropertyType;
                    var set = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace)
                        .BaseEntitySets.OfType<System.Data.Entity.Core.Metadata.Edm.EntitySet>().First(s => s.ElementType.Name == target.Name);
                    string keyName = name.Substring(dot + 1);
                    Type keyType = set.ElementType.KeyMembers[keyName].TypeUsage.EdmType.Name == "Int32" ? typeof(int) : typeof(long);
                    var key = new EntityKey(context.DefaultContainerName + "." + set.Name, keyName, Convert.ChangeType(value.Value, keyType, CultureInfo.InvariantCulture));
                    PropertyInfo nav = entity.GetType().GetProperty(name.Substring(0, dot));
                    nav.SetValue(entity, context.GetObjectByKey(key), null);
                    continue;
                }
                PropertyInfo property = entity.GetType().GetProperty(name);
                if (property == null || !property.CanWrite || property.PropertyType.IsGenericType && typeof(RelatedEnd).IsAssignableFrom(property.PropertyType))
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object converted = value.Value == null || value.Value as string == "" && type != typeof(string) ? null
                    : type.IsInstanceOfType(value.Value) ? value.Value
                    : TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.CurrentCulture, value.Value.ToString());
                if (converted == null && property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null)
                    continue;
                if (!Equals(property.GetValue(entity, null), converted))
                    property.SetValue(entity, converted, null);
            }
        }

        internal object Find(ObjectContext context, IDictionary keys)
        {
            var key = new EntityKey(context.DefaultContainerName + "." + SetName(context),
                keys.Cast<DictionaryEntry>().Select(k => new KeyValuePair<string, object>((string)k.Key, Key(context, (string)k.Key, k.Value))));
            return context.GetObjectByKey(key);
        }

        private object Key(ObjectContext context, string name, object value)
        {
            var member = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace)
                .BaseEntitySets[SetName(context)].ElementType.KeyMembers[name];
            return Convert.ChangeType(value, member.TypeUsage.EdmType.Name == "Int32" ? typeof(int) : typeof(long), CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a change: the before-event, the change and SaveChanges, the after-event with any exception.</summary>
        internal int Change(EventHandler<EntityDataSourceChangingEventArgs> before, EventHandler<EntityDataSourceChangedEventArgs> after,
            Func<ObjectContext, object> prepare, Action<ObjectContext, object> change)
        {
            ObjectContext context = CreateContext();
            object entity = null;
            Exception failure = null;
            try
            {
                entity = prepare(context);
                var changing = new EntityDataSourceChangingEventArgs { Context = context, Entity = entity };
                if (before != null) before(this, changing);
                if (changing.Cancel) return 0;
                change(context, entity);
                context.SaveChanges();
            }
            catch (Exception e)
            {
                failure = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            }
            var changed = new EntityDataSourceChangedEventArgs { Context = context, Entity = entity, Exception = failure };
            if (after != null) after(this, changed);
            if (failure != null && !changed.ExceptionHandled)
                throw new InvalidOperationException(failure.Message, failure);
            Changed();
            return failure == null ? 1 : 0;
        }

        internal int Insert(IDictionary values)
        {
            return Change(Inserting, Inserted, context =>
            {
                string set = SetName(context);
                Type type = context.GetType().GetProperty(set).PropertyType.GetGenericArguments()[0];
                object entity = Activator.CreateInstance(type);
                Apply(context, entity, values);
                return entity;
            }, (context, entity) => context.AddObject(SetName(context), entity));
        }

        internal int Update(IDictionary keys, IDictionary values)
        {
            return Change(Updating, Updated, context => Find(context, keys), (context, entity) => Apply(context, entity, values));
        }

        internal int Delete(IDictionary keys)
        {
            return Change(Deleting, Deleted, context => Find(context, keys), (context, entity) => context.DeleteObject(entity));
        }
    }

    public static class ControlSearch
    {
        public static IEnumerable<T> FindAllControls<T>(this Control root) where T : Control
        {
            if (root is T) yield return (T)root;
            foreach (Control child in root.Controls)
                foreach (T found in FindAllControls<T>(child))
                    yield return found;
        }
    }

    public class EntityDataSourceView : DataSourceView
    {
        private readonly EntityDataSource _owner;

        public EntityDataSourceView(EntityDataSource owner) : base(owner, "DefaultView")
        {
            _owner = owner;
        }

        public override bool CanSort { get { return true; } }
        public override bool CanPage { get { return true; } }
        public override bool CanRetrieveTotalRowCount { get { return true; } }
        /// <summary>
        /// CanInsert, CanUpdate and CanDelete always return true here. The real
        /// EntityDataSourceView reports its owner's EnableInsert, EnableUpdate and EnableDelete
        /// instead.
        /// </summary>
        public override bool CanInsert { get { return true; } }
        public override bool CanUpdate { get { return true; } }
        public override bool CanDelete { get { return true; } }

        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            return _owner.ExecuteSelect(arguments);
        }

        protected override int ExecuteInsert(IDictionary values)
        {
            return _owner.Insert(values);
        }

        protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
        {
            // oldValues is ignored, so an update here only finds the row by key and applies the
            // new values. The real view can use the original values to check for concurrent
            // changes.
            return _owner.Update(keys, values);
        }

        protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues)
        {
            return _owner.Delete(keys);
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
