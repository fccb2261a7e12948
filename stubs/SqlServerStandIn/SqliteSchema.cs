// SQL Server stand-in: builds the SQLite database from the installer's T-SQL script (install/car2008.sql), batch by
// batch on GO as the installer runs it, each batch through TSql.Translate (identity keys to INTEGER PRIMARY KEY,
// nvarchar(n|max) to text that compares without case, no [dbo]., no N'' prefix, no CLUSTERED, no IDENTITY_INSERT).
using System;
using System.Data.SQLite;
using System.IO;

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
                        string sql = TSql.Translate(batch);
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
    }
}
