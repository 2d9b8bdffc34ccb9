// Stand-in for ASP.NET Dynamic Data 4: the tables and columns of the model (see DynamicData.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.DynamicData.ModelProviders;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;
using AttributeCollection = System.ComponentModel.AttributeCollection;

namespace System.Web.DynamicData
{
    public class MetaTable
    {
        private readonly EntitySet _set;
        private AttributeCollection _attributes;

        internal MetaTable(MetaModel model, EntitySet set, Type entityType)
        {
            Model = model;
            _set = set;
            Name = set.Name;
            EntityType = entityType;
        }

        public MetaModel Model { get; private set; }
        public string Name { get; private set; }
        public Type EntityType { get; private set; }
        public string EntitySetName { get { return _set.Name; } }
        public ReadOnlyCollection<MetaColumn> Columns { get; private set; }
        public ReadOnlyCollection<MetaColumn> PrimaryKeyColumns { get; private set; }
        public string[] PrimaryKeyNames { get { return PrimaryKeyColumns.Select(c => c.Name).ToArray(); } }
        public bool IsReadOnly { get { return Attributes.OfType<ReadOnlyAttribute>().Any(a => a.IsReadOnly); } }
        public string ListActionPath { get { return GetActionPath(PageAction.List); } }

        public AttributeCollection Attributes
        {
            get
            {
                if (_attributes == null)
                {
                    var list = TypeDescriptor.GetAttributes(EntityType).Cast<Attribute>().ToList();
                    var metadata = EntityType.GetCustomAttributes(typeof(MetadataTypeAttribute), true).OfType<MetadataTypeAttribute>().FirstOrDefault();
                    if (metadata != null)
                        list.AddRange(metadata.MetadataClassType.GetCustomAttributes(true).OfType<Attribute>());
                    _attributes = new AttributeCollection(list.ToArray());
                }
                return _attributes;
            }
        }

        public string DisplayName
        {
            get
            {
                var name = Attributes.OfType<DisplayNameAttribute>().LastOrDefault(a => !String.IsNullOrEmpty(a.DisplayName));
                return name != null ? name.DisplayName : Name;
            }
        }

        /// <summary>The names of the navigation properties to a parent row, for Include.</summary>
        public string ForeignKeyColumnsNames
        {
            get { return String.Join(",", Columns.OfType<MetaForeignKeyColumn>().Select(c => c.Name)); }
        }

        public MetaColumn DisplayColumn
        {
            get
            {
                var attribute = Attributes.OfType<DisplayColumnAttribute>().LastOrDefault();
                if (attribute != null)
                    return GetColumn(attribute.DisplayColumn);
                return Columns.FirstOrDefault(c => c.ColumnType == typeof(string) && !(c is MetaForeignKeyColumn)) ?? PrimaryKeyColumns[0];
            }
        }

        public string SortColumnName
        {
            get
            {
                var attribute = Attributes.OfType<DisplayColumnAttribute>().LastOrDefault();
                return attribute != null && attribute.SortColumn != null ? attribute.SortColumn : DisplayColumn.Name;
            }
        }

        internal void CreateColumns()
        {
            var columns = new List<MetaColumn>();
            foreach (EdmProperty property in _set.ElementType.Properties)
                columns.Add(new MetaColumn(this, property.Name, property));
            foreach (NavigationProperty navigation in _set.ElementType.NavigationProperties)
            {
                MetaTable other = Model.Tables.First(t => t._set.ElementType.Name == navigation.ToEndMember.GetEntityType().Name);
                if (navigation.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.Many)
                    columns.Add(new MetaChildrenColumn(this, navigation.Name, other, navigation));
                else
                    columns.Add(new MetaForeignKeyColumn(this, navigation.Name, other, navigation));
            }
            Columns = new ReadOnlyCollection<MetaColumn>(columns);
            PrimaryKeyColumns = new ReadOnlyCollection<MetaColumn>(_set.ElementType.KeyMembers.Select(k => GetColumn(k.Name)).ToList());
        }

        public MetaColumn GetColumn(string columnName)
        {
            MetaColumn column;
            if (!TryGetColumn(columnName, out column))
                throw new InvalidOperationException("The table '" + Name + "' has no column named '" + columnName + "'.");
            return column;
        }

        public bool TryGetColumn(string columnName, out MetaColumn column)
        {
            column = Columns.FirstOrDefault(c => c.Name == columnName);
            return column != null;
        }

        public IEnumerable<MetaColumn> GetScaffoldColumns(DataBoundControlMode mode, ContainerType containerType)
        {
            return Columns.Where(c => c.Scaffold && !(mode == DataBoundControlMode.Insert && c is MetaChildrenColumn)
                                      && !(mode != DataBoundControlMode.ReadOnly && c.IsGenerated))
                .OrderBy(c => c.Order).ToList();
        }

        public object CreateContext()
        {
            return Activator.CreateInstance(Model.ContextType);
        }

        /// <summary>The rows of this table in the given context.</summary>
        public IQueryable GetQuery(object context)
        {
            return (IQueryable)context.GetType().GetProperty(EntitySetName).GetValue(context, null);
        }

        public string GetDisplayString(object row)
        {
            if (row == null)
                return String.Empty;
            if (EntityType.GetMethod("ToString", Type.EmptyTypes).DeclaringType == EntityType)
                return row.ToString();
            object value = DataBinder.GetPropertyValue(row, DisplayColumn.Name);
            return value == null ? String.Empty : value.ToString();
        }

        public IList<object> GetPrimaryKeyValues(object row)
        {
            return PrimaryKeyColumns.Select(c => DataBinder.GetPropertyValue(row, c.Name)).ToList();
        }

        public string GetPrimaryKeyString(object row)
        {
            return row == null ? String.Empty : String.Join(",", GetPrimaryKeyValues(row).Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
        }

        public string GetActionPath(string action)
        {
            return GetActionPath(action, (RouteValueDictionary)null);
        }

        public string GetActionPath(string action, object row)
        {
            var values = new RouteValueDictionary();
            if (row != null)
                foreach (MetaColumn key in PrimaryKeyColumns)
                    values[key.Name] = DataBinder.GetPropertyValue(row, key.Name);
            return GetActionPath(action, values);
        }

        /// <summary>"/{table}/{action}.aspx", with the given values in the query string.</summary>
        public string GetActionPath(string action, RouteValueDictionary routeValues)
        {
            // The path is always built from Name and the action as "~/{table}/{action}.aspx", with
            // the values as a query string, in this stub; Dynamic Data instead asks the registered
            // routes for the path, so route patterns set up for the model have no effect here.
            string path = VirtualPathUtility.ToAbsolute("~/" + Name + "/" + action + ".aspx");
            if (routeValues != null && routeValues.Count > 0)
                path += "?" + String.Join("&", routeValues.Where(v => v.Value != null)
                    .Select(v => HttpUtility.UrlEncode(v.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
            return path;
        }

        /// <summary>Foreign-key values named in the query string (such as regiontype.id=2), as the page was asked for.</summary>
        public IDictionary<string, object> GetColumnValuesFromRoute(HttpContext context)
        {
            var values = new Dictionary<string, object>();
            foreach (MetaForeignKeyColumn column in Columns.OfType<MetaForeignKeyColumn>())
                foreach (string name in column.ForeignKeyNames)
                    if (context.Request.QueryString[name] != null)
                        values[name] = context.Request.QueryString[name];
            return values;
        }
    }

    public class ReadOnlyCollection<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
    {
        public ReadOnlyCollection(IList<T> list) : base(list) { }
    }

    public class MetaColumn
    {
        private readonly EdmMember _member;

        internal MetaColumn(MetaTable table, string name, EdmMember member)
        {
            Table = table;
            Name = name;
            _member = member;
            PropertyInfo property = table.EntityType.GetProperty(name);
            ColumnType = property == null ? typeof(object) : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var list = property == null ? new List<Attribute>() : property.GetCustomAttributes(true).OfType<Attribute>().ToList();
            var metadata = table.EntityType.GetCustomAttributes(typeof(MetadataTypeAttribute), true).OfType<MetadataTypeAttribute>().FirstOrDefault();
            PropertyInfo described = metadata == null ? null : metadata.MetadataClassType.GetProperty(name);
            if (described != null)
                list.AddRange(described.GetCustomAttributes(true).OfType<Attribute>());
            Attributes = new AttributeCollection(list.ToArray());
            var edm = member as EdmProperty;
            if (edm != null)
            {
                IsNullable = edm.Nullable;
                Facet maxLength;
                if (edm.TypeUsage.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int)
                    MaxLength = (int)maxLength.Value;
                IsGenerated = edm.MetadataProperties.Any(p => p.Name.EndsWith("StoreGeneratedPattern") && Convert.ToString(p.Value) != "None");
            }
        }

        public MetaTable Table { get; private set; }
        public string Name { get; private set; }
        public Type ColumnType { get; protected set; }
        public AttributeCollection Attributes { get; private set; }
        public bool IsNullable { get; private set; }
        public bool IsGenerated { get; private set; }
        public int MaxLength { get; private set; }
        public bool IsLongString { get { return ColumnType == typeof(string) && (MaxLength == 0 || MaxLength > 255); } }
        public virtual ColumnProvider Provider { get { return new ColumnProvider(); } }
        /// <summary>
        /// This is always true in this stub, and a DisplayFormatAttribute on the column is never
        /// read for it, unlike Dynamic Data, which takes the value from that attribute's
        /// ConvertEmptyStringToNull.
        /// </summary>
        public bool ConvertEmptyStringToNull { get { return true; } }

        private DisplayAttribute Display { get { return Attributes.OfType<DisplayAttribute>().LastOrDefault(); } }

        public string DisplayName
        {
            get
            {
                if (Display != null && Display.GetName() != null) return Display.GetName();
                var name = Attributes.OfType<DisplayNameAttribute>().LastOrDefault();
                return name != null && !String.IsNullOrEmpty(name.DisplayName) ? name.DisplayName : Name;
            }
        }

        public string Description { get { return Display != null ? Display.GetDescription() : null; } }
        public string Prompt { get { return Display != null ? Display.GetPrompt() : null; } }
        public int Order { get { return Display != null && Display.GetOrder().HasValue ? Display.GetOrder().Value : 10000; } }

        public bool IsRequired
        {
            get
            {
                var foreignKey = this as MetaForeignKeyColumn;
                return Attributes.OfType<RequiredAttribute>().Any() || (foreignKey != null ? foreignKey.IsRequiredEnd
                    : !IsNullable && !(this is MetaChildrenColumn) && ColumnType == typeof(string));
            }
        }

        public bool IsReadOnly { get { return Attributes.OfType<ReadOnlyAttribute>().Any(a => a.IsReadOnly) || IsGenerated; } }

        public bool Scaffold
        {
            get
            {
                var scaffold = Attributes.OfType<ScaffoldColumnAttribute>().LastOrDefault();
                if (scaffold != null) return scaffold.Scaffold;
                return !IsGenerated;
            }
        }

        public string UIHint
        {
            get
            {
                var hint = Attributes.OfType<UIHintAttribute>().LastOrDefault(a => String.IsNullOrEmpty(a.PresentationLayer) || a.PresentationLayer == "WebForms");
                return hint == null ? null : hint.UIHint;
            }
        }

        public string FilterUIHint
        {
            get
            {
                var hint = Attributes.OfType<FilterUIHintAttribute>().LastOrDefault();
                return hint == null ? null : hint.FilterUIHint;
            }
        }

        public object DefaultValue
        {
            get
            {
                var value = Attributes.OfType<DefaultValueAttribute>().LastOrDefault();
                return value == null ? null : value.Value;
            }
        }

        public string DataFormatString
        {
            get
            {
                var format = Attributes.OfType<DisplayFormatAttribute>().LastOrDefault();
                return format == null ? null : format.DataFormatString;
            }
        }

        public string NullDisplayText
        {
            get
            {
                var format = Attributes.OfType<DisplayFormatAttribute>().LastOrDefault();
                return format == null ? null : format.NullDisplayText;
            }
        }

        /// <summary>A posted value in this column's type; null for null or empty.</summary>
        public object ConvertValue(object value)
        {
            if (value == null || value is string && (string)value == "")
                return null;
            if (ColumnType.IsInstanceOfType(value))
                return value;
            return TypeDescriptor.GetConverter(ColumnType).ConvertFrom(null, CultureInfo.CurrentCulture, value.ToString());
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A navigation property to a parent row.</summary>
    public class MetaForeignKeyColumn : MetaColumn
    {
        internal MetaForeignKeyColumn(MetaTable table, string name, MetaTable parent, NavigationProperty navigation) : base(table, name, navigation)
        {
            ParentTable = parent;
            ColumnType = parent.EntityType;
            IsRequiredEnd = navigation.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.One;
        }

        public MetaTable ParentTable { get; private set; }
        internal bool IsRequiredEnd { get; private set; }

        /// <summary>The names under which this column's key values travel: navigation.key, as "regiontype.id".</summary>
        public IList<string> ForeignKeyNames
        {
            get { return ParentTable.PrimaryKeyColumns.Select(k => Name + "." + k.Name).ToList(); }
        }

        public override ColumnProvider Provider
        {
            get { return new ColumnProvider { Association = new AssociationProvider { Direction = AssociationDirection.ManyToOne } }; }
        }

        public string GetForeignKeyString(object row)
        {
            object parent = row == null ? null : DataBinder.GetPropertyValue(row, Name);
            return ParentTable.GetPrimaryKeyString(parent);
        }

        public string GetForeignKeyDetailsPath(object row)
        {
            object parent = row == null ? null : DataBinder.GetPropertyValue(row, Name);
            return parent == null ? null : ParentTable.GetActionPath(PageAction.Details, parent);
        }
    }

    /// <summary>A navigation property to the child rows.</summary>
    public class MetaChildrenColumn : MetaColumn
    {
        private readonly NavigationProperty _navigation;

        internal MetaChildrenColumn(MetaTable table, string name, MetaTable child, NavigationProperty navigation) : base(table, name, navigation)
        {
            ChildTable = child;
            _navigation = navigation;
        }

        public MetaTable ChildTable { get; private set; }

        /// <summary>The child table's column that points back at this table.</summary>
        public MetaForeignKeyColumn ColumnInOtherTable
        {
            get
            {
                return ChildTable.Columns.OfType<MetaForeignKeyColumn>().FirstOrDefault(c => c.ParentTable == Table
                    && ChildTable.EntityType.GetProperty(c.Name).GetCustomAttributes(typeof(System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute), false)
                        .Cast<System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute>().Any(a => a.RelationshipName == _navigation.RelationshipType.Name));
            }
        }

        public override ColumnProvider Provider
        {
            get { return new ColumnProvider { Association = new AssociationProvider { Direction = AssociationDirection.OneToMany } }; }
        }

        public string GetChildrenListPath(object row)
        {
            var values = new RouteValueDictionary();
            MetaForeignKeyColumn back = ColumnInOtherTable;
            if (back != null && row != null)
                for (int i = 0; i < Table.PrimaryKeyColumns.Count; i++)
                    values[back.ForeignKeyNames[i]] = DataBinder.GetPropertyValue(row, Table.PrimaryKeyColumns[i].Name);
            return ChildTable.GetActionPath(PageAction.List, values);
        }
    }
}
