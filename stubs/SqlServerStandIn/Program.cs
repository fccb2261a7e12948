// SQL Server stand-in, command line: "patch <System.Data.SQLite.EF6.dll>" (run by the build) and
// "create <car2008.sql> <database file>" (builds the SQLite database that stands in for SQL Server) and
// "site <database file> <url>" (sets the site's address, Auto_Sys_Config.Site_Domain) and
// "tds <data directory> <port> <user> <password>" (the TDS side, SQL Server's wire protocol on 127.0.0.1:<port>).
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
            if (args.Length == 5 && args[0] == "tds")
            {
                new TdsServer(args[1], int.Parse(args[2]), args[3], args[4]).Start();
                Console.WriteLine("TDS on 127.0.0.1:" + args[2] + ", databases in " + args[1]);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            Console.Error.WriteLine("usage: SqlServerStandIn.exe patch <System.Data.SQLite.EF6.dll> | create <car2008.sql> <database file> | site <database file> <url> | tds <data directory> <port> <user> <password>");
            return 1;
        }
    }
}
