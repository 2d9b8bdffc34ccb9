// Stand-in for QueryExtender and the expressions the site uses (System.Web.Extensions 4 and Dynamic Data 4),
// which Mono lacks: it applies its expressions to the query of the EntityDataSource it targets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.DynamicData;

namespace System.Web.UI.WebControls
{
    [ParseChildren(true, "Expressions"), PersistChildren(false)]
    public class QueryExtender : Control
    {
        private readonly List<DataSourceExpression> _expressions = new List<DataSourceExpression>();

        public string TargetControlID { get; set; }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public List<DataSourceExpression> Expressions { get { return _expressions; } }

        internal IQueryable Apply(IQueryable query)
        {
            foreach (DataSourceExpression expression in _expressions)
            {
                expression.Owner = this;
                query = expression.GetQueryable(query);
            }
            return query;
        }
    }

    public abstract class DataSourceExpression
    {
        public DataSourceExpression() { }

        internal QueryExtender Owner { get; set; }
        public abstract IQueryable GetQueryable(IQueryable source);
    }

    /// <summary>Applies the filters of a QueryableFilterRepeater or of one DynamicFilter.</summary>
    public class DynamicFilterExpression : DataSourceExpression
    {
        public string ControlID { get; set; }

        public override IQueryable GetQueryable(IQueryable source)
        {
            Control control = Owner.NamingContainer.FindControl(ControlID) ?? Owner.Page.FindControl(ControlID);
            var repeater = control as QueryableFilterRepeater;
            if (repeater != null)
                return repeater.ApplyFilters(source);
            var filter = control as DynamicFilter;
            return filter == null ? source : filter.Apply(source);
        }
    }

    /// <summary>Calls a static method of the page (or of TypeName): (IQueryable of the rows, parameters...) returning the new query.</summary>
    [ParseChildren(true, "Parameters")]
    public class MethodExpression : DataSourceExpression
    {
        private readonly ParameterCollection _parameters = new ParameterCollection();

        public string MethodName { get; set; }
        public string TypeName { get; set; }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public ParameterCollection Parameters { get { return _parameters; } }

        public override IQueryable GetQueryable(IQueryable source)
        {
            Type type = TypeName != null ? System.Web.Compilation.BuildManager.GetType(TypeName, true) : Owner.Page.GetType();
            var method = type.GetMethod(MethodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy);
            var values = Parameters.GetValues(HttpContext.Current, Owner);
            var arguments = new List<object> { source };
            foreach (var parameter in method.GetParameters().Skip(1))
                arguments.Add(values.Contains(parameter.Name) ? values[parameter.Name] : null);
            return (IQueryable)method.Invoke(null, arguments.ToArray());
        }
    }

    public enum SearchType { Contains, StartsWith, EndsWith }

    /// <summary>Keeps the rows whose DataFields (any of them) contain, start or end with the parameter's text.</summary>
    [ParseChildren(true, "SearchParameters")]
    public class SearchExpression : DataSourceExpression
    {
        private readonly ParameterCollection _parameters = new ParameterCollection();

        public string DataFields { get; set; }
        public SearchType SearchType { get; set; }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public ParameterCollection SearchParameters { get { return _parameters; } }

        public override IQueryable GetQueryable(IQueryable source)
        {
            var values = SearchParameters.GetValues(HttpContext.Current, Owner);
            string text = values.Count == 0 ? null : values[0] as string;
            if (String.IsNullOrEmpty(text))
                return source;
            var row = System.Linq.Expressions.Expression.Parameter(source.ElementType, "row");
            System.Linq.Expressions.Expression body = null;
            foreach (string field in DataFields.Split(',').Select(f => f.Trim()))
            {
                // The match always uses the one-argument string method in this stub, and a field
                // that is not a string property fails at Expression.Property or Expression.Call;
                // Dynamic Data's SearchExpression also offers a ComparisonType property, which
                // this stub lacks.
                var call = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Property(row, field),
                    typeof(string).GetMethod(SearchType.ToString(), new[] { typeof(string) }), System.Linq.Expressions.Expression.Constant(text));
                body = body == null ? (System.Linq.Expressions.Expression)call : System.Linq.Expressions.Expression.OrElse(body, call);
            }
            return source.Provider.CreateQuery(System.Linq.Expressions.Expression.Call(typeof(Queryable), "Where", new[] { source.ElementType },
                source.Expression, System.Linq.Expressions.Expression.Quote(System.Linq.Expressions.Expression.Lambda(body, row))));
        }
    }

    /// <summary>Keeps the row whose primary key the query string names.</summary>
    public class DynamicRouteExpression : DataSourceExpression
    {
        public override IQueryable GetQueryable(IQueryable source)
        {
            MetaTable table = DynamicDataRouteHandler.GetRequestMetaTable(HttpContext.Current);
            foreach (MetaColumn key in table.PrimaryKeyColumns)
            {
                // Only primary-key values in the query string are read in this stub; Dynamic
                // Data's DynamicRouteExpression takes the key from the route and can also filter
                // on a foreign key named in its ColumnName property.
                string value = HttpContext.Current.Request.QueryString[key.Name];
                if (value != null)
                    source = QueryableFilterUserControl.ApplyEqualityFilter(source, key.Name, value);
            }
            return source;
        }
    }
}
