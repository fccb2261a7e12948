/*
 * Serves the dealer's price pages by branching on the request's type parameter. Each request reads
 * the dealer ID from session, builds a new Unity container, resolves the brand and price
 * repositories, calls one repository method and writes the text it returns to the response.
 * Actions that change existing prices first pass the submitted IDs through Own_Price_IDs, so only
 * prices whose User_ID matches the session dealer are touched. Most of these then write the
 * refreshed price page, with a brand filter or without one depending on whether brand_ID is empty,
 * while adding and editing answer with a small JSON object holding info and a y or n status.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Linq.Expressions;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.SessionState;
namespace UserServerce
{
    /// <summary>
    /// Implementing IRequiresSessionState is what makes Session readable in ProcessRequest, where
    /// the dealer ID d_User_ID is taken from it.
    /// </summary>
    public class Sev_Dealer_Price : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 运行状态
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Returning true lets ASP.NET reuse one instance across requests; the handler has
                // no instance fields, and everything per request lives in locals of
                // ProcessRequest.
                return true;
            }
        }

        /// <summary>
        /// 提交的报价ID中属于该经销商的
        /// </summary>
        private static string[] Own_Price_IDs(HttpContext context, IRep_Auto_Car_Price Rep_CarPrice, int Compay_ID)
        {
            // Splits the comma-separated Price_ID value and keeps an ID only if it is non-empty,
            // is not the literal "on", and its stored price has User_ID equal to Compay_ID; a
            // missing price gives null, which never equals the int. For example "5,on,9," where
            // price 5 belongs to the dealer and 9 to another gives ["5"]. A non-numeric part makes
            // Convert.ToInt32 throw FormatException.
            return Array.FindAll(context.Request["Price_ID"].ToString().Split(','), id => id != "" && id != "on" && Rep_CarPrice.Gete_Entity(Convert.ToInt32(id))?.User_ID == Compay_ID);
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Convert.ToInt32 of a null session value returns 0, so a request without d_User_ID
            // runs as dealer 0.
            int Compay_ID=Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]);
             IUnityContainer con = new UnityContainer();
             con.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
             con.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
             // Both repositories are resolved as concrete classes from a container built for this
             // request alone.
             IRep_Auto_Car_Price Rep_CarPrice = con.Resolve<Rep_Auto_Car_Price>();
             IRep_Auto_Car_Brand Rep = con.Resolve<Rep_Auto_Car_Brand>();
             // A request without a type parameter gets an empty response.
             if (context.Request["type"] != null)
             {
                 if (context.Request["type"].ToString() == "Sele_Brand")
                 {
                     // Pid must be present and numeric, or ToString or Convert.ToInt32 throws.
                     int PID = Convert.ToInt32(context.Request["Pid"].ToString());
                     context.Response.Write(Rep.Sele_Car_Dealer_Selected(Compay_ID, PID));
                 }
                 else if (context.Request["type"].ToString() == "Sele_Car_list")
                 {
                     int brand_ID =Convert.ToInt32(context.Request["brand_ID"].ToString());
                     context.Response.Write(Rep.Sele_Car_Price_All(brand_ID));
                 }
                 else if (context.Request["type"].ToString() == "Sele_Car_list_2car")
                 {
                     int brand_ID = Convert.ToInt32(context.Request["brand_ID"].ToString());
                     context.Response.Write(Rep.Sele_Car_Price_All_2car(brand_ID));
                 }
                 else if (context.Request["type"].ToString() == "Add_Price")
                 {
                     string[] brans = context.Request["brand"].ToString().Split(',');
                     // The brand parameter is split on commas and the list goes to Add_All
                     // together with the dealer ID; its bool result picks the y or n JSON reply.
                     if (Rep_CarPrice.Add_All(brans, false,Compay_ID))
                     {
                         context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                     }
                     else
                     {
                         context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                     }
                 }
                 else if (context.Request["type"].ToString() == "Sele_First")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     // An empty brand_ID lists all of the dealer's prices, and any other value
                     // lists that brand only; the same choice is made after each bulk action
                     // below.
                     if (brand_ID!="")
                     {
                         context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex,brand_ID,Compay_ID));
                     }
                     else
                     {
                         context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                     }
                     
                 }
                 else if (context.Request["type"].ToString() == "PriceEdit")
                 {
                     Auto_Car_Price Price_Modle = new Auto_Car_Price();
                     Price_Modle.Price_ID =Convert.ToInt32(context.Request["Price_ID"]);
                     Price_Modle.Sale_Info = context.Request["Sale_Info"].ToString();
                     Price_Modle.Dealer_Price = Convert.ToDouble(context.Request["Dealer_Price"]);
                     Price_Modle.Price_Date = System.DateTime.Now.ToLocalTime();
                     // If_Good equal to "1" stores If_Post as false, and any other value stores it
                     // as true.
                     if (context.Request["If_Good"].ToString() == "1")
                     {
                         Price_Modle.If_Post = false;
                     }
                     else
                     {
                         Price_Modle.If_Post = true;
                     }
                     // The && stops at the ownership check, so Update runs only when the stored
                     // price exists and belongs to this dealer; otherwise the failure JSON is
                     // written.
                     if (Rep_CarPrice.Gete_Entity(Price_Modle.Price_ID)?.User_ID == Compay_ID && Rep_CarPrice.Update(Price_Modle))
                     {
                         context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                     }
                     else
                     {
                         context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                     }
                 }
                 else if (context.Request["type"].ToString() == "Update_Price")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     // Only the dealer's own IDs have their time updated; when Update_Time returns
                     // false nothing is written.
                     if (Rep_CarPrice.Update_Time(Price_IDs))
                     {
                         if (brand_ID!="")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex, Compay_ID));
                         }
                     }
                 }
                 // Dele_Price is tested by its own if, not as part of the else-if chain above, so
                 // every type reaches this test; types handled earlier do not match it and pass on
                 // to the chain that starts here.
                 if (context.Request["type"].ToString() == "Dele_Price")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     // Deletes only the owned IDs, then writes the refreshed page, and writes
                     // nothing if Dell_All returns false.
                     if (Rep_CarPrice.Dell_All(Price_IDs))
                     {
                         if (brand_ID != "")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                         }
                     }
                 }
                 else if (context.Request["type"].ToString() == "top_Price")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString(); 
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     // The first owned ID decides the new state: if that price has If_Post true,
                     // every selected price is set to false, and the reverse when it is false.
                     DoMain.Models.Auto_Car_Price Price_Model =Rep_CarPrice.Gete_Entity(Convert.ToInt32(Price_IDs[0]));
                     if (Rep_CarPrice.Post(Price_IDs, !Price_Model.If_Post))
                     {
                         if (brand_ID != "")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                         }
                     }
                     
                 }
                 else if (context.Request["type"].ToString() == "Sele_First_Brand")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     // Always uses the brand-filtered listing, even when brand_ID is empty.
                     context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                 }
                 else if (context.Request["type"].ToString() == "Dele_All")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     // Does the same as Dele_Price: the owned IDs go to Dell_All and a successful
                     // call writes the refreshed page.
                     if (Rep_CarPrice.Dell_All(Price_IDs))
                     {
                         if (brand_ID!="")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                         }
                     }
                 }
                 else if (context.Request["type"].ToString() == "Post_All_True")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     // Sets If_Post to true for every owned selected price, whatever its current
                     // value.
                     if (Rep_CarPrice.Post(Price_IDs, true))
                     {
                         if (brand_ID != "")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                         }
                     }
                 }
                 else if (context.Request["type"].ToString() == "Post_All_False")
                 {
                     int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                     string brand_ID = context.Request["brand_ID"].ToString();
                     string[] Price_IDs = Own_Price_IDs(context, Rep_CarPrice, Compay_ID);
                     // Sets If_Post to false for every owned selected price; as in the other bulk
                     // actions, a false result leaves the response empty.
                     if (Rep_CarPrice.Post(Price_IDs, false))
                     {
                         if (brand_ID != "")
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer(pageindex, brand_ID, Compay_ID));
                         }
                         else
                         {
                             context.Response.Write(Rep_CarPrice.Sele_Admin_Dealer_First(pageindex,Compay_ID));
                         }
                     }
                 }
             }
        }

    }
}
