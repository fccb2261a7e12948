/*
 * Serves the admin and order actions for Tg car rows and BM rows, each chosen by the type request
 * value. Car actions add, edit, delete, refresh and page through rows, and they use the brand
 * repository to look up parent IDs. BM actions page, filter by brand, add and bulk-delete rows.
 * The three repositories are resolved from a Unity container built for each request. Write actions
 * answer with an info/status JSON object, and list actions answer with the page text from the
 * repository.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using Unity;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_I_Tg_Car 的摘要说明
    /// </summary>
    public class Sev_Auto_I_Tg_Car : IHttpHandler, IRequiresSessionState
    {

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
            container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
            container.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep_car_brand = container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_I_Tg_BM rep_bm = container.Resolve<Rep_Auto_I_Tg_BM>();
            IRep_Auto_I_Tg_Car rep_car = container.Resolve<Rep_Auto_I_Tg_Car>();
            // Each type value is tested with its own if rather than else-if; the values are
            // distinct, so at most one branch runs.
            if (context.Request["type"] != null)
            {
                //特购车添加
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_I_Tg_Car car = new Auto_I_Tg_Car();
                    // Convert.ToInt32 on a missing string returns 0 instead of throwing, so absent
                    // numeric fields here become 0 rather than failing the request.
                    car.Rank = Convert.ToInt32(context.Request["Rank"]);
                    // Two brand records are looked up, one named by Pid and one named by brand.
                    // The Pid of each found record is stored in car.Pid and car.Pid2, while
                    // Brand_ID keeps the posted brand ID itself.
                    Auto_Car_Brand brand = rep_car_brand.Sele_Brand_Pid(Convert.ToInt32(context.Request["Pid"]));
                    Auto_Car_Brand new_brand = rep_car_brand.Sele_Brand_Pid(Convert.ToInt32(context.Request["brand"]));
                    car.Pid = brand.Pid;
                    car.Pid2 = new_brand.Pid;
                    car.Brand_ID = Convert.ToInt32(context.Request["brand"]);
                    car.Count = 0;
                    //检查是否存在，要求不能重复同样车型
                    int count = rep_car.Get_Count(car.Brand_ID);
                    if (count == 0)
                    {
                        if (rep_car.Add(car))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }

                //获取品牌与第一页行情
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Carriage returns and line feeds are stripped from this listing only; the
                    // other listings are written as the repository returns them.
                    context.Response.Write(rep_car.Sele_Admin(pageindex).ToString().Replace("\r", "").Replace("\n", ""));
                }
                //删除行情
                if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int tg_id = Convert.ToInt32(context.Request["Tg_ID"]);
                    // The refreshed page is written only when the delete succeeds; otherwise the
                    // body is empty.
                    if (rep_car.Dele(tg_id))
                    {
                        context.Response.Write(rep_car.Sele_Admin(pageindex));
                    }

                }
                //刷新价格
                if (context.Request["type"].ToString() == "Update")
                {

                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Tg_ID carries a comma-separated list, for example "12,15" becomes two IDs,
                    // and all of them are refreshed in one call.
                    string[] all_Tg_ID = (context.Request["Tg_ID"].ToString()).Split(',');
                    if (rep_car.Update_All(all_Tg_ID))
                    {
                        context.Response.Write(rep_car.Sele_Admin(pageindex));
                    }
                }
                //特购车修改
                if (context.Request["type"].ToString() == "Edit")
                {
                    // Built the same way as Add, plus Tg_ID to choose the row; there is no
                    // Get_Count check in this branch.
                    Auto_I_Tg_Car car = new Auto_I_Tg_Car();
                    car.Rank = Convert.ToInt32(context.Request["Rank"]);
                    car.Brand_ID = Convert.ToInt32(context.Request["brand"]);
                    Auto_Car_Brand brand = rep_car_brand.Sele_Brand_Pid(Convert.ToInt32(context.Request["Pid"]));
                    Auto_Car_Brand new_brand = rep_car_brand.Sele_Brand_Pid(Convert.ToInt32(context.Request["brand"]));
                    car.Pid = brand.Pid;
                    car.Pid2 = new_brand.Pid;
                    car.Tg_ID = Convert.ToInt32(context.Request["Tg_ID"]);
                    car.Count = 0;
                    if (rep_car.Update(car))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }
                if (context.Request["type"].ToString() == "Sele_First_BM")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(rep_bm.Sele_Admin(pageindex));
                }
                if (context.Request["type"].ToString() == "Sele_First_BM_Brand")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string brandid = "";
                    // When Brand_ID is absent the request returns null, which is not equal to "",
                    // so brandid becomes null; only an empty value leaves it as "".
                    if (context.Request["Brand_ID"] != "")
                    {
                        brandid = context.Request["Brand_ID"];
                    }
                    context.Response.Write(rep_bm.Sele_Admin_Brand(pageindex,brandid));
                }
                if (context.Request["type"].ToString() == "BM_add")
                {
                    // Unlike the car actions, these fields are read with ToString, so a missing
                    // name, car_ID, Pid, tel, payType, Area_id or orderBuyTime throws
                    // NullReferenceException.
                    Auto_I_Tg_BM bm = new Auto_I_Tg_BM();
                    bm.Name = context.Request["name"].ToString();
                    bm.Brand_ID = Convert.ToInt32(context.Request["car_ID"].ToString());
                    bm.Pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    bm.Tel = context.Request["tel"].ToString();
                    bm.Price_Type = context.Request["payType"].ToString();
                    // Create_Time comes from the server clock, and QQ, Message and Price are
                    // stored as empty strings rather than read from the request.
                    bm.Create_Time = DateTime.Now;
                    bm.Area_ID = context.Request["Area_id"].ToString();
                    bm.Ti_Che_Time = context.Request["orderBuyTime"].ToString();
                    bm.QQ = "";
                    bm.Message = "";
                    bm.Price = "";
                    if (rep_bm.Add(bm))
                    {
                        context.Response.Write("{\"info\":\"保存成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Dele_All")
                {
                    // These IDs come from str_ID rather than Tg_ID and name BM rows; the BM page
                    // is reloaded only if Dele reports success.
                    string[] all_Tg_ID = (context.Request["str_ID"].ToString()).Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    if (rep_bm.Dele(all_Tg_ID))
                    {
                        context.Response.Write(rep_bm.Sele_Admin(pageindex));
                    }
                }
            }
        }
    }
}
