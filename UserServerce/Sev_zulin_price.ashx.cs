/*
 * Handles rental price quotes for the logged-in company, choosing an action from the "type"
 * request value. The company id comes from the session key d_User_ID. For adding and editing, the
 * handler builds an Auto_zulin_price from form fields, takes the company name and phone from the
 * company record and the brand name and picture from the brand record, then saves it through
 * Rep_Auto_zulin_price. Replies are small JSON objects with info text and status "y" or "n", while
 * the query action writes the repository's string unchanged. An absent or unrecognised type writes
 * nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DoMain.Repository;
using DoMain.Models;

namespace UserServerce
{
    /// <summary>
    /// Address record: full address text, its parts in address_detail, and coordinates in point.
    /// </summary>
    public class content
    {
        public string address { get; set; }
        public address_detail address_detail { get; set; }
        public point point { get; set; }
    }
    public class address_detail 
    {
        public string city { get; set; }
        public int city_code { get; set; }
        public string district { get; set; }
        public string province { get; set; }
        public string street { get; set; }
        public string street_number { get; set; }
    }
    /// <summary>
    /// Coordinates stored as float x and y.
    /// </summary>
    public class point 
    {
        public float x { get; set; }
        public float y { get; set; }
    }
    /// <summary>
    /// 租凭报价
    /// </summary>
    public class Sev_zulin_price : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Repositories are created once per handler instance; since IsReusable returns true,
        /// ASP.NET may reuse the instance, and these fields, for later requests.
        /// </summary>
        Rep_Auto_Company_Info obj_auto_company_info = new Rep_Auto_Company_Info();
        Rep_Auto_zulin_price objprice = new Rep_Auto_zulin_price();
        Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // A missing session value converts to 0, so every lookup and save below would then use
            // company id 0.
            int login_id = Convert.ToInt32(context.Session["d_User_ID"]);
            //获取后端源数据 添加修改报价
            if (context.Request["type"] != null)
            {
                //前台添加报价
                if (context.Request["type"].ToString() == "Addzulin_price")
                {
                    Auto_zulin_price model_zulin = new Auto_zulin_price();
                    // xilie carries the brand id and is parsed again below to load the brand;
                    // fields read through ToString() throw if the request lacks them.
                    model_zulin.brand_ID = Convert.ToInt32(context.Request["xilie"].ToString());
                    model_zulin.pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    model_zulin.baoxianfei = Convert.ToDouble(context.Request["baoxianfei"].ToString());
                    // The add path sets both create_time and top_end_time to the current time.
                    model_zulin.create_time = DateTime.Now.ToLocalTime();
                    model_zulin.day_price = Convert.ToDouble(context.Request["day_price"].ToString());
                    model_zulin.month_price = Convert.ToDouble(context.Request["month_price"].ToString());
                    model_zulin.week_price = Convert.ToDouble(context.Request["week_price"].ToString());
                    model_zulin.yajing = Convert.ToDouble(context.Request["yajing"].ToString());
                    model_zulin.company_ID = login_id;
                    // The company record supplies the short name and sales phone copied onto the
                    // quote.
                    Auto_Company_Info cmodel = obj_auto_company_info.Sele_entity(login_id);
                    model_zulin.company_name = cmodel.Company_Short_Name;
                    model_zulin.tel = cmodel.Xiao_Shou_Tel;
                    model_zulin.top_end_time = DateTime.Now.ToLocalTime();
                    Auto_Car_Brand bmodel_car = objbrand.Get_Entity(Convert.ToInt32(context.Request["xilie"].ToString()));
                    model_zulin.pic_path = bmodel_car.Url4;
                    model_zulin.brand_name = bmodel_car.Brand_Name;
                    // Add runs only when check_price_is_have returns false for this company and
                    // the loaded brand's Brand_ID; otherwise the reply is status "n" and nothing
                    // is saved.
                    if (!objprice.check_price_is_have(login_id, bmodel_car.Brand_ID))
                    {
                        if (objprice.Add(model_zulin))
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
                        context.Response.Write("{\"info\":\"已存在该车型报价\",\"status\":\"n\"}");
                    }
                }
                //查询报价
                else if (context.Request["type"].ToString() == "Sele_First")
                {
                    // An absent pageindex converts to 0.
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(objprice.Sele_Admin_price(pageindex, login_id));
                }
                //修改报价
                else if (context.Request["type"].ToString() == "editzulin_price")
                {
                    Auto_zulin_price model_zulin1 = new Auto_zulin_price();
                    model_zulin1.brand_ID = Convert.ToInt32(context.Request["xilie"].ToString());
                    model_zulin1.pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    model_zulin1.baoxianfei = Convert.ToDouble(context.Request["baoxianfei"]);
                    // Editing resets create_time to now but leaves top_end_time unset on the
                    // model.
                    model_zulin1.create_time = DateTime.Now.ToLocalTime();
                    model_zulin1.day_price = Convert.ToDouble(context.Request["day_price"]);
                    model_zulin1.month_price = Convert.ToDouble(context.Request["month_price"]);
                    model_zulin1.week_price = Convert.ToDouble(context.Request["week_price"]);
                    model_zulin1.yajing = Convert.ToDouble(context.Request["yajing"]);
                    model_zulin1.company_ID = login_id;
                    // zulin_ID selects the existing quote that update changes; an absent value
                    // converts to 0.
                    model_zulin1.zulin_ID = Convert.ToInt32(context.Request["zulin_ID"]);
                    Auto_Car_Brand bmodel_car1 = objbrand.Get_Entity(Convert.ToInt32(context.Request["xilie"].ToString()));
                    model_zulin1.brand_name = bmodel_car1.Brand_Name;
                    Auto_Company_Info cmodel = obj_auto_company_info.Sele_entity(login_id);
                    model_zulin1.company_name = cmodel.Company_Short_Name;
                    model_zulin1.tel = cmodel.Xiao_Shou_Tel;
                    model_zulin1.pic_path = bmodel_car1.Url4;
                    // Editing runs no duplicate-brand check, so a quote can be moved to a brand
                    // the company already has.
                    if (objprice.update(model_zulin1))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
            }
        }
    }
}
