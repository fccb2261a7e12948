/*
 * Part of an HTTP handler that gets session state and allows instance reuse.
 */
using System.Web;
using System.Web.SessionState;

namespace Serverces
{
    public partial class Sev_News : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// True lets ASP.NET reuse one instance, so instance fields outlive each request.
        /// </summary>
        public bool IsReusable {
            get {
                return true;
            }
        }
    }
}
