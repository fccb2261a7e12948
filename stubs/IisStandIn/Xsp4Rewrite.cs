// Stand-in for IIS, the web host: builds xsp4fix.exe from Debian's xsp4.exe (xsp4 4.2 does not start on Mono 6.8).
// The references to the 5 TLS types Mono 6 removed from Mono.Security are pointed at this assembly, and the
// assembly is renamed so that it never resolves to the original xsp4.exe. Its pick of a directory's default document
// before the application sees the request is left out: IIS does that after the routes (DefaultDocument.cs).
// Usage (run by the build): mono IisStandIn.exe /usr/lib/mono/4.5/xsp4.exe bin/Debug/xsp4fix.exe
using System;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace IisStandIn
{
    public static class Xsp4Rewrite
    {
        static readonly string[] RemovedTypes =
        {
            "PrivateKeySelectionCallback", "CertificateValidationCallback", "SecurityProtocolType", "SslServerStream", "SslStreamBase",
        };

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: IisStandIn.exe <xsp4.exe> <xsp4fix.exe>");
                return 2;
            }
            var module = ModuleDefinition.ReadModule(args[0]);
            var self = typeof(Xsp4Rewrite).Assembly.GetName();
            var standIn = new AssemblyNameReference(self.Name, self.Version);
            module.AssemblyReferences.Add(standIn);
            int moved = 0;
            foreach (var type in module.GetTypeReferences())
            {
                if (type.Scope.Name == "Mono.Security" && type.Namespace == "Mono.Security.Protocol.Tls" && RemovedTypes.Contains(type.Name))
                {
                    type.Scope = standIn;
                    moved++;
                }
            }
            if (moved != RemovedTypes.Length)
                Console.Error.WriteLine("warning: {0} of {1} TLS type references found in {2}", moved, RemovedTypes.Length, args[0]);
            MethodBody tryDirectory = module.GetType("Mono.WebServer.XSPWorkerRequest").Methods.Single(m => m.Name == "TryDirectory").Body;
            tryDirectory.Instructions.Clear();
            tryDirectory.GetILProcessor().Emit(OpCodes.Ldc_I4_1);
            tryDirectory.GetILProcessor().Emit(OpCodes.Ret);
            module.Assembly.Name.Name = "xsp4fix";
            module.Name = "xsp4fix.exe";
            module.Write(args[1]);
            return 0;
        }
    }
}
