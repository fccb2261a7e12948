// SQL Server stand-in: registered under <entityFramework><interceptors>, it makes SQLite run what Entity Framework
// and the project send. The SQLite EF6 provider emits CHARINDEX and last_rows_affected(), which only its native
// interop build has; the project's own T-SQL (SqlQuery / ExecuteSqlCommand) uses TOP n and SET IDENTITY_INSERT.
using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public class SqlServerInterceptor : DbCommandInterceptor
    {
        static SqlServerInterceptor()
        {
            SQLiteFunction.RegisterFunction(typeof(CharIndex));
        }

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = Translate(command.CommandText);
        }

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            command.CommandText = Translate(command.CommandText);
        }

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            command.CommandText = Translate(command.CommandText);
        }

        /// <summary>T-SQL to SQLite: last_rows_affected() to changes(), "select top n ..." to "select ... LIMIT n",
        /// SET IDENTITY_INSERT (SQLite takes explicit keys anyway) to a statement that does nothing.</summary>
        public static string Translate(string sql)
        {
            sql = sql.Replace("last_rows_affected()", "changes()");
            sql = Regex.Replace(sql, @"\bset\s+IDENTITY_INSERT\s+\S+\s+(on|off)\b", "SELECT 0", RegexOptions.IgnoreCase);
            Match top;
            while ((top = Regex.Match(sql, @"\bselect\s+top\s*\(?\s*(\d+)\s*\)?\s", RegexOptions.IgnoreCase)).Success)
            {
                int end = top.Index + top.Length, depth = 0;
                for (; end < sql.Length && depth >= 0 && sql[end] != ';'; end++)
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                if (depth < 0)
                    end--;
                sql = sql.Substring(0, top.Index) + "select " + sql.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }
    }

    /// <summary>SQL Server's CHARINDEX(find, text [, start]): 1-based position, 0 when absent, case ignored as under
    /// SQL Server's default collation.</summary>
    [SQLiteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class CharIndex : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args.Length < 2 || args[0] is DBNull || args[1] is DBNull)
                return DBNull.Value;
            string text = Convert.ToString(args[1]);
            int start = args.Length > 2 ? Math.Max(Convert.ToInt32(args[2]) - 1, 0) : 0;
            return start > text.Length ? 0 : text.IndexOf(Convert.ToString(args[0]), start, StringComparison.OrdinalIgnoreCase) + 1;
        }
    }
}
