// Stand-in for IIS, the web host: IIS recycles the application when Web.config changes, once the requests in
// flight have ended. Mono's System.Web unloads it at once and cuts the request that wrote the file (the installer's
// step3 writes Web.config to check its write right). Mono's own watchers are switched off once they stand, and the
// recycle is done here when no request runs; xsp4 then exits and stubs/start-site starts it again.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;

namespace IisStandIn
{
    public sealed class Recycle : IHttpModule
    {
        static int running;
        static FileSystemWatcher watcher;

        public static void Start()
        {
            HttpApplication.RegisterModule(typeof(Recycle));
            watcher = new FileSystemWatcher(HttpRuntime.AppDomainAppPath, "Web.config");
            watcher.Changed += (sender, e) => new Thread(Unload).Start();
            watcher.EnableRaisingEvents = true;
        }

        static void Unload()
        {
            do Thread.Sleep(200); while (Volatile.Read(ref running) > 0);
            HttpRuntime.UnloadAppDomain();
        }

        public void Init(HttpApplication app)
        {
            typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory")
                .GetMethod("DisableWatchers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            app.BeginRequest += (sender, e) => Interlocked.Increment(ref running);
            app.EndRequest += (sender, e) => Interlocked.Decrement(ref running);
        }

        public void Dispose()
        {
        }
    }
}
