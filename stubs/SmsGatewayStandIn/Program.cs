// SMS gateway stand-in, command line: "<folder> <port>" serves the gateway on 127.0.0.1:<port>, its accounts and
// its record of messages in <folder> (SmsGateway.cs).
using System;

namespace SmsGatewayStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SmsGatewayStandIn.exe <folder> <port>");
                return 1;
            }
            new SmsGateway(args[0], int.Parse(args[1])).Start();
            Console.WriteLine("SMS gateway on 127.0.0.1:" + args[1] + ", accounts and messages in " + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
