// Telephony provider stand-in, command line: "<folder> <port>" serves the provider's SOAP service on 127.0.0.1:<port>,
// its accounts and its record of calls in <folder> (TelExt.cs).
using System;

namespace TelExtStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: TelExtStandIn.exe <folder> <port>");
                return 1;
            }
            new TelExt(args[0], int.Parse(args[1])).Start();
            Console.WriteLine("telephony service on 127.0.0.1:" + args[1] + ", accounts and calls in " + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
