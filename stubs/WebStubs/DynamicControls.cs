// Stand-in for ASP.NET Dynamic Data 4: routes, the dynamic controls and the template base classes (see DynamicData.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Compilation;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.DynamicData
{
    /// <summary>The route {table}/{action}.aspx of a model.</summary>
    public class DynamicDataRoute : Route
    {
        public DynamicDataRoute(string url) : base(url, new DynamicDataRouteHandler()) { }

        public MetaModel Model { get; set; }

        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            RouteData data = base.GetRouteData(httpContext);
            MetaTable table;
            if (data == null || !(Model ?? MetaModel.Default).TryGetTable((string)data.Values["table"], out table))
                return null;
            data.DataTokens["MetaTable"] = table;
            return data;
        }
    }

    /// <summary>Serves a table's action with its custom page (DynamicData/CustomPages/{table}/{action}.aspx) or the page template.</summary>
    public class DynamicDataRouteHandler : IRouteHandler
    {
        private const string TableKey = "DynamicData.MetaTable";

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            var table = (MetaTable)requestContext.RouteData.DataTokens["MetaTable"];
            string action = (string)requestContext.RouteData.Values["action"];
            string folder = VirtualPathUtility.AppendTrailingSlash(table.Model.DynamicDataFolderVirtualPath);
            string path = folder + "CustomPages/" + table.Name + "/" + action + ".aspx";
            if (!MetaModel.Exists(path))
                path = folder + "PageTemplates/" + action + ".aspx";
            HttpContext.Current.Items[TableKey] = table;
            return (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(path, typeof(Page));
        }

        public static MetaTable GetRequestMetaTable(HttpContext httpContext)
        {
            return (MetaTable)httpContext.Items[TableKey];
        }
    }

    public static class DynamicDataExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Control, Tuple<MetaTable, IDictionary<string, object>>> Tables =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Control, Tuple<MetaTable, IDictionary<string, object>>>();

        public static void SetMetaTable(this INamingContainer control, MetaTable table)
        {
            SetMetaTable(control, table, null);
        }

        /// <summary>Ties a data control to a table: its keys, and the default values of a new row.</summary>
        public static void SetMetaTable(this INamingContainer control, MetaTable table, IDictionary<string, object> defaultValues)
        {
            Tables.Remove((Control)control);
            Tables.Add((Control)control, Tuple.Create(table, defaultValues ?? new Dictionary<string, object>()));
            string[] keys = table.PrimaryKeyNames;
            if (control is GridView) ((GridView)control).DataKeyNames = keys;
            if (control is DetailsView) ((DetailsView)control).DataKeyNames = keys;
            if (control is FormView) ((FormView)control).DataKeyNames = keys;
        }

        public static MetaTable GetMetaTable(this INamingContainer control)
        {
            Tuple<MetaTable, IDictionary<string, object>> entry;
            return Tables.TryGetValue((Control)control, out entry) ? entry.Item1 : null;
        }

        public static IDictionary<string, object> GetDefaultValues(this INamingContainer control)
        {
            Tuple<MetaTable, IDictionary<string, object>> entry;
            return Tables.TryGetValue((Control)control, out entry) ? entry.Item2 : new Dictionary<string, object>();
        }

        /// <summary>The nearest table given to this control or one of its containers.</summary>
        internal static MetaTable FindMetaTable(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                var entity = c as EntityTemplateUserControl;
                if (entity != null && entity.Table != null) return entity.Table;
                MetaTable table = c is INamingContainer ? ((INamingContainer)c).GetMetaTable() : null;
                if (table != null) return table;
            }
            return HttpContext.Current == null ? null : DynamicDataRouteHandler.GetRequestMetaTable(HttpContext.Current);
        }

        /// <summary>The field template shown for a column inside the given control.</summary>
        public static Control FindFieldTemplate(this Control control, string columnName)
        {
            foreach (DynamicControl dynamic in Descendants(control).OfType<DynamicControl>())
                if (dynamic.DataField == columnName)
                    return dynamic.FieldTemplate;
            return null;
        }

        internal static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        internal static object FindDataItem(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                var container = c as IDataItemContainer;
                if (container != null && container.DataItem != null)
                    return container.DataItem;
            }
            return null;
        }
    }

    /// <summary>Loads a column's field template (DynamicData/FieldTemplates) for the mode.</summary>
    public class DynamicControl : Control, IBindableControl
    {
        public string DataField { get; set; }
        public DataBoundControlMode Mode { get; set; }
        public string UIHint { get; set; }
        public Control FieldTemplate { get; private set; }
        public MetaColumn Column { get; private set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            MetaTable table = DynamicDataExtensions.FindMetaTable(this);
            if (table == null || DataField == null)
                return;
            Column = table.GetColumn(DataField);
            var entity = EntityAncestor();
            DataBoundControlMode mode = entity != null && entity.Mode == DataBoundControlMode.Insert ? DataBoundControlMode.Insert : Mode;
            FieldTemplate = FieldTemplateFactory.Load(this, Column, mode, UIHint);
            if (FieldTemplate != null)
                Controls.Add(FieldTemplate);
        }

        private EntityTemplateUserControl EntityAncestor()
        {
            for (Control c = Parent; c != null; c = c.Parent)
                if (c is EntityTemplateUserControl) return (EntityTemplateUserControl)c;
            return null;
        }

        public void ExtractValues(IOrderedDictionary dictionary)
        {
            var template = FieldTemplate as IBindableControl;
            if (template != null)
                template.ExtractValues(dictionary);
        }
    }

    internal static class FieldTemplateFactory
    {
        private static IEnumerable<string> Names(MetaColumn column, string uiHint)
        {
            if (!String.IsNullOrEmpty(uiHint)) yield return uiHint;
            if (!String.IsNullOrEmpty(column.UIHint)) yield return column.UIHint;
            if (column is MetaChildrenColumn) { yield return "Children"; yield break; }
            if (column is MetaForeignKeyColumn) { yield return "ForeignKey"; yield break; }
            // Template names come only from the explicit hint, the column's UIHint, the
            // relationship, the CLR type and IsLongString. The real factory also reads a
            // DataTypeAttribute on the column (for example, DataType.EmailAddress selects the
            // EmailAddress template), but this stub does not.
            Type type = column.ColumnType;
            if (type == typeof(bool)) yield return "Boolean";
            if (type == typeof(DateTime)) yield return "DateTime";
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) yield return "Integer";
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float)) yield return "Decimal";
            if (type == typeof(byte[])) yield return "DbImage";
            if (column.IsLongString) yield return "MultilineText";
            yield return "Text";
        }

        public static Control Load(Control host, MetaColumn column, DataBoundControlMode mode, string uiHint)
        {
            string[] suffixes = mode == DataBoundControlMode.Insert ? new[] { "_Insert", "_Edit", "" }
                : mode == DataBoundControlMode.Edit ? new[] { "_Edit", "" } : new[] { "" };
            if (mode != DataBoundControlMode.ReadOnly && column.IsReadOnly)
                suffixes = new[] { "" };
            foreach (string name in Names(column, uiHint))
                foreach (string suffix in suffixes)
                {
                    string path = column.Table.Model.TemplatePath("FieldTemplates", name + suffix);
                    if (MetaModel.Exists(path))
                    {
                        var template = (FieldTemplateUserControl)host.Page.LoadControl(path);
                        template.ID = "__" + column.Name;
                        template.Column = column;
                        template.Mode = suffix == "" ? DataBoundControlMode.ReadOnly : mode;
                        return template;
                    }
                }
            return null;
        }
    }

    /// <summary>A grid or details column shown by its field template.</summary>
    public class DynamicField : DataControlField
    {
        public string DataField { get; set; }
        public string UIHint { get; set; }

        private MetaColumn FindColumn()
        {
            MetaTable table = DynamicDataExtensions.FindMetaTable(Control);
            MetaColumn column;
            return table != null && table.TryGetColumn(DataField, out column) ? column : null;
        }

        public override bool Initialize(bool sortingEnabled, Control control)
        {
            bool result = base.Initialize(sortingEnabled, control);
            MetaColumn column = FindColumn();
            if (column != null)
            {
                if (String.IsNullOrEmpty(HeaderText)) HeaderText = column.DisplayName;
                if (String.IsNullOrEmpty(SortExpression) && !(column is MetaChildrenColumn))
                    SortExpression = column is MetaForeignKeyColumn
                        ? column.Name + "." + ((MetaForeignKeyColumn)column).ParentTable.SortColumnName : column.Name;
            }
            return result;
        }

        public override void InitializeCell(DataControlFieldCell cell, DataControlCellType cellType, DataControlRowState rowState, int rowIndex)
        {
            base.InitializeCell(cell, cellType, rowState, rowIndex);
            if (cellType != DataControlCellType.DataCell)
                return;
            DataBoundControlMode mode = (rowState & DataControlRowState.Insert) != 0 ? DataBoundControlMode.Insert
                : (rowState & DataControlRowState.Edit) != 0 ? DataBoundControlMode.Edit : DataBoundControlMode.ReadOnly;
            cell.Controls.Add(new DynamicControl { DataField = DataField, Mode = mode, UIHint = UIHint, ID = "__" + DataField + "Control" });
        }

        public override void ExtractValuesFromCell(IOrderedDictionary dictionary, DataControlFieldCell cell, DataControlRowState rowState, bool includeReadOnly)
        {
            foreach (DynamicControl control in cell.Controls.OfType<DynamicControl>())
                control.ExtractValues(dictionary);
        }

        protected override DataControlField CreateField()
        {
            return new DynamicField();
        }
    }

    /// <summary>Validates a column's value against the column's validation attributes.</summary>
    public class DynamicValidator : BaseValidator
    {
        public MetaColumn Column { get; set; }

        protected override bool ControlPropertiesValid()
        {
            return Column == null || base.ControlPropertiesValid();
        }

        protected override bool EvaluateIsValid()
        {
            if (Column == null || String.IsNullOrEmpty(ControlToValidate))
                return true;
            string text = GetControlValidationValue(ControlToValidate);
            object value;
            try
            {
                value = Column.ConvertValue(text);
            }
            catch (Exception)
            {
                ErrorMessage = "The value of " + Column.DisplayName + " is not valid.";
                return false;
            }
            foreach (ValidationAttribute attribute in Column.Attributes.OfType<ValidationAttribute>())
                if (!attribute.IsValid(value))
                {
                    ErrorMessage = attribute.FormatErrorMessage(Column.DisplayName);
                    return false;
                }
            return true;
        }
    }

    /// <summary>A link to the table's action page: for the row of its container, or for the table.</summary>
    public class DynamicHyperLink : HyperLink
    {
        public string Action { get; set; }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            object row = DynamicDataExtensions.FindDataItem(this);
            MetaTable table = DynamicDataExtensions.FindMetaTable(this);
            if (table != null && row != null && table.EntityType.IsInstanceOfType(row))
            {
                NavigateUrl = table.GetActionPath(Action ?? PageAction.Details, row);
                if (String.IsNullOrEmpty(Text)) Text = table.GetDisplayString(row);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (String.IsNullOrEmpty(NavigateUrl))
            {
                MetaTable table = DynamicDataExtensions.FindMetaTable(this);
                if (table != null) NavigateUrl = table.GetActionPath(Action ?? PageAction.List);
            }
        }
    }

    /// <summary>Ties the page's data controls to the request's table.</summary>
    public class DynamicDataManager : Control
    {
    }
}
