using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Web;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DoMain.Tests
{
    /// <summary>Each test starts on a new stand-in database built from install/car2008.sql (EFCTP in App.config), which
    /// Entity Framework and SqlClient (through the stand-in's TDS side) both reach.</summary>
    public abstract class StandInDatabase
    {
        /// <summary>The web root of the requests that tests make (Server.MapPath maps into it, as the host maps into its own).</summary>
        protected static readonly string WebRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webroot");

        static StandInDatabase()
        {
            // Mono's HttpRuntime (its cache holds the site configuration) swaps in the web configuration system,
            // which outside a web host reads machine.config alone: the test's App.config is put back.
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object appConfig = system.GetValue(null);
            HttpRuntime.Cache.Remove("config");
            system.SetValue(null, appConfig);
            AppDomain.CurrentDomain.SetData(".appPath", WebRoot + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // The TDS side, for the code that opens SqlClient connections, at the address and login of EFCTP.
            var efctp = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EFCTP"].ConnectionString);
            new TdsServer(AppDomain.CurrentDomain.BaseDirectory, int.Parse(efctp.DataSource.Split(',')[1]), efctp.UserID, efctp.Password).Start();
        }

        protected StandInDatabase()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete(Path.Combine(dir, "stand-in.db"));
            SqliteSchema.Create(Path.Combine(dir, "car2008.sql"), Path.Combine(dir, "stand-in.db"));
            HttpRuntime.Cache.Remove("config");
        }
    }
}
