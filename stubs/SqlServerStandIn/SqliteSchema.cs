// SQL Server stand-in: builds the SQLite database from the installer's T-SQL script (install/car2008.sql), batch by
// batch on GO as the installer runs it, with what SQLite reads otherwise: identity keys to INTEGER PRIMARY KEY,
// nvarchar(n|max) to text that compares without case, no [dbo]., no N'' prefix, no CLUSTERED, no IDENTITY_INSERT.
using System;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class SqliteSchema
    {
        public static void Create(string scriptPath, string databasePath)
        {
            using (var conn = new SQLiteConnection("Data Source=" + databasePath))
            {
                conn.Open();
                using (SQLiteTransaction tx = conn.BeginTransaction())
                {
                    foreach (string batch in File.ReadAllText(scriptPath).Split(new[] { "GO" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string sql = ToSqlite(batch);
                        if (sql.Trim().Length == 0)
                            continue;
                        using (var cmd = new SQLiteCommand(sql, conn, tx))
                            cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
            }
        }

        // The start script points the program's own address (Auto_Sys_Config row 1) at the host on this machine.
        public static void SetSiteDomain(string databasePath, string url)
        {
            using (var conn = new SQLiteConnection("Data Source=" + databasePath))
            using (var cmd = new SQLiteCommand("UPDATE Auto_Sys_Config SET Site_Domain = @url, mSite_Domain = @url WHERE ID = 1", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@url", url);
                cmd.ExecuteNonQuery();
            }
        }

        static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*SET IDENTITY_INSERT .*$", "", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            sql = sql.Replace("[dbo].", "");
            if (Regex.IsMatch(sql, @"\bint IDENTITY\(1,1\) NOT NULL"))
            {
                sql = Regex.Replace(sql, @"\bint IDENTITY\(1,1\) NOT NULL", "INTEGER PRIMARY KEY");
                sql = Regex.Replace(sql, @",\s*CONSTRAINT \[\w+\] PRIMARY KEY CLUSTERED \([^)]*\)", "");
            }
            sql = sql.Replace(" PRIMARY KEY CLUSTERED ", " PRIMARY KEY ");
            sql = Regex.Replace(sql, @"\bn?varchar\((max|\d+)\)", "nvarchar COLLATE NOCASE");
            return Regex.Replace(sql, @"\bN'", "'");
        }
    }
}
