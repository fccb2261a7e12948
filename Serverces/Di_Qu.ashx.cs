/*
 * Answers region lookups by returning JSON text for the cities of a province or the areas of a
 * city, depending on the type query value. Each request builds its own Unity container, resolves
 * the city and area repositories from it, and writes the repository's string straight to the
 * response.
 */
using System.Web;
using System.Web.SessionState;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using Unity;
namespace Serverces
{
    /// <summary>
    /// Di_Qu 的摘要说明
    /// </summary>
    public class Di_Qu : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests; ProcessRequest keeps
        /// everything, including the container, in locals.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            container.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
            IRep_Auto_City rep_city = container.Resolve<Rep_Auto_City>();
            IRep_Auto_Area rep_area = container.Resolve<Rep_Auto_Area>();

            if (context.Request.QueryString["type"] == null)
            {
                return;
            }
            //获取地区json
            if (context.Request.QueryString["type"].ToString() == "Sele_City")
            {
                // Request[...] searches the query string, form, cookies and server variables, so
                // the ID may come by GET or POST even though type must be in the query string.
                string province_id = context.Request["Province_ID"].ToString();
                string str_city = rep_city.Sele_City_Json(province_id);
                context.Response.Write(str_city);
            }
            if (context.Request.QueryString["type"].ToString() == "Sele_Area")
            {
                string city_id = context.Request["City_ID"].ToString();
                string str_area = rep_area.Get_Json_Area(city_id);
                context.Response.Write(str_area);
            }
        }
    }
}
