/*
 * Serves the dealer side's order requests and picks one action by the "type" request parameter,
 * writing a JSON-style text reply to the response. The dealer comes from the "d_User_ID" session
 * value. It narrows the listing, is checked against an order's Company_ID before an edit, and pays
 * the points for claiming an order. Each request builds a new Unity container and resolves the
 * order and login repositories from it. The "add" branch registers more repositories on that same
 * container to read config, company, person and car data and to send a text message.
 */
using System;
using System.Web;
using DoMain.IRepository;
using Model = DoMain.Models;
using Unity;
using System.Web.SessionState;
using System.Data.SqlTypes;
using System.Web.Util;


namespace UserServerce
{
    /// <summary>
    /// Sev_Dealer_Order 的摘要说明
    /// </summary>
    public class Sev_Dealer_Order : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests; this holds up because
        /// every value lives in locals inside ProcessRequest and the class has no fields.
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
            // A missing session value gives Convert.ToInt32(null) = 0, which the Edit branch turns
            // away through its user_ID <= 0 check.
            int user_ID = Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]);
            // The container is local to the request, so registrations made here, including those
            // in the "add" branch, do not carry over to later requests.
            IUnityContainer Container = new UnityContainer();
            Container.RegisterType<IRep_Auto_Order, DoMain.Repository.Rep_Auto_Order>();
            IRep_Auto_Order Rep_Auto_Order = Container.Resolve<DoMain.Repository.Rep_Auto_Order>();
            Container.RegisterType<IRep_Auto_Login, DoMain.Repository.Rep_Auto_Login>();
            IRep_Auto_Login Rep_Auto_Login = Container.Resolve<DoMain.Repository.Rep_Auto_Login>();
            // With no "type" parameter nothing is written and the response stays empty.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {

                    // State, Person_ID and pageindex are converted directly: an absent value
                    // becomes 0 and non-numeric text throws FormatException.
                    int State = Convert.ToInt32(context.Request["State"]);
                    // int.MinValue stands for "no filter" when the field is blank; the parameter
                    // must still be sent, even empty, because ToString is called on it.
                    int Order_ID = int.MinValue;
                    if (context.Request["Order_ID"].ToString() != "")
                    {
                        Order_ID = Convert.ToInt32(context.Request["Order_ID"]);
                    }
                    // Blank dates stay DateTime.MinValue and are passed on as they are, the same
                    // way the blank int filters are.
                    DateTime BeginTime = System.DateTime.MinValue;
                    DateTime EndTime = System.DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        BeginTime = Convert.ToDateTime(context.Request["BeginTime"]);

                    }

                    if (context.Request["EndTime"].ToString() != "")
                    {
                        EndTime = Convert.ToDateTime(context.Request["EndTime"]);
                    }
                    int Person_ID = Convert.ToInt32(context.Request["Person_ID"]);
                    int Car_ID = int.MinValue;
                    if (context.Request["Car_ID"].ToString() != "")
                    {
                        Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    }
                    int Brand_ID = int.MinValue;
                    if (context.Request["Brand_ID"].ToString() != "")
                    {
                        Brand_ID = Convert.ToInt32(context.Request["Brand_ID"]);
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Carriage returns and line feeds are stripped from the repository's string
                    // before writing, so "a\r\nb" goes out as "ab".
                    context.Response.Write(Rep_Auto_Order.Sele_Admin_Dealer(State, pageindex, BeginTime, EndTime, Car_ID, Order_ID, Person_ID, user_ID, Brand_ID).Replace("\r", "").Replace("\n", ""));
                }
                // This listing takes only car, brand and page filters plus nothing from the
                // session, and writes the repository result unchanged.
                if (context.Request["type"].ToString() == "Sele_First_no_Company_ID")
                {
                    int Car_ID = int.MinValue;
                    if (context.Request["Car_ID"].ToString() != "")
                    {
                        Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    }
                    int Brand_ID = int.MinValue;
                    if (context.Request["Brand_ID"].ToString() != "")
                    {
                        Brand_ID = Convert.ToInt32(context.Request["Brand_ID"]);
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(Rep_Auto_Order.Sele_no_Company_ID_Dealer(pageindex, Car_ID, Brand_ID));
                }
                if (context.Request["type"].ToString() == "Inquiry_qiang")
                {
                    int order_id = Convert.ToInt32(context.Request["Order_ID"]);

                    // The claimant is the session user; if no login row comes back, no reply is
                    // written at all.
                    Model.Auto_Login login = Rep_Auto_Login.Sele_by_ID(user_ID);
                    if (login != null)
                    {
                        // The account needs more than 2 points: Active_Value 3 passes, while 2
                        // gets the insufficient-points message.
                        if (login.Active_Value - 2 > 0)
                        {
                            // Points are taken through Dele_Active_Value only after qiangdan
                            // reports the claim went through; a false result means another dealer
                            // got there first.
                            if (Rep_Auto_Order.qiangdan(order_id, user_ID))
                            {
                                Rep_Auto_Login.Dele_Active_Value(user_ID);
                                context.Response.Write("[{\"info\":\"抢单成功\"}]");

                            }
                            else
                            {
                                context.Response.Write("[{\"info\":\"抢单失败,别人已抢,请刷新后重试\"}]");
                            }
                        }
                        else
                        {
                            context.Response.Write("[{\"info\":\"积分不足\"}]");
                        }
                    }

                }
                if (context.Request["type"].ToString() == "Edit")
                {
                    // The || short-circuits, so with user_ID 0 no lookup is made; otherwise the
                    // stored order's Company_ID must equal the session user or the edit is
                    // refused.
                    if (user_ID <= 0 || Rep_Auto_Order.Get_Entity(Convert.ToInt32(context.Request["Order_ID"])).Company_ID != user_ID)
                    {
                        context.Response.Write("{\"info\":" + "\"" + "修改失败" + "\",\"status\":\"n\"}");
                        return;
                    }
                    // Only State, Worker_ID (read from "Work"), Order_ID and Message are filled in
                    // before Dealer_Cao_Zuo; the "Message" parameter must be present because
                    // ToString is called on it.
                    DoMain.Models.Auto_Order Order = new DoMain.Models.Auto_Order();
                    Order.State = Convert.ToInt32(context.Request["state"]);
                    Order.Worker_ID = Convert.ToInt32(context.Request["Work"]);
                    Order.Order_ID = Convert.ToInt32(context.Request["Order_ID"]);
                    Order.Message = context.Request["Message"].ToString();
                    if (Rep_Auto_Order.Dealer_Cao_Zuo(Order))
                    {
                        context.Response.Write("{\"info\":"+"\"" + "修改成功" + "\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":" + "\"" + "修改失败" + "\",\"status\":\"n\"}");
                    }

                }
                if (context.Request["type"].ToString() == "add")
                {

                    Model.Auto_Order Order = new Model.Auto_Order();
                    // A new order starts in state 1 with User_ID 0 and Worker_ID -1, If_Make
                    // false, empty discount, message and remark, and the server's current time.
                    Order.State = 1;
                    Order.User_ID = 0;
                    Order.Name = context.Request["name"];
                    Order.Sex = Convert.ToInt32(context.Request["sex"]);
                    Order.Tel = context.Request["tel"];
                    Order.Brand_ID = Convert.ToInt32(context.Request["pid"]);
                    Order.Car_ID = Convert.ToInt32(context.Request["car_ID"]);
                    Order.Color_ID = Convert.ToInt32(context.Request["color"]);
                    Order.Ti_Che_Time = context.Request["orderBuyTime"];
                    Order.Discount_Money = "";
                    Order.Message = "";
                    Order.Area_ID = context.Request["Area_id"];
                    Order.City_ID = context.Request["City_ID"];
                    // The company receiving the order is taken from the request, not from the
                    // session.
                    Order.Company_ID = Convert.ToInt32(context.Request["Company_ID"]);
                    Order.Worker_ID = -1;
                    Order.If_Make = false;
                    Order.Remake = "";
                    Order.Payment = context.Request["Payment"];
                    Order.Order_Time = DateTime.Now;
                    // The text message is attempted only after Add succeeds, and the reply still
                    // says the save worked whatever the message outcome.
                    if (Rep_Auto_Order.Add(Order))
                    {
                        //发送短信

                        int Company_id = Convert.ToInt32(context.Request["Company_ID"].ToString());
                        Container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
                        DoMain.IRepository.IRep_Auto_Sys_Config Rep_Auto_Sys_Config = Container.Resolve<DoMain.IRepository.IRep_Auto_Sys_Config>();
                        DoMain.Models.Auto_Sys_Config Config = Rep_Auto_Sys_Config.Sele_Config();
                        Container.RegisterType<IRep_Auto_Company_Info, DoMain.Repository.Rep_Auto_Company_Info>();
                        IRep_Auto_Company_Info Rep_Auto_Company_Info = Container.Resolve<IRep_Auto_Company_Info>();
                        DoMain.Models.Auto_Company_Info Com_model = Rep_Auto_Company_Info.Sele_entity(Company_id);
                        Container.RegisterType<IRep_Auto_Person, DoMain.Repository.Rep_Auto_Person>();
                        IRep_Auto_Person Rep_Auto_Person = Container.Resolve<IRep_Auto_Person>();
                        // The person record is looked up with the company ID, and its Tel is the
                        // number that gets the message.
                        DoMain.Models.Auto_Person Person_model = Rep_Auto_Person.Sele_Person_By_ID(Company_id);
                        Container.RegisterType<IRep_Auto_Can_Shu, DoMain.Repository.Rep_Auto_Can_Shu>();
                        IRep_Auto_Can_Shu Rep_Auto_Can_Shu = Container.Resolve<IRep_Auto_Can_Shu>();
                        DoMain.Models.Auto_Can_Shu Can_Shu_model = Rep_Auto_Can_Shu.Get_Entity(Order.Car_ID);
                        // A message goes out only when that person has a non-empty phone, the
                        // company has Message_Count above 0 and Is_SMS is on in the config.
                        if (Person_model.Tel != null && Person_model.Tel != "" && Com_model.Message_Count > 0 && Config.Is_SMS)
                        {

                            string mobile = Person_model.Tel;
                            string content = Com_model.Company_Short_Name + "您好," + Order.Name + "询问" + Can_Shu_model.车型名称 + "低价,更多信息请登录" + Config.Site_Name + "查看详细信息！";
                            Container.RegisterType<IRep_Auto_Public, DoMain.Repository.Rep_Auto_Public>();
                            IRep_Auto_Public Rep_Auto_Publi = Container.Resolve<DoMain.IRepository.IRep_Auto_Public>();
                            string sms_code = Rep_Auto_Publi.sms_code();
                            string sms_result = "";
                            // The code from sms_code is added to the end of the content before
                            // either channel sends it.
                            content = content + sms_code;
                            // The second channel URL-encodes the user id and the content and
                            // passes "sendsms"; the first removes spaces from the number. If
                            // SMS_Type matches neither, sms_result stays empty.
                            if (Config.SMS_Type == "短信通道二")
                            {

                                sms_result = Rep_Auto_Publi.SendSMSMethod(HttpUtility.UrlEncode(Config.SMS_uid), Config.SMS_pwd, "sendsms", mobile, HttpUtility.UrlEncode(content));
                            }
                            if (Config.SMS_Type == "短信通道一")
                            {
                                mobile = mobile.Replace(" ", "");
                                sms_result = Rep_Auto_Publi.SendSMS(Config.SMS_uid, Config.SMS_pwd, mobile, content);
                            }

                            // The company's message allowance is reduced and saved only on the
                            // exact success text, e.g. Message_Count 5 becomes 4.
                            if (sms_result == "发送成功")
                            {

                                Com_model.Message_Count = Com_model.Message_Count - 1;
                                Rep_Auto_Company_Info.Update(Com_model);
                            }
                        }
                        context.Response.Write("{\"info\":" + "\"" + "保存成功" + "\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":" + "\"" + "保存失败" + "\",\"status\":\"n\"}");
                    }

                }
            }
        }
    }
}
