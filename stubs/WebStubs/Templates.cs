// Stand-in for ASP.NET Dynamic Data 4: the field, filter and entity template bases and their hosts (see DynamicData.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using AttributeCollection = System.ComponentModel.AttributeCollection;

namespace System.Web.DynamicData
{
    /// <summary>Base of the field templates: the column, the row and its value, and what an edit template gives back.</summary>
    public class FieldTemplateUserControl : UserControl, IBindableControl
    {
        private object _row;
        private bool _rowFound;

        public MetaColumn Column { get; set; }
        public MetaTable Table { get { return Column == null ? null : Column.Table; } }
        public DataBoundControlMode Mode { get; set; }
        public virtual Control DataControl { get { return null; } }
        public AttributeCollection MetadataAttributes { get { return Column.Attributes; } }
        public MetaForeignKeyColumn ForeignKeyColumn { get { return Column as MetaForeignKeyColumn; } }
        public MetaChildrenColumn ChildrenColumn { get { return Column as MetaChildrenColumn; } }

        /// <summary>The row being shown; null while inserting.</summary>
        public object Row
        {
            get
            {
                if (!_rowFound)
                {
                    _row = Mode == DataBoundControlMode.Insert ? null : DynamicDataExtensions.FindDataItem(this);
                    _rowFound = _row != null;
                }
                return _row;
            }
        }

        public virtual object FieldValue
        {
            get
            {
                if (Row == null)
                    return Column.DefaultValue;
                return DataBinder.GetPropertyValue(Row, Column.Name);
            }
        }

        public virtual string FieldValueString { get { return FormatFieldValue(FieldValue); } }
        public virtual string FieldValueEditString { get { return FieldValue == null ? "" : Convert.ToString(FieldValue, CultureInfo.CurrentCulture); } }

        public virtual string FormatFieldValue(object fieldValue)
        {
            if (fieldValue == null || fieldValue is string && (string)fieldValue == "")
                return Column.NullDisplayText ?? "";
            return String.IsNullOrEmpty(Column.DataFormatString) ? Convert.ToString(fieldValue, CultureInfo.CurrentCulture)
                : String.Format(CultureInfo.CurrentCulture, Column.DataFormatString, fieldValue);
        }

        public string ForeignKeyPath
        {
            get { return ForeignKeyColumn == null ? null : ForeignKeyColumn.GetForeignKeyDetailsPath(Row); }
        }

        public string ChildrenPath
        {
            get { return ChildrenColumn == null ? null : ChildrenColumn.GetChildrenListPath(Row); }
        }

        protected string BuildForeignKeyPath(string path)
        {
            return path + (path.Contains("?") ? "&" : "?") + String.Join("&", ForeignKeyColumn.ParentTable.PrimaryKeyColumns.Select(k =>
                k.Name + "=" + HttpUtility.UrlEncode(Convert.ToString(DataBinder.GetPropertyValue(FieldValue, k.Name), CultureInfo.InvariantCulture))));
        }

        protected string BuildChildrenPath(string path)
        {
            string list = ChildrenPath;
            int query = list.IndexOf('?');
            return query < 0 ? path : path + (path.Contains("?") ? "&" : "?") + list.Substring(query + 1);
        }

        protected object ConvertEditedValue(string value)
        {
            return String.IsNullOrEmpty(value) && Column.ConvertEmptyStringToNull ? null : value;
        }

        /// <summary>Sets a validator up for this column: enabled where the column asks for it, with the column's message.</summary>
        protected void SetUpValidator(BaseValidator validator)
        {
            if (validator == null) return;
            string name = Column.DisplayName;
            if (validator is RequiredFieldValidator)
            {
                var required = Column.Attributes.OfType<RequiredAttribute>().FirstOrDefault() ?? new RequiredAttribute();
                validator.Enabled = Column.IsRequired;
                validator.ErrorMessage = required.FormatErrorMessage(name);
            }
            else if (validator is RegularExpressionValidator)
            {
                var regex = Column.Attributes.OfType<RegularExpressionAttribute>().FirstOrDefault();
                validator.Enabled = regex != null;
                if (regex != null)
                {
                    ((RegularExpressionValidator)validator).ValidationExpression = regex.Pattern;
                    validator.ErrorMessage = regex.FormatErrorMessage(name);
                }
            }
            else if (validator is RangeValidator)
            {
                var range = Column.Attributes.OfType<RangeAttribute>().FirstOrDefault();
                validator.Enabled = range != null;
                if (range != null)
                {
                    var v = (RangeValidator)validator;
                    v.Type = Column.ColumnType == typeof(decimal) || Column.ColumnType == typeof(double) ? ValidationDataType.Double : ValidationDataType.Integer;
                    v.MinimumValue = Convert.ToString(range.Minimum, CultureInfo.InvariantCulture);
                    v.MaximumValue = Convert.ToString(range.Maximum, CultureInfo.InvariantCulture);
                    validator.ErrorMessage = range.FormatErrorMessage(name);
                }
            }
            else if (validator is CompareValidator)
            {
                var v = (CompareValidator)validator;
                v.Operator = ValidationCompareOperator.DataTypeCheck;
                v.Type = Column.ColumnType == typeof(decimal) || Column.ColumnType == typeof(double) ? ValidationDataType.Double : ValidationDataType.Integer;
                validator.ErrorMessage = "The field " + name + " must be a " + (v.Type == ValidationDataType.Integer ? "whole number." : "number.");
            }
            else if (validator is DynamicValidator)
            {
                ((DynamicValidator)validator).Column = Column;
            }
            if (String.IsNullOrEmpty(validator.Text))
                validator.Text = "*";
            validator.ToolTip = validator.ErrorMessage;
        }

        /// <summary>Fills a list with the parent table's rows: display string and key.</summary>
        protected void PopulateListControl(ListControl listControl)
        {
            MetaTable parent = ForeignKeyColumn.ParentTable;
            foreach (object row in QueryHelper.OrderedRows(parent))
                listControl.Items.Add(new ListItem(parent.GetDisplayString(row), parent.GetPrimaryKeyString(row)));
        }

        /// <summary>Puts the chosen parent key under the column's foreign-key names.</summary>
        protected void ExtractForeignKey(IDictionary dictionary, string selectedValue)
        {
            string[] values = selectedValue == null ? null : selectedValue.Split(',');
            IList<string> names = ForeignKeyColumn.ForeignKeyNames;
            for (int i = 0; i < names.Count; i++)
                dictionary[names[i]] = values == null ? null : values[i];
        }

        protected virtual void ExtractValues(IOrderedDictionary dictionary) { }

        void IBindableControl.ExtractValues(IOrderedDictionary dictionary)
        {
            ExtractValues(dictionary);
        }
    }

    internal static class QueryHelper
    {
        public static IEnumerable<object> OrderedRows(MetaTable table)
        {
            IQueryable query = table.GetQuery(table.CreateContext());
            return ((IEnumerable)OrderBy(query, table.SortColumnName, false)).Cast<object>().ToList();
        }

        /// <summary>query ordered by a property path such as "Title" or "resourcetype.Description".</summary>
        public static IQueryable OrderBy(IQueryable query, string path, bool descending, bool then = false)
        {
            ParameterExpression row = Expression.Parameter(query.ElementType, "row");
            Expression body = path.Split('.').Aggregate((Expression)row, Expression.PropertyOrField);
            string method = (then ? "ThenBy" : "OrderBy") + (descending ? "Descending" : "");
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), method, new[] { query.ElementType, body.Type },
                query.Expression, Expression.Quote(Expression.Lambda(body, row))));
        }

        /// <summary>query where the property path equals the value (converted to the property's type).</summary>
        public static IQueryable WhereEquals(IQueryable query, string path, object value)
        {
            ParameterExpression row = Expression.Parameter(query.ElementType, "row");
            Expression property = path.Split('.').Aggregate((Expression)row, Expression.PropertyOrField);
            Type type = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            object converted = value == null ? null : type.IsInstanceOfType(value) ? value
                : System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.InvariantCulture, value.ToString());
            Expression body = Expression.Equal(property, Expression.Constant(converted, property.Type));
            return query.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { query.ElementType },
                query.Expression, Expression.Quote(Expression.Lambda(body, row))));
        }
    }

    /// <summary>Base of the filter templates.</summary>
    public abstract class QueryableFilterUserControl : UserControl
    {
        public MetaColumn Column { get; set; }
        public IDictionary<string, object> DefaultValues { get; set; }
        public virtual Control FilterControl { get { return null; } }
        internal DynamicFilter Host { get; set; }

        /// <summary>The value asked for in the query string under the column's name, where there is one.</summary>
        public string DefaultValue
        {
            get
            {
                var fk = Column as MetaForeignKeyColumn;
                string name = fk != null ? fk.ForeignKeyNames[0] : Column.Name;
                return Request.QueryString[name];
            }
        }

        public abstract IQueryable GetQueryable(IQueryable source);

        protected void OnFilterChanged()
        {
            if (Host != null) Host.RaiseFilterChanged();
        }

        /// <summary>Fills a list with the parent table's rows for a foreign-key filter, or True/False for a boolean one.</summary>
        protected void PopulateListControl(ListControl listControl)
        {
            var fk = Column as MetaForeignKeyColumn;
            if (fk == null)
            {
                listControl.Items.Add(new ListItem("True", "True"));
                listControl.Items.Add(new ListItem("False", "False"));
                return;
            }
            foreach (object row in QueryHelper.OrderedRows(fk.ParentTable))
                listControl.Items.Add(new ListItem(fk.ParentTable.GetDisplayString(row), fk.ParentTable.GetPrimaryKeyString(row)));
        }

        public static IQueryable ApplyEqualityFilter(IQueryable source, string propertyName, object value)
        {
            return QueryHelper.WhereEquals(source, propertyName, value);
        }
    }

    /// <summary>Loads a column's filter template (DynamicData/Filters) by FilterUIHint or column type.</summary>
    public class DynamicFilter : Control
    {
        public string DataField { get; set; }
        public string FilterUIHint { get; set; }
        public Control FilterTemplate { get; private set; }
        public MetaColumn Column { get; internal set; }
        public event EventHandler FilterChanged;

        /// <summary>
        /// Besides raising FilterChanged, this stub goes on to call Changed on every
        /// EntityDataSource on the page. The real DynamicFilter only raises FilterChanged and
        /// leaves refreshing the data source to whatever listens to that event.
        /// </summary>
        internal void RaiseFilterChanged()
        {
            if (FilterChanged != null) FilterChanged(this, EventArgs.Empty);
            foreach (EntityDataSource source in Page.FindAllControls<EntityDataSource>())
                source.Changed();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Column == null)
            {
                MetaTable table = DynamicDataExtensions.FindMetaTable(this);
                if (table == null || DataField == null) return;
                Column = table.GetColumn(DataField);
            }
            string name = FilterUIHint ?? Column.FilterUIHint
                ?? (Column is MetaForeignKeyColumn ? "ForeignKey" : Column.ColumnType == typeof(bool) ? "Boolean" : null);
            if (name == null) return;
            var template = (QueryableFilterUserControl)Page.LoadControl(Column.Table.Model.TemplatePath("Filters", name));
            template.ID = "__" + Column.Name;
            template.Column = Column;
            template.Host = this;
            FilterTemplate = template;
            Controls.Add(template);
        }

        internal IQueryable Apply(IQueryable source)
        {
            var template = FilterTemplate as QueryableFilterUserControl;
            return template == null ? source : template.GetQueryable(source);
        }
    }

    /// <summary>One DynamicFilter (in ItemTemplate, with the ID DynamicFilterContainerId) for each filterable column.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class QueryableFilterRepeater : Control, INamingContainer
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(FilterRepeaterItem))]
        public ITemplate ItemTemplate { get; set; }
        public string DynamicFilterContainerId { get; set; }
        internal List<DynamicFilter> Filters { get; private set; }

        public class FilterRepeaterItem : Control, INamingContainer, IDataItemContainer
        {
            public object DataItem { get; internal set; }
            public int DataItemIndex { get; internal set; }
            public int DisplayIndex { get { return DataItemIndex; } }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Filters = new List<DynamicFilter>();
            MetaTable table = DynamicDataExtensions.FindMetaTable(this);
            if (table == null || ItemTemplate == null) return;
            int index = 0;
            foreach (MetaColumn column in table.Columns.Where(IsFilterable).OrderBy(c => c.Order))
            {
                var item = new FilterRepeaterItem { DataItem = column, DataItemIndex = index, ID = "item" + index++ };
                ItemTemplate.InstantiateIn(item);
                var filter = (DynamicFilter)item.FindControl(DynamicFilterContainerId ?? "DynamicFilter");
                filter.Column = column;
                Filters.Add(filter);
                Controls.Add(item);
                item.DataBind();
            }
        }

        internal IQueryable ApplyFilters(IQueryable source)
        {
            foreach (DynamicFilter filter in Filters ?? new List<DynamicFilter>())
                source = filter.Apply(source);
            return source;
        }

        private static bool IsFilterable(MetaColumn column)
        {
            var display = column.Attributes.OfType<DisplayAttribute>().LastOrDefault();
            if (display != null && display.GetAutoGenerateFilter() == false) return false;
            if (!column.Scaffold && column.FilterUIHint == null) return false;
            return column.FilterUIHint != null || column is MetaForeignKeyColumn || column.ColumnType == typeof(bool);
        }
    }

    /// <summary>Base of the entity templates.</summary>
    public class EntityTemplateUserControl : UserControl
    {
        public MetaTable Table { get; internal set; }
        public DataBoundControlMode Mode { get; internal set; }
        public ContainerType ContainerType { get; internal set; }
    }

    /// <summary>The place where an entity template repeats its ItemTemplate for each column.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class EntityTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(INamingContainer))]
        public ITemplate ItemTemplate { get; set; }
    }

    /// <summary>Loads the table's entity template (DynamicData/EntityTemplates/{table or Default}{_Insert|_Edit}).</summary>
    public class DynamicEntity : Control
    {
        public DataBoundControlMode Mode { get; set; }

        /// <summary>The values of this entity's field templates, for the FormView's insert or update.</summary>
        private void ExtractValues(IOrderedDictionary values)
        {
            foreach (DynamicControl control in DynamicDataExtensions.Descendants(this).OfType<DynamicControl>())
                control.ExtractValues(values);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            for (Control c = Parent; c != null; c = c.Parent)
            {
                var form = c as FormView;
                if (form == null) continue;
                form.ItemInserting += (s, a) => ExtractValues(a.Values);
                form.ItemUpdating += (s, a) => ExtractValues(a.NewValues);
                break;
            }
            MetaTable table = DynamicDataExtensions.FindMetaTable(this);
            string[] suffixes = Mode == DataBoundControlMode.Insert ? new[] { "_Insert", "_Edit", "" } : Mode == DataBoundControlMode.Edit ? new[] { "_Edit", "" } : new[] { "" };
            foreach (string name in new[] { table.Name, "Default" })
                foreach (string suffix in suffixes)
                {
                    string path = table.Model.TemplatePath("EntityTemplates", name + suffix);
                    if (!MetaModel.Exists(path)) continue;
                    var template = (EntityTemplateUserControl)Page.LoadControl(path);
                    template.Table = table;
                    template.Mode = Mode;
                    template.ContainerType = ContainerType.Item;
                    template.ID = "__entity";
                    Controls.Add(template);
                    return;
                }
        }
    }
}
