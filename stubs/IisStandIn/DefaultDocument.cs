// Stand-in for IIS, the web host: IIS in integrated mode hands a request for a directory ("/") to the routes first
// and serves the directory's default document only when no route takes it (the site's own host, whose "/" the
// routes leave to the static index.html). xsp4 picks the default document before the application sees the request;
// xsp4fix.exe leaves that out (Xsp4Rewrite.cs) and this module, registered with the VirtualPathProvider, does it
// after the routes.
using System.IO;
using System.Linq;
using System.Web;

namespace IisStandIn
{
    public sealed class DefaultDocument : IHttpModule
    {
        // IIS's default documents, in its order (less Default.asp and iisstart.htm, which nothing serves here).
        static readonly string[] Documents = { "Default.htm", "index.htm", "index.html", "default.aspx" };

        public void Init(HttpApplication app)
        {
            app.MapRequestHandler += (sender, e) => Map(app.Context);
        }

        // Run once the routes have had the request: a directory that no route took gets its default document.
        public static void Map(HttpContext context)
        {
            if (context.Handler != null || !Directory.Exists(context.Request.PhysicalPath))
                return;
            string document = Documents.FirstOrDefault(d => File.Exists(Path.Combine(context.Request.PhysicalPath, d)));
            if (document != null)
                context.RewritePath(VirtualPathUtility.AppendTrailingSlash(context.Request.FilePath) + document);
        }

        public void Dispose()
        {
        }
    }
}
