// SQL Server stand-in: System.Data.SQLite.EF6 1.0.115.5 calls the internal
// SQLiteConnection.ParseConnectionString(string, bool, bool), which System.Data.SQLite 2.0.4 has as
// (string, bool, bool, bool strict). The build rewrites each such call to push strict = false and call the new one.
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace SqlServerStandIn
{
    public static class Ef6ProviderPatch
    {
        public static void Patch(string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(dir);
            bool changed = false;
            using (var module = ModuleDefinition.ReadModule(path, new ReaderParameters { AssemblyResolver = resolver, ReadWrite = true }))
            {
                foreach (MethodDefinition method in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
                {
                    ILProcessor il = method.Body.GetILProcessor();
                    foreach (Instruction call in method.Body.Instructions.ToList())
                    {
                        var target = call.Operand as MethodReference;
                        if (call.OpCode != OpCodes.Call || target == null || target.Name != "ParseConnectionString"
                            || target.DeclaringType.Name != "SQLiteConnection" || target.Parameters.Count != 3)
                            continue;
                        var four = new MethodReference(target.Name, target.ReturnType, target.DeclaringType);
                        foreach (ParameterDefinition p in target.Parameters)
                            four.Parameters.Add(new ParameterDefinition(p.ParameterType));
                        four.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                        // the call becomes the push, so branches to it still land before the argument
                        il.InsertAfter(call, il.Create(OpCodes.Call, module.ImportReference(four)));
                        call.OpCode = OpCodes.Ldc_I4_0;
                        call.Operand = null;
                        changed = true;
                    }
                }
                if (changed)
                    module.Write();
            }
        }
    }
}
