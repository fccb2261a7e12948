// SQL Server stand-in: one EFCTP for both paths. The connection string is SQL Server's ("Data Source=<server>;
// Initial Catalog=<db>;...", providerName System.Data.SqlClient). Raw SqlClient code takes it to the TDS side
// (TdsServer); Entity Framework, named in config as <entityFramework codeConfigurationType="...">, takes it to the
// same database file through the SQLite provider: App_Data/<Initial Catalog>.db (|DataDirectory|).
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SqlServerStandIn
{
    public class SqlServerConfiguration : DbConfiguration
    {
        public SqlServerConfiguration()
        {
            // For Entity Framework alone: DbProviderFactories still gives SqlClient to the program's own code.
            SetProviderFactory("System.Data.SqlClient", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SqlClient", (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices)));
            SQLiteConnection.Changed += (sender, e) =>
            {
                var connection = sender as SQLiteConnection;
                if (e.EventType == SQLiteConnectionEventType.Opening && connection != null)
                    connection.ConnectionString = DatabaseFile(connection.ConnectionString) ?? connection.ConnectionString;
            };
        }

        /// <summary>"Data Source=|DataDirectory|<Initial Catalog>.db" for a SQL Server connection string, else null.</summary>
        static string DatabaseFile(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object catalog;
            return builder.TryGetValue("Initial Catalog", out catalog) ? "Data Source=|DataDirectory|" + catalog + ".db" : null;
        }
    }
}
