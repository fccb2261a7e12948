// SQL Server stand-in: the one translation of the T-SQL that the project sends into SQLite, for both of its paths
// (Entity Framework's interceptor and the TDS side that SqlClient talks to) and for the installer's scripts, with the
// SQL Server functions that SQLite lacks (CHARINDEX, GETDATE, DATEDIFF) registered for every SQLite connection.
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSql
    {
        static TSql()
        {
            SQLiteFunction.RegisterFunction(typeof(CharIndex));
            SQLiteFunction.RegisterFunction(typeof(GetDate));
            SQLiteFunction.RegisterFunction(typeof(DateDiff));
        }

        /// <summary>Registers the SQL Server functions (once, before the first SQLite connection opens).</summary>
        public static void RegisterFunctions()
        {
        }

        const RegexOptions I = RegexOptions.IgnoreCase;

        /// <summary>T-SQL to SQLite: last_rows_affected() to changes(), "select [distinct] top n ..." to "select [distinct] ... LIMIT n",
        /// SET IDENTITY_INSERT (SQLite takes explicit keys anyway) to a statement that does nothing, no [dbo]. and N''
        /// prefixes, a batch's statements that follow one another without ';' (an INSERT or UPDATE after a value) parted,
        /// INSERT without INTO, 'true'/'false' to 1/0, DATEDIFF(dd, ...) and substring to what SQLite has, SCOPE_IDENTITY(),
        /// "if object_id('T') is not null drop table T", "use master", date literals as DateTime writes them, and CREATE TABLE as <see cref="Ddl"/> makes it.</summary>
        public static string Translate(string sql)
        {
            sql = sql.Replace("last_rows_affected()", "changes()").Replace("[dbo].", "");
            sql = Regex.Replace(sql, @"\bset\s+IDENTITY_INSERT\s+\S+\s+(on|off)\b", "; SELECT 0;", I);
            sql = Regex.Replace(sql, @"(?<=[)'\d])\s+(?=(insert|update)\s)", "; ", I);
            sql = Regex.Replace(sql, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", I);
            sql = Regex.Replace(sql, @"\bN'", "'");
            sql = Regex.Replace(sql, @"'true'", "1", I);
            sql = Regex.Replace(sql, @"'false'", "0", I);
            sql = Regex.Replace(sql, @"\bDATEDIFF\s*\(\s*(dd|d|day)\s*,", "DATEDIFF('day',", I);
            sql = Regex.Replace(sql, @"\bsubstring\s*\(", "substr(", I);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", I);
            sql = Regex.Replace(sql, @"\bif\s+object_id\s*\(\s*'[^']*'\s*\)\s+is\s+not\s+null\s+drop\s+table\s+", "DROP TABLE IF EXISTS ", I);
            sql = Regex.Replace(sql, @"\buse\s+master\b", "", I);
            // A date literal in the form DateTime.ToString() gives here ('12/13/2025 16:30:00'), which SQL Server converts
            // when it meets a date column: to the text form that dates are stored in, so that they compare.
            sql = Regex.Replace(sql, @"'\d{1,2}/\d{1,2}/\d{4} \d{1,2}:\d{2}:\d{2}( [AP]M)?'", d => "'" + DateTime.Parse(d.Value.Trim('\''),
                CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
            if (Regex.IsMatch(sql, @"\bCREATE\s+TABLE\b", I))
                sql = Ddl(sql);
            Match top;
            while ((top = Regex.Match(sql, @"\bselect\s+(distinct\s+)?top\s*\(?\s*(\d+)\s*\)?(\s|(?=\*))", I)).Success)
            {
                int end = top.Index + top.Length, depth = 0;
                for (; end < sql.Length && depth >= 0 && sql[end] != ';'; end++)
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                if (depth < 0)
                    end--;
                sql = sql.Substring(0, top.Index) + "select " + top.Groups[1].Value + sql.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[2].Value + sql.Substring(end);
            }
            return sql;
        }

        /// <summary>The installer's CREATE TABLE: identity keys to INTEGER PRIMARY KEY, nvarchar(n|max) to text that
        /// compares without case (as SQL Server's default collation does), no CLUSTERED.</summary>
        static string Ddl(string sql)
        {
            if (Regex.IsMatch(sql, @"\bint IDENTITY\(1,1\) NOT NULL"))
            {
                sql = Regex.Replace(sql, @"\bint IDENTITY\(1,1\) NOT NULL", "INTEGER PRIMARY KEY");
                sql = Regex.Replace(sql, @",\s*CONSTRAINT \[\w+\] PRIMARY KEY CLUSTERED \([^)]*\)", "");
            }
            sql = sql.Replace(" PRIMARY KEY CLUSTERED ", " PRIMARY KEY ");
            return Regex.Replace(sql, @"\bn?varchar\((max|\d+)\)", "nvarchar COLLATE NOCASE");
        }

        /// <summary>A stored date (text, as the providers write it) or a DateTime value.</summary>
        static DateTime Date(object value)
        {
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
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

        /// <summary>GETDATE(): the local time, in the text form that dates are stored in.</summary>
        [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        public class GetDate : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>DATEDIFF('day', start, end): the day boundaries crossed from start to end.</summary>
        [SQLiteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        public class DateDiff : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] is DBNull || args[2] is DBNull)
                    return DBNull.Value;
                return (long)(Date(args[2]).Date - Date(args[1]).Date).TotalDays;
            }
        }
    }
}
