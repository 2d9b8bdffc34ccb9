// Stand-in for ASP.NET Dynamic Data 4 (System.Web.DynamicData), which Mono does not run and no package serves.
// Written from the site's own callers; it holds the types and members those callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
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

    public class MetaModel
    {
        public static MetaModel Default { get; private set; }
        public Type ContextType { get; private set; }

        public MetaModel() { if (Default == null) Default = this; }

        public void RegisterContext(Type contextType, ContextConfiguration configuration)
        {
            ContextType = contextType;
        }
    }

    public class MetaTable
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Type EntityType { get; set; }
        public string ForeignKeyColumnsNames { get; set; }
        public bool IsReadOnly { get; set; }
        public string ListActionPath { get { return GetActionPath(PageAction.List); } }
        public ReadOnlyCollection<MetaColumn> Columns { get; set; }
        public ReadOnlyCollection<MetaColumn> PrimaryKeyColumns { get; set; }

        public string GetActionPath(string action) { return GetActionPath(action, (RouteValueDictionary)null); }
        public string GetActionPath(string action, RouteValueDictionary routeValues) { throw new NotImplementedException(); }
        public object CreateContext() { throw new NotImplementedException(); }
        public string GetDisplayString(object row) { throw new NotImplementedException(); }
        public IEnumerable<MetaColumn> GetScaffoldColumns(DataBoundControlMode mode, ContainerType containerType) { throw new NotImplementedException(); }
        public IDictionary<string, object> GetColumnValuesFromRoute(HttpContext context) { throw new NotImplementedException(); }
    }

    public class ReadOnlyCollection<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
    {
        public ReadOnlyCollection(IList<T> list) : base(list) { }
    }

    public class MetaColumn
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Prompt { get; set; }
        public MetaTable Table { get; set; }
        public Type ColumnType { get; set; }
        public System.ComponentModel.AttributeCollection Attributes { get; set; }
        public bool IsRequired { get; set; }
        public bool Scaffold { get; set; }
        public bool IsLongString { get; set; }
        public int MaxLength { get; set; }
        public ColumnProvider Provider { get; set; }
    }

    public class MetaForeignKeyColumn : MetaColumn
    {
        public MetaTable ParentTable { get; set; }
        public string GetForeignKeyString(object row) { throw new NotImplementedException(); }
    }

    public class MetaChildrenColumn : MetaColumn
    {
        public MetaTable ChildTable { get; set; }
    }

    public class DynamicDataRouteHandler
    {
        public static MetaTable GetRequestMetaTable(HttpContext httpContext) { throw new NotImplementedException(); }
    }

    public static class DynamicDataExtensions
    {
        public static void SetMetaTable(this INamingContainer control, MetaTable table) { }
        public static void SetMetaTable(this INamingContainer control, MetaTable table, IDictionary<string, object> defaultValues) { }
        public static IDictionary<string, object> GetDefaultValues(this INamingContainer control) { throw new NotImplementedException(); }
        public static Control FindFieldTemplate(this Control control, string columnName) { throw new NotImplementedException(); }
    }

    public class FieldTemplateUserControl : UserControl
    {
        public MetaColumn Column { get; set; }
        public MetaTable Table { get { return Column == null ? null : Column.Table; } }
        public DataBoundControlMode Mode { get; set; }
        public ContainerType ContainerType { get; set; }
        public object Row { get; set; }
        public virtual object FieldValue { get; set; }
        public virtual string FieldValueString { get { return FieldValue == null ? "" : FieldValue.ToString(); } }
        public virtual string FieldValueEditString { get { return FieldValueString; } }
        public System.ComponentModel.AttributeCollection MetadataAttributes { get { return Column.Attributes; } }
        public MetaForeignKeyColumn ForeignKeyColumn { get { return Column as MetaForeignKeyColumn; } }
        public MetaChildrenColumn ChildrenColumn { get { return Column as MetaChildrenColumn; } }
        public string ForeignKeyPath { get { throw new NotImplementedException(); } }
        public string ChildrenPath { get { throw new NotImplementedException(); } }
        public virtual Control DataControl { get { return null; } }

        protected string BuildForeignKeyPath(string path) { throw new NotImplementedException(); }
        protected string BuildChildrenPath(string path) { throw new NotImplementedException(); }
        public virtual string FormatFieldValue(object fieldValue) { return fieldValue == null ? "" : fieldValue.ToString(); }
        protected object ConvertEditedValue(string value) { throw new NotImplementedException(); }
        protected void SetUpValidator(BaseValidator validator) { }
        protected void PopulateListControl(ListControl listControl) { throw new NotImplementedException(); }
        protected void ExtractForeignKey(IDictionary dictionary, string selectedValue) { throw new NotImplementedException(); }
        protected virtual void ExtractValues(IOrderedDictionary dictionary) { }
    }

    public abstract class QueryableFilterUserControl : UserControl
    {
        public MetaColumn Column { get; set; }
        public IDictionary<string, object> DefaultValues { get; set; }
        public virtual Control FilterControl { get { return null; } }
        public string DefaultValue { get; set; }
        public abstract IQueryable GetQueryable(IQueryable source);
        protected void OnFilterChanged() { }
        public static IQueryable ApplyEqualityFilter(IQueryable source, string propertyName, object value) { throw new NotImplementedException(); }
    }

    public class EntityTemplateUserControl : UserControl
    {
        public MetaTable Table { get; set; }
        public DataBoundControlMode Mode { get; set; }
        public ContainerType ContainerType { get; set; }
    }

    public class EntityTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(INamingContainer))]
        public ITemplate ItemTemplate { get; set; }
    }

    public class DynamicControl : Control
    {
        public string DataField { get; set; }
        public DataBoundControlMode Mode { get; set; }
        public Control FieldTemplate { get; set; }
    }

    public class DynamicField : DataControlField
    {
        public string DataField { get; set; }
        public string UIHint { get; set; }
        protected override DataControlField CreateField() { return new DynamicField(); }
    }

    public class DynamicValidator : BaseValidator
    {
        protected override bool EvaluateIsValid() { return true; }
    }

    public class DynamicHyperLink : HyperLink
    {
        public string Action { get; set; }
    }

    public class DynamicFilter : Control
    {
        public string DataField { get; set; }
        public string FilterUIHint { get; set; }
        public Control FilterTemplate { get; set; }
        public event EventHandler FilterChanged;
    }

    public class QueryableFilterRepeater : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(INamingContainer))]
        public ITemplate ItemTemplate { get; set; }
        public string DynamicFilterContainerId { get; set; }
    }

    public class DynamicEntity : Control
    {
        public DataBoundControlMode Mode { get; set; }
    }

    public class DynamicDataManager : Control
    {
        public bool AutoLoadForeignKeys { get; set; }
    }
}
