/*
 * Dynamic Data filter for string columns that keeps only the rows whose column contains the text
 * typed into its text box. GetQueryable builds the condition as an expression tree, so the query
 * provider receives it as an ordinary Where clause.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public partial class SearchContainsFilter : QueryableFilterUserControl
    {
        public override System.Web.UI.Control FilterControl
        {
            get
            {
                return TextBox1;
            }
        }

        /// <summary>
        /// Checking during init makes a non-string column fail as soon as the page loads, rather
        /// than later when filtering.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // If this filter is being loaded at the wrong kind of column, then throw an exception
            if (!Column.ColumnType.Equals(typeof(string)))
                throw new InvalidOperationException(String.Format("A string filter was loaded for column '{0}' but the column has an incompatible type '{1}'.", Column.Name, Column.ColumnType));
        }

        /// <summary>
        /// For the text "ab" on a column Name, the result is source.Where(row =&gt;
        /// row.Name.Contains("ab")).
        /// </summary>
        public override IQueryable GetQueryable(IQueryable source)
        {
            // Do nothing if there is no selection
            if (String.IsNullOrEmpty(TextBox1.Text))
                return source;

            // Otherwise create a where clause to filter this column 
            object val = TextBox1.Text;

            // The typed text is also kept under the column name in DefaultValues, when that
            // dictionary exists.
            if (this.DefaultValues != null)
                this.DefaultValues[this.Column.Name] = val;

            // the rows whose column contains the text
            var row = Expression.Parameter(source.ElementType, "row");
            var contains = Expression.Call(Expression.Property(row, Column.Name), "Contains", null, Expression.Constant(val, typeof(string)));
            // Queryable.Where takes an expression rather than a delegate, so the lambda is quoted
            // instead of compiled.
            return source.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where", new[] { source.ElementType },
                source.Expression, Expression.Quote(Expression.Lambda(contains, row))));
        }
    }
}
