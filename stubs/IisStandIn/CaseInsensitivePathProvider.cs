// Stand-in for IIS, the web host: IIS finds files whatever the case of the path, Linux does not.
// Registered in the web application by PreApplicationStartMethod when this assembly lies in the web root's bin/
// as IisStandIn.dll (Mono's System.Web scans only bin/*.dll), so neither the program's code nor Web.config names it.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;

[assembly: PreApplicationStartMethod(typeof(IisStandIn.CaseInsensitivePathProvider), "Start")]

namespace IisStandIn
{
    public sealed class CaseInsensitivePathProvider : VirtualPathProvider
    {
        public static void Start()
        {
            HostingEnvironment.RegisterVirtualPathProvider(new CaseInsensitivePathProvider());
            Recycle.Start();
            HttpApplication.RegisterModule(typeof(DefaultDocument));
        }

        public override bool FileExists(string virtualPath)
        {
            return Previous.FileExists(Real(virtualPath, false));
        }

        public override bool DirectoryExists(string virtualDir)
        {
            return Previous.DirectoryExists(Real(virtualDir, true));
        }

        // The file keeps the path it was asked by: Mono's BuildManager files what it compiles under the
        // VirtualFile's own path and then looks the compiled type up under the path it was asked for.
        public override VirtualFile GetFile(string virtualPath)
        {
            string real = Real(virtualPath, false);
            return real == virtualPath ? Previous.GetFile(virtualPath) : new FileAsAsked(virtualPath, Previous.GetFile(real));
        }

        public override VirtualDirectory GetDirectory(string virtualDir)
        {
            return Previous.GetDirectory(Real(virtualDir, true));
        }

        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            var real = virtualPathDependencies == null ? null : virtualPathDependencies.Cast<string>().Select(p => Real(p, false)).ToArray();
            return Previous.GetCacheDependency(Real(virtualPath, false), real, utcStart);
        }

        // The path as it is on disk, each segment matched ignoring case; the path unchanged when it exists
        // as written or when no such file (or directory) exists at all.
        static string Real(string virtualPath, bool directory)
        {
            if (string.IsNullOrEmpty(virtualPath) || (virtualPath[0] != '~' && virtualPath[0] != '/'))
                return virtualPath;
            string appRelative = VirtualPathUtility.ToAppRelative(virtualPath);
            if (!appRelative.StartsWith("~/", StringComparison.Ordinal))
                return virtualPath;
            string[] segments = appRelative.Substring(2).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string physical = HttpRuntime.AppDomainAppPath;
            for (int i = 0; i < segments.Length; i++)
            {
                bool last = i == segments.Length - 1;
                string exact = Path.Combine(physical, segments[i]);
                if (last ? (directory ? Directory.Exists(exact) : File.Exists(exact)) : Directory.Exists(exact))
                {
                    physical = exact;
                    continue;
                }
                if (!Directory.Exists(physical))
                    return virtualPath;
                string[] entries = last && !directory ? Directory.GetFiles(physical) : Directory.GetDirectories(physical);
                string match = entries.FirstOrDefault(e => string.Equals(Path.GetFileName(e), segments[i], StringComparison.OrdinalIgnoreCase));
                if (match == null)
                    return virtualPath;
                segments[i] = Path.GetFileName(match);
                physical = match;
            }
            string real = "~/" + string.Join("/", segments) + (appRelative.EndsWith("/", StringComparison.Ordinal) && segments.Length > 0 ? "/" : "");
            return real == appRelative ? virtualPath : VirtualPathUtility.ToAbsolute(real);
        }

        sealed class FileAsAsked : VirtualFile
        {
            readonly VirtualFile file;

            public FileAsAsked(string virtualPath, VirtualFile file) : base(virtualPath)
            {
                this.file = file;
            }

            public override Stream Open()
            {
                return file.Open();
            }
        }
    }
}
