/*
 * Serves admin AJAX requests for car listings and car photos, choosing a branch by the "type"
 * request value and writing either the repository's result or a small y/n status object straight
 * to the response. Each request builds its own Unity container and resolves three repositories
 * from it, so no state is carried between requests. The photo deletion branches read a photo's
 * Car_ID and Postion_Type before deleting it, then return the refreshed photo page for that car
 * and position. A missing "type", or one that matches no branch, ends the request with an empty
 * body.
 */
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
namespace Serverces
{

    public class Car_Admin : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Instances hold no fields, so returning true lets ASP.NET reuse one object across
        /// requests without sharing any data between them.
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
            // A new container on every call keeps the repository instances scoped to this one
            // request; each is resolved by its concrete class.
            IUnityContainer Container = new UnityContainer();
            Container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            Container.RegisterType<IRep_Cai_Ji_Car, Rep_Cai_Ji_Car>();
            IRep_Cai_Ji_Car Car = Container.Resolve<Rep_Cai_Ji_Car>();
            IRep_Auto_Can_Shu Rep_Sheet_Name = Container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Photo DB_photo = Container.Resolve<Rep_Auto_Photo>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_Car")
                {
                    
                        // A missing brand_ID or pageindex makes ToString throw, and a non-numeric
                        // value makes Convert.ToInt32 throw, so the client must send both as
                        // integers.
                        int Brand_ID = System.Convert.ToInt32(context.Request["brand_ID"].ToString());
                        
                            int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());
                            string jsonCar;
                            // Brand_ID 0 means no brand filter and returns the same unfiltered
                            // page as Sele_First; any other value, e.g. 12, goes to the by-ID
                            // query.
                            if (Brand_ID == 0)
                            {
                                jsonCar = Rep_Sheet_Name.Sele_Car_Admin(pageindex);
                                context.Response.Write(jsonCar);
                                return;
                            }
                            else
                            {
                                string jsonxiling = Rep_Sheet_Name.Sele_Car_Admin_By_Car_ID(Brand_ID, pageindex);
                                context.Response.Write(jsonxiling);
                                return;
                            }
                }

                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());
                    string jsonxilie = Rep_Sheet_Name.Sele_Car_Admin(pageindex);
                    context.Response.Write(jsonxilie);
                    return;
                }

                if (context.Request["type"].ToString() == "Sele_photo_xilie")
                {
                    int xilie = System.Convert.ToInt32(context.Request["xilie"].ToString());
                    int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(DB_photo.Sele_Car_Photo_xilie(xilie, pageindex));
                    return;
                }
                if (context.Request["type"].ToString() == "Sele_photo")
                {
                    int Car_ID = System.Convert.ToInt32(context.Request["Car_ID"].ToString());
                    string Postion_Type = context.Request["leixing"].ToString();
                    int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(DB_photo.Sele_Car_Photo(Car_ID, Postion_Type, pageindex));
                    return;
                }
                if (context.Request["type"].ToString() == "photo_edit")
                {
                    Auto_Photo photo = new Auto_Photo();
                    // The request names differ from the model fields: "xilie" fills Pid and
                    // "brand" fills Car_ID.
                    photo.Pid = System.Convert.ToInt32(context.Request["xilie"].ToString());
                    photo.Car_ID = System.Convert.ToInt32(context.Request["brand"].ToString());
                    photo.Postion_Type = context.Request["leixing"].ToString();
                    photo.Photo_Name = context.Request["photoname"].ToString();
                    photo.Photo_ID = System.Convert.ToInt32(context.Request["photo_id"].ToString());
                    // The client gets only {"stats":"y"} or {"stats":"n"} here, not the updated
                    // listing.
                    if (DB_photo.Update_photo(photo))
                    {
                        context.Response.Write("{\"stats\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"stats\":\"n\"}");
                    }

                    return;
                }
                if (context.Request["type"].ToString() == "Dele_Photo_only")
                {
                    int photo_id = System.Convert.ToInt32(context.Request["photo_id"].ToString());
                    Auto_Photo chexiang = new Auto_Photo();
                    // The photo is loaded before Dele_photo_only, so its Car_ID and Postion_Type
                    // are still known afterwards for re-querying the page.
                    chexiang = DB_photo.Sele_Photo_by_ID(photo_id);
                    int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());

                    DB_photo.Dele_photo_only(photo_id);
                    context.Response.Write(DB_photo.Sele_Car_Photo(chexiang.Car_ID, chexiang.Postion_Type, pageindex));

                    return;
                }
                if (context.Request["type"].ToString() == "Dele_Photo_all")
                {
                    string photo_id = context.Request["photo_id"].ToString();
                    // RemoveEmptyEntries drops blanks, so "5,,7," yields ids 5 and 7; each one is
                    // loaded and then deleted in that order.
                    string[] strin = photo_id.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                    int Car_ID = 0;
                    string Postion_Type = "";
                    for (int i = 0; i < strin.Length; i++)
                    {
                        Auto_Photo chexiang = new Auto_Photo();
                        chexiang = DB_photo.Sele_Photo_by_ID(System.Convert.ToInt32(strin[i].ToString()));
                        DB_photo.Dele_photo_only(System.Convert.ToInt32(strin[i].ToString()));
                        // Only the last id's Car_ID and Postion_Type survive the loop, so the
                        // refreshed page shows that photo's group; with no ids they stay 0 and the
                        // empty string.
                        Car_ID = chexiang.Car_ID;
                        Postion_Type = chexiang.Postion_Type;

                    }
                    int pageindex = System.Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(DB_photo.Sele_Car_Photo(Car_ID, Postion_Type, pageindex));

                    return;
                }
            }
        }
    }
}
