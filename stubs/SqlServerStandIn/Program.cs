// SQL Server stand-in, command line: "patch <System.Data.SQLite.EF6.dll>" (run by the build) and
// "create <car2008.sql> <database file>" (builds the SQLite database that stands in for SQL Server) and
// "site <database file> <url>" (sets the site's address, Auto_Sys_Config.Site_Domain).
using System;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "patch")
            {
                Ef6ProviderPatch.Patch(args[1]);
                return 0;
            }
            if (args.Length == 3 && args[0] == "create")
            {
                SqliteSchema.Create(args[1], args[2]);
                return 0;
            }
            if (args.Length == 3 && args[0] == "site")
            {
                SqliteSchema.SetSiteDomain(args[1], args[2]);
                return 0;
            }
            Console.Error.WriteLine("usage: SqlServerStandIn.exe patch <System.Data.SQLite.EF6.dll> | create <car2008.sql> <database file> | site <database file> <url>");
            return 1;
        }
    }
}
