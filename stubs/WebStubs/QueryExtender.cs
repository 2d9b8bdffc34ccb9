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

    /// <summary>Keeps the row whose primary key the query string names.</summary>
    public class DynamicRouteExpression : DataSourceExpression
    {
        public override IQueryable GetQueryable(IQueryable source)
        {
            MetaTable table = DynamicDataRouteHandler.GetRequestMetaTable(HttpContext.Current);
            foreach (MetaColumn key in table.PrimaryKeyColumns)
            {
                string value = HttpContext.Current.Request.QueryString[key.Name];
                if (value != null)
                    source = QueryableFilterUserControl.ApplyEqualityFilter(source, key.Name, value);
            }
            return source;
        }
    }
}
