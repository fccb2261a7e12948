/*
 * Serves the dealer and car-price admin pages, with every action selected by the type parameter.
 * It looks up brands and cars; adds, publishes, reprices and deletes price entries; and lists,
 * searches and deletes merchant and driver orders. Each request builds a Unity container and
 * resolves four repositories (brand, order, driver and car price), which the branches use
 * independently. Query branches write the repository's string straight to the response. Change
 * branches mostly re-query the page given by state, pageindex and brand_ID so the client can
 * redraw its table, and a few write a JSON object with status y or n.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Web;
using System.Web.SessionState;

namespace Serverces
{
    /// <summary>
    /// Sev_Dealer_Price_ 的摘要说明
    /// </summary>
    public class Sev_Dealer_Price : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// 您将需要在 Web.config 文件中配置此处理程序 
        /// 并向 IIS 注册它，然后才能使用它。
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Reuse is possible because ProcessRequest keeps all objects in locals.
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            container.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            container.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>();
            container.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
            IRep_Auto_Driver rep_Auto_Driver = container.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Order rep_Auto_Order = container.Resolve<Rep_Auto_Order>();
            IRep_Auto_Car_Brand rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
            // Unity can build a concrete class that has no registration, so the price repository
            // resolves without a RegisterType call.
            IRep_Auto_Car_Price rep_Auto_Car_Price = container.Resolve<Rep_Auto_Car_Price>();

            // The branches up to Update_Price are separate if statements, and from Update_Price
            // onward they form one else-if chain. Each branch tests a different exact string, so
            // at most one branch runs either way. A missing or unknown type writes nothing.
            if (context.Request["type"] != null)
            {
                /***查询二级品牌开始***/
                if (context.Request["type"].ToString() == "Sele_Brand")
                {
                    // Pid is read with ToString(), so an absent Pid throws before the repository
                    // is called, and a non-numeric one throws FormatException.
                    int pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Brand_Seconde_bya_brand_ID(pid));
                }
                /***查询二级品牌结束***/

                /***查询二级品牌开始***/
                if (context.Request["type"].ToString() == "Sele_Brand_All")
                {
                    int pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Brand_Seconde_bya_brand_ID_Make(pid));
                }
                /***查询二级品牌结束***/

                /***查询车辆开始***/
                if (context.Request["type"].ToString() == "Sele_Car_list")
                {
                    int brand_ID=Convert.ToInt32(context.Request["brand_ID"].ToString());
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Car_Price(brand_ID));
                }
                /***查询车辆结束***/

                if (context.Request["type"].ToString() == "Sele_Car_list_Dealer")
                {
                    int brand_ID = Convert.ToInt32(context.Request["brand_ID"].ToString());
                    // Sele_Car_list_Dealer returns exactly what Sele_Car_list returns for the same
                    // brand_ID.
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Car_Price(brand_ID));
                }

                /***查询车辆开始***/
                if (context.Request["type"].ToString() == "Sele_Car")
                {
                    int brand_ID = Convert.ToInt32(context.Request["brand_ID"].ToString());
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Car_Forth(brand_ID));
                }
                /***查询车辆结束***/

                /***添加价格开始***/
                if (context.Request["type"].ToString() == "Add_Price")
                {
                    // brand is split on commas and passed whole to Add_All; company_ID becomes 0
                    // when absent.
                    string[] brand = context.Request["brand"].ToString().Split(',');
                    int company_ID = Convert.ToInt32(context.Request["company_ID"]);
                    if (rep_Auto_Car_Price.Add_All(brand,false,company_ID))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                /***添加价格结束***/

                /***第一次级品牌开始***/
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // Here brand_ID stays a string, unlike the integer brand IDs of the brand
                    // queries, and is handed unchanged to Sele_Admin along with state and
                    // pageindex.
                    string brand_ID = context.Request["brand_ID"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                }
                /***第一次级品牌结束***/

                /***发布快车开始***/
                if (context.Request["type"].ToString() == "post")
                {
                    string brand_ID = context.Request["brand_ID"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // str_ID is split into an array; for example, "12,15" gives two entries. Post
                    // receives true here and false in Cancel_post.
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    // Both outcomes write the same page, so the reply does not show whether
                    // publishing succeeded.
                    if (rep_Auto_Car_Price.Post(str_ID, true))
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                    else
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                }
                /***发布快车结束***/

                /***取消发布快车开始***/
                if (context.Request["type"].ToString() == "Cancel_post")
                {
                    string brand_ID = context.Request["brand_ID"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    if (rep_Auto_Car_Price.Post(str_ID, false))
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                    else
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                }
                /***取消发布快车结束***/

                /***修改价格开始***/
                if (context.Request["type"].ToString() == "Update_Price")
                {
                    string brand_ID = context.Request["brand_ID"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    // Only a true result writes the refreshed page; otherwise the body stays
                    // empty, as it also does in Dele_Price, Dele_Order and Dele_Driver.
                    if (rep_Auto_Car_Price.Update_Price(str_ID))
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                }
                /***修改价格结束***/

                /***删除价格开始***/
                else if (context.Request["type"].ToString() == "Dele_Price")
                {
                    string brand_ID = context.Request["brand_ID"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    if (rep_Auto_Car_Price.Dell_All(str_ID))
                    {
                        context.Response.Write(rep_Auto_Car_Price.Sele_Admin(state, pageindex, brand_ID));
                    }
                }
                /***删除价格结束***/

                /***查询商家订单开始***/
                else if (context.Request["type"].ToString() == "Sele_Order")
                {
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Carriage returns and line feeds are stripped from the repository text before
                    // it is written; for example, a, CR, LF, b becomes ab.
                    context.Response.Write(rep_Auto_Order.Sele_Admin(pageindex, state).Replace("\r", "").Replace("\n", ""));
                }
                /***查询商家订单结束***/

                /***商家订单搜索开始***/
                else if (context.Request["type"].ToString() == "Sele_Order_Search")
                {
                    int state = Convert.ToInt32(context.Request["state"]);
                    // The search reads Brand_ID with a capital B, unlike the brand_ID read by the
                    // price branches.
                    int brand_ID = Convert.ToInt32(context.Request["Brand_ID"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(rep_Auto_Order.Sele_Admin_Search(pageindex, state, brand_ID).Replace("\r", "").Replace("\n", ""));                    
                }
                /***商家订单搜索结束***/

                /***删除商家订单开始***/
                else if (context.Request["type"].ToString() == "Dele_Order")
                {
                    // The variable named state holds the pageindex field and pageindex holds the
                    // state field. Passed as (state, pageindex), they arrive in the same order as
                    // the Sele_Admin(pageindex, state) call of Sele_Order: page first, state
                    // second.
                    int state = Convert.ToInt32(context.Request["pageindex"]);
                    int pageindex = Convert.ToInt32(context.Request["state"]);
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    if(rep_Auto_Order.Dele(str_ID))
                    {
                        // Unlike the other order listings, this reply is written without removing
                        // line breaks.
                        context.Response.Write(rep_Auto_Order.Sele_Admin(state, pageindex));
                    }                 
                }
                /***删除商家订单结束***/

                /***查询司机订单开始***/
                else if (context.Request["type"].ToString() == "Sele_Driver_Search")
                {
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int brand_ID = Convert.ToInt32(context.Request["Brand_ID"]);
                    // The driver repository's search is given state first and page second, the
                    // reverse of the order repository's search.
                    context.Response.Write(rep_Auto_Driver.Sele_Admin_Search(state, pageindex, brand_ID).Replace("\r", "").Replace("\n", ""));
                }
                /***查询司机订单结束***/

                /***查询司机订单开始***/
                else if (context.Request["type"].ToString() == "Sele_Driver")
                {
                    int state = Convert.ToInt32(context.Request["state"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                        context.Response.Write(rep_Auto_Driver.Sele_Admin(state, pageindex));
             
                }
                /***查询司机订单结束***/

                /***删除司机订单开始***/
                else if (context.Request["type"].ToString() == "Dele_Driver")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] str_ID = context.Request["str_ID"].ToString().Split(',');
                    if (rep_Auto_Driver.Dele(str_ID))
                    {
                        context.Response.Write(rep_Auto_Driver.Sele_Admin(state, pageindex));
                    }
                }
                /***删除司机订单结束***/

                /***查询二级品牌开始***/
                else if (context.Request["type"].ToString() == "Sele_Brand_2car")
                {
                    int pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    // Same call and argument as Sele_Brand_All, so both types return the same
                    // data.
                    context.Response.Write(rep_Auto_Car_Brand.Sele_Brand_Seconde_bya_brand_ID_Make(pid));
                }
                /***查询二级品牌结束***/

                /***设置经销商开始***/
                else if (context.Request["type"].ToString() == "Dealer_edit")
                {
                    // These values are read without ToString(), so an absent one is null. Null is
                    // not equal to the empty string, so it passes the check below and
                    // Convert.ToInt32 turns it into 0.
                    string str_ID = context.Request["str_ID"];
                    string Order_ID=context.Request["Order_ID"];
                    // Only when neither value is an empty string is Update_Company_ID called, with
                    // Order_ID first and str_ID second. If either is an empty string, nothing is
                    // written.
                    if (str_ID != "" && Order_ID != "")
                    {
                        if(rep_Auto_Order.Update_Company_ID(Convert.ToInt32(Order_ID),Convert.ToInt32(str_ID)))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }                    
                }
                /***设置经销商结束***/

                /***过期订单计算开始***/
                else if(context.Request["type"].ToString()=="Sele_CarOrder")
                {
                    // Sele_CarOrder runs first and returns a bool. Only on true are state and
                    // pageindex read and the order page written; otherwise the body stays empty.
                    if (rep_Auto_Order.Sele_CarOrder())
                    {
                        int state = Convert.ToInt32(context.Request["state"]);
                        int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                        context.Response.Write(rep_Auto_Order.Sele_Admin(pageindex,state).Replace("\r","").Replace("\n",""));
                    }
                }
                /***过期订单计算结束***/
            }
        }        
    }
}
