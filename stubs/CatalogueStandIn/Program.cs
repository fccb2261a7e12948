// Catalogue service stand-in, command line: "<port>" serves the vendor's catalogue service on 127.0.0.1:<port> (Catalogue.cs).
using System;

namespace CatalogueStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: CatalogueStandIn.exe <port>");
                return 1;
            }
            new Catalogue(int.Parse(args[0])).Start();
            Console.WriteLine("catalogue service on 127.0.0.1:" + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
