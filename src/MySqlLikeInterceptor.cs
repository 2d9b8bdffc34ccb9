using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace OblaNo
{
    /// <summary>
    /// MySql.Data.Entity 6.9.5 writes a LINQ StartsWith/Contains/EndsWith on a variable as LIKE 'p__linq__0%',
    /// the parameter's name inside the literal; this puts the parameter's value there instead.
    /// Registered under entityFramework/interceptors in Web.config.
    /// </summary>
    public class MySqlLikeInterceptor : DbCommandInterceptor
    {
        private static readonly Regex ParameterInLiteral = new Regex(@"LIKE '(%?)@?(p__linq__\d+)(%?)'");

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = ParameterInLiteral.Replace(command.CommandText, "LIKE CONCAT('$1', @$2, '$3')");
        }
    }
}
