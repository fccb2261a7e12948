/*
 * Handles form posts from the public site that create records: a used-car listing, price-quote and
 * purchase-intent orders, several kinds of sign-up, test-drive requests, and messages to a
 * company. Every action except fabu_Person first passes the submitted phone number to
 * objpublic.CheckPhoneIsAble. It then copies Request fields into a new model, saves it through one
 * of the repository fields, and answers with a JSON-shaped string holding an info text and a
 * status of y or n. Several order, test-drive and message actions then load the company's info
 * record, its contact person and the system config. When SMS is switched on and the company still
 * has a positive Message_Count, they send a text through one of two channels and lower the quota
 * only when the gateway returns the success string. The used-car action instead fetches its own
 * detail page over HTTP and stores the result as a static HTML file.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.Repository;
namespace SeldaNor.Controllers
{
    /// <summary>
    /// The repository fields are created with each controller instance and shared by its actions.
    /// Most actions return void and answer by writing text straight to Response. Only tg_index_add
    /// returns a JsonResult, so its client gets the same kind of text wrapped as a single JSON
    /// string value.
    /// </summary>
    public class commitController : Controller
    {
        // Auto_Area
        private Rep_Auto_Area objarea = new Rep_Auto_Area();
        //Auto_Order
        private Rep_Auto_Order objorder = new Rep_Auto_Order();
        //Auto_Company_Info
        private Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        //Auto_Person
        private Rep_Auto_Person objperson = new Rep_Auto_Person();
        //Auto_Public
        private Rep_Auto_Public objpublic = new Rep_Auto_Public();
        //Auto_Can_Shu
        private Rep_Auto_Can_Shu objCan_Shu = new Rep_Auto_Can_Shu();
        //Auto_Driver
        private Rep_Auto_Driver objdriver = new Rep_Auto_Driver();
        //Auto_Company_Message
        private Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        //I_Tg_BM
        private Rep_Auto_I_Tg_BM obj_BM = new Rep_Auto_I_Tg_BM();

        /// <summary>
        /// Holds the activity records whose Count add_huodong raises by one after each saved
        /// sign-up.
        /// </summary>
        private Rep_Auto_Car_Tg obj_Auto_Car_Tg = new Rep_Auto_Car_Tg();

        /// <summary>
        /// Stores the sign-ups made through add_huodong, which link to an activity through Tg_ID.
        /// </summary>
        private Rep_Auto_Car_Tg_BM obj_Auto_Car_Tg_BM = new Rep_Auto_Car_Tg_BM();

        /// <summary>
        /// fabu_Person walks up this brand tree through Pid to fill Brand_Pid.
        /// </summary>
        private Rep_Auto_Car_Brand obj_Auto_Car_Brand = new Rep_Auto_Car_Brand();

        /// <summary>
        /// Saves used-car listings, and in fabu_Person also records their Html_Path once the new ID
        /// is known.
        /// </summary>
        private Rep_Auto_2car obj2car = new Rep_Auto_2car();
        /// <summary>
        /// 二手车发布
        /// </summary>
        [ValidateAntiForgeryToken]
        public void fabu_Person()
        {
            // Builds one used-car listing from the posted form, saves it, and then writes a static
            // HTML copy of its detail page. This action makes no phone check. The success text is
            // written only when the insert succeeds.
            Auto_2car model = new Auto_2car();
            model.Create_Date = DateTime.Now.ToLocalTime();
            // A missing Car_ID converts to 0, because Convert.ToInt32 of a null string returns 0.
            // That skips the brand lookup below and leaves Brand_ID and Brand_Pid at their
            // defaults.
            model.Car_ID = Convert.ToInt32(Request["Car_ID"]);
            if (model.Car_ID!=0)
            {
                // The car's parameter record supplies the brand, and the brand tree is then
                // climbed two levels through Pid. Example: a car whose brand B has parent P, and P
                // has parent G, gets Brand_ID = B and Brand_Pid = G's Brand_ID. If B or P is not
                // found, Brand_Pid keeps its default.
                Auto_Can_Shu model_can = objCan_Shu.Get_Entity(model.Car_ID);
                model.Brand_ID = model_can.Brand_ID;
                Auto_Car_Brand model_Brand = obj_Auto_Car_Brand.Get_Entity(model_can.Brand_ID);
                if (model_Brand != null)
                {
                    Auto_Car_Brand model_Brand_p =
                        obj_Auto_Car_Brand.Get_Entity(model_Brand.Pid);
                    if (model_Brand_p != null)
                    {
                        Auto_Car_Brand model_Brand_pp = obj_Auto_Car_Brand.Get_Entity(model_Brand_p.Pid);
                        model.Brand_Pid = model_Brand_pp.Brand_ID;
                    }
                }
            }
            model.Car_Bian_Su = Convert.ToInt32(Request["Car_Bian_Su"]);
            // Car_Body, Car_Desk, Car_oil and Car_Seat are set only when they are posted
            // non-empty, so an empty field keeps the model default. Calling ToString on the field
            // requires it to be present in the request.
            if (Request["Car_Body"].ToString() != "")
            {
                model.Car_Body = Convert.ToInt32(Request["Car_Body"]);
            }
            model.Che_Pai_Area = Request["Che_Pai_Area"];
            // The plate date is built as Year-Month text, with a single-digit month padded to two
            // digits. Month "3" gives Year + "-03", while Month "11" gives Year + "-11".
            // Convert.ToDateTime then parses this under the current culture, which yields the
            // first day of that month.
            string month = Request["Month"];
            string time = "";
            if (month.Length>1)
            {
                time = Request["Year"]+"-"+Request["Month"];
            }
            else
            {
                time = Request["Year"] + "-0" + Request["Month"];
            }
            model.Person_Type = Request["Person_Type"];
            model.Che_Pai_Date=Convert.ToDateTime(time);
            model.Car_Color = Convert.ToInt32(Request["Car_Color"]);
            model.Car_describe = Request["Car_describe"].ToString();
            if (Request["Car_Desk"].ToString()!="")
            {
                model.Car_Desk = Convert.ToInt32(Request["Car_Desk"]);
            }
            model.Price = Convert.ToDouble(Request["Price"]);
            model.Car_Distance = Convert.ToDouble(Request["Car_Distance"]);
            model.Car_Pai_Liang = Convert.ToInt32(Request["Car_Pai_Liang"]);
            model.Car_Qulity_ID = Convert.ToInt32(Request["Car_Qulity_ID"]);
            // If_Bao_Yang is true only when the posted value is exactly "0". Any other value,
            // including an empty one, stores false.
            if (Request["If_Bao_Yang"].ToString()=="0")
            {
                model.If_Bao_Yang = true;
            }
            else
            {
                model.If_Bao_Yang = false;
            }
            // A new listing starts with If_Company, If_ok, If_Pin_Gu, If_Top and the related
            // markers all false. Only If_Post depends on configuration.
            model.If_Company = false;
            model.If_ok = false;
            model.If_Pin_Gu = false;
            // If_Post copies the Person_2car_Check setting from the system config: true when that
            // check is switched on, false otherwise. The same config object is reused further down
            // to build the detail-page URL.
            Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
            if (mconfig.Person_2car_Check)
            {
                model.If_Post = true;
            }
            else
            {
                model.If_Post =false;
            }
            model.If_Top = false;
            // pic_p_list is a comma-separated list, and five or more entries set If_Pics. Example:
            // "a,b,c,d,e" splits into 5 entries and gives true. An empty string splits into one
            // empty entry and gives false.
            model.Pic = Request["pic_p_list"].ToString();
            string[] picCount = model.Pic.Split(',');
            if (picCount.Length>=5)
            {
                model.If_Pics = true;
            }
            else
            {
                model.If_Pics = false;
            }
            // Each listing starts with zero views, and this action sets User_ID to the fixed value
            // 16.
            model.Views = 0;
            model.User_ID = 16;
            model.Title = Request["Title"].ToString();
            if (Request["Car_oil"].ToString()!="")
            {
                model.Car_oil = Convert.ToInt32(Request["Car_oil"]);
            }
            if (Request["Car_Seat"].ToString() != "")
            {
                model.Car_Seat = Convert.ToInt32(Request["Car_Seat"]);
            }
            if (Request["pic_p_first"].ToString() != "")
            {
                model.Cover_Pic = Request["pic_p_first"].ToString();
            }
            // Begin_Time and End_Time are both set to the moment of submission.
            model.Begin_Time = DateTime.Now.ToLocalTime();
            model.End_Time = DateTime.Now.ToLocalTime();
            model.If_attestation = false;
            model.If_Company_Top = false;
            model.If_Good = false;
            model.Title= Request["Title"].ToString();
            model.Connect_Person = Request["txtSName"].ToString();
            // Sex defaults to true. "男" keeps it true, "女" sets it to false, and any other value
            // leaves the default.
            bool sex = true;
            if (Request["sex"].ToString() == "男")
            {
                sex = true;
            }
            if (Request["sex"].ToString() == "女")
            {
                sex = false;
            }
            model.Sex = sex;
            model.Tel = Request["txtSMobile"].ToString();
            model.QQ = Request["txtSQq"].ToString();
            model.Address = Request["txtLookPlace"].ToString();
            model.Jianzhu = Request["txtLandMarkBuilding"].ToString();
            model.Password = Request["statepassword"].ToString();
            // The HTML path and file are produced only after a successful insert, because the file
            // name is model.ID as it stands after Add returns.
            if (obj2car.Add(model))
            {
                string filename = model.ID.ToString();

                // The folder name joins year and month as text with no padding, because the left
                // operand is already a string. Month 3 appends "3" after the year, and month 11
                // appends "11". The same year-month expression appears in the stored path, the
                // physical directory and the file write, so all three must change together.
                model.Html_Path = "/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + filename + ".html";
                obj2car.Update_Html_Path(model);
                // 生成Html总目录
                string dir = Server.MapPath(Request.ApplicationPath).ToLower() + @"html\ershou\" + DateTime.Now.Year + DateTime.Now.Month + @"\";
                if (System.IO.Directory.Exists(dir) == false)
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                string html = "";
                // Any exception while building the URL, sending the request or reading the body is
                // swallowed and html stays empty. The file below is still written in that case,
                // and then holds only a blank line.
                try
                {
                    string str = "";
                    if (mconfig.If_Domain)
                    {
                        if (Request.Url.Host.ToString() == "localhost")
                        {
                            str = mconfig.Site_Domain + "/ershou/detail?id=" + model.ID;
                        }
                        else
                        {
                            str = mconfig.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + model.ID;
                        }
                    }
                    else
                    {
                        str = mconfig.Site_Domain + "/ershou/detail?id=" + model.ID;

                    }

                    System.Net.HttpWebRequest http_request_true =
                        (System.Net.HttpWebRequest)System.Net.WebRequest.Create(str);
                    http_request_true.Timeout = 30000;//设置连接超时时间（30秒）
                    http_request_true.Headers.Set("Pragma", "no-cache");
                    using (System.Net.HttpWebResponse http_response_true =
                        (System.Net.HttpWebResponse)http_request_true.GetResponse())
                    using (System.IO.Stream response_stream_true = http_response_true.GetResponseStream())
                    {
                        System.Text.Encoding encoding_true = System.Text.Encoding.GetEncoding("utf-8");
                        using (System.IO.StreamReader stream_reader_true = new System.IO.StreamReader(response_stream_true, encoding_true))
                        {
                            html = stream_reader_true.ReadToEnd();
                        }
                    }
                }
                catch
                {

                }
                
                // File.AppendText creates the file when it is absent and appends when it exists. A
                // second write for the same ID and month would therefore add the page after the
                // first copy.
                System.IO.StreamWriter sw = System.IO.File.AppendText(Server.MapPath("/html/ershou/" +
                     DateTime.Now.Year + DateTime.Now.Month + "/" + filename + ".html"));
                sw.WriteLine(html);
                sw.Flush();
                sw.Close();
                // This success text is the only response fabu_Person writes.
                Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
            }
        }
        /// <summary>
        /// 提交车型报价
        /// </summary>
        public void fadd()
        {
            // Sends a quote request as an order. A rejected phone number writes the failure text
            // and nothing is saved. This action and add build the same order and follow the same
            // SMS steps. add additionally carries the anti-forgery attribute.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                // Every new order starts with State 1, Worker_ID -1, If_Make false, and empty
                // Discount_Money, Message and Remake. User_ID 0 is used because this action reads
                // no session.
                Auto_Order model = new Auto_Order();
                model.State = 1;
                model.User_ID = 0;
                model.Name = Request["name"];
                model.Sex = Convert.ToInt32(Request["sex"]);
                model.Tel = Request["tel"];
                // car_ID is stored as Brand_ID and ccar_ID as Car_ID. The Car_ID value is later
                // used to look up the model name that goes into the SMS text.
                model.Brand_ID = Convert.ToInt32(Request["car_ID"]);
                model.Car_ID = Convert.ToInt32(Request["ccar_ID"]);
                model.Color_ID = Convert.ToInt32(Request["color"]);
                model.Ti_Che_Time = Request["orderBuyTime"];
                model.Discount_Money = "";
                model.Message = "";
                model.Area_ID = Request["Area_id"];
                model.City_ID = Request["City_ID"];
                // Company_ID decides which company's info record and contact person are used after
                // the save. A missing value becomes 0.
                model.Company_ID = Convert.ToInt32(Request["Company_ID"]);
                model.Worker_ID = -1;
                model.If_Make = false;
                model.Remake = "";
                model.Payment = Request["Payment"];
                model.Order_Time = System.DateTime.Now;
                if (objorder.Add(model))
                {
                    // Company_ID is read again here. Both the company info record and the person
                    // record are looked up with this same ID.
                    int com_id = Convert.ToInt32(Request["Company_ID"].ToString());
                    Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                    Auto_Company_Info minfo = objinfo.Sele_entity(com_id);
                    Auto_Person mperson = objperson.Sele_Person_By_ID(com_id);
                    //给机构发送短信
                    Auto_Can_Shu model_Can = objCan_Shu.Get_Entity(model.Car_ID);
                    // A text is sent only when three conditions hold, checked in this order: the
                    // contact has a non-empty Tel, the company has Message_Count above 0, and SMS
                    // is switched on in config. Whether or not a text goes out, the success
                    // response below is written once the order is saved.
                    if (mperson.Tel != null && mperson.Tel != "")
                    {
                        if (minfo.Message_Count > 0)
                        {
                            if (mconfig.Is_SMS)
                            {
                                string tel = mperson.Tel;
                                // The text is made of the company's short name, the customer's
                                // name, the model name from the parameter record and the site
                                // name. It is then prefixed with the code returned by sms_code.
                                string message = minfo.Company_Short_Name + "您好," + model.Name + "询问" + model_Can.车型名称 + "低价,更多信息请登录" + mconfig.Site_Name + "查看详细信息！";
                                //备案编号
                                string sms_code = objpublic.sms_code();
                                message = sms_code + message;
                                string donemessage = "";
                                //通道二
                                if (mconfig.SMS_Type == "短信通道二")
                                {
                                    // Channel two receives a URL-encoded user ID and message, the
                                    // password as stored, and the fixed action name "sendsms".
                                    donemessage = objpublic.SendSMSMethod(HttpUtility.UrlEncode(mconfig.SMS_uid), mconfig.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(message));
                                }
                                //通道一
                                if (mconfig.SMS_Type == "短信通道一")
                                {
                                    // Channel one strips spaces from the number and sends the text
                                    // unencoded. If SMS_Type matches neither channel name,
                                    // donemessage stays empty and the quota is left alone.
                                    tel = tel.Replace(" ", "");
                                    donemessage = objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, tel, message);
                                }
                                // Message_Count drops by exactly one, and only when the gateway
                                // reply equals the success string. Example: a count of 1 becomes
                                // 0, and the Message_Count check above then stops further texts
                                // for this company.
                                if (donemessage == "发送成功")
                                {
                                    minfo.Message_Count = minfo.Message_Count - 1;
                                    objinfo.Update(minfo);
                                }
                            }
                        }
                    }
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 在线答疑
        /// </summary>
        [ValidateAntiForgeryToken]
        public void Add_Car_Message() {
            // Saves a question with Company_ID 0 under the brand given by Pid, after the phone
            // check passes. No text is sent from this action.
            if (!objpublic.CheckPhoneIsAble(Request["Tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Company_Message model = new Auto_Company_Message();
                model.Brand_ID = Convert.ToInt32(Request["Pid"]);
                model.Company_ID = 0;
                model.Create_Time = DateTime.Now.ToLocalTime();
                model.Reply_Time = DateTime.Now.ToLocalTime();
                model.If_Ok = false;
                string ip = "";
                // The client address comes from X-Forwarded-For when that header is present, and
                // from REMOTE_ADDR otherwise. The forwarded value is stored exactly as received,
                // so it can be a comma-separated list when the request passed through several
                // proxies.
                if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                }
                else
                {
                    ip = Request.ServerVariables["REMOTE_ADDR"];
                }
                model.IP = ip;
                model.Tel = Request["Tel"].ToString();
                // The ID of a logged-in user is taken from the session, while anonymous posts
                // store 0.
                if (Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 0;
                }
                // Title and User_Name are read with ToString, so both must be present in the post.
                model.Title = Request["Title"].ToString();
                model.User_Name = Request["User_Name"].ToString();
                if (objmessage.Add(model))
                {
                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 报名参加
        /// </summary>
        public void bm_fadd()
        {
            // Records a sign-up in the same store used by bm_add, tg_add and tg_index_add. Here
            // car_name comes from the parameter record found by ccar_ID, not from the raw field.
            // This action carries no anti-forgery attribute, unlike bm_add.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_I_Tg_BM model = new Auto_I_Tg_BM();
                model.Name = Request["name"].ToString();
                // ccar_ID must be present and numeric, and the model name is read directly from
                // the record this lookup returns.
                Auto_Can_Shu tempModel = objCan_Shu.Get_Entity(Convert.ToInt32(Request["ccar_ID"].ToString()));
                model.car_name = tempModel.车型名称;
                model.Brand_ID = Convert.ToInt32(Request["car_ID"].ToString());
                model.Pid = Convert.ToInt32(Request["Pid_bm"].ToString());
                model.Tel = Request["tel"].ToString();
                model.Price_Type = Request["payType"].ToString();
                model.Create_Time = DateTime.Now;
                model.Area_ID = Request["Area_id"].ToString();
                // When orderBuyTime is absent, Ti_Che_Time falls back to a fixed text. A field
                // that is present but empty is stored as empty.
                if (Request["orderBuyTime"] != null)
                {
                    model.Ti_Che_Time = Request["orderBuyTime"].ToString();
                }
                else
                {
                    model.Ti_Che_Time = "1个月之内";
                }
                // QQ, Message and Price are stored as empty strings rather than left null.
                model.QQ = "";
                model.Message = "";
                model.Price = "";
                if (obj_BM.Add(model))
                {
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");

                }
            }
        }

        /// <summary>
        /// 最新车型
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add()
        {
            // Follows the same order and SMS flow as fadd. The anti-forgery token is also
            // validated before the body runs.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Order model = new Auto_Order();
                model.State = 1;
                model.User_ID = 0;
                model.Name = Request["name"];
                model.Sex = Convert.ToInt32(Request["sex"]);
                model.Tel = Request["tel"];
                model.Brand_ID = Convert.ToInt32(Request["car_ID"]);
                model.Car_ID = Convert.ToInt32(Request["ccar_ID"]);
                model.Color_ID = Convert.ToInt32(Request["color"]);
                model.Ti_Che_Time = Request["orderBuyTime"];
                model.Discount_Money = "";
                model.Message = "";
                model.Area_ID = Request["Area_id"];
                model.City_ID = Request["City_ID"];
                model.Company_ID = Convert.ToInt32(Request["Company_ID"]);
                model.Worker_ID = -1;
                model.If_Make = false;
                model.Remake = "";
                model.Payment = Request["Payment"];
                model.Order_Time = System.DateTime.Now;
                // The steps after the save mirror fadd: a contact Tel check, then Message_Count,
                // then Is_SMS, then the channel choice, and a one-step quota decrease on the
                // success reply.
                if (objorder.Add(model))
                {
                    int com_id = Convert.ToInt32(Request["Company_ID"].ToString());
                    Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                    Auto_Company_Info minfo = objinfo.Sele_entity(com_id);
                    Auto_Person mperson = objperson.Sele_Person_By_ID(com_id);
                    //给机构发送短信
                    Auto_Can_Shu model_Can = objCan_Shu.Get_Entity(model.Car_ID);
                    if (mperson.Tel != null && mperson.Tel != "")
                    {
                        if (minfo.Message_Count > 0)
                        {
                            if (mconfig.Is_SMS)
                            {
                                string tel = mperson.Tel;
                                string message = minfo.Company_Short_Name + "您好," + model.Name + "询问" + model_Can.车型名称 + "低价,更多信息请登录" + mconfig.Site_Name + "查看详细信息！";
                                //备案编号
                                string sms_code = objpublic.sms_code();
                                message = sms_code + message;
                                string donemessage = "";
                                //通道二
                                if (mconfig.SMS_Type == "短信通道二")
                                {
                                    donemessage = objpublic.SendSMSMethod(HttpUtility.UrlEncode(mconfig.SMS_uid), mconfig.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(message));
                                }
                                //通道一
                                if (mconfig.SMS_Type == "短信通道一")
                                {
                                    tel = tel.Replace(" ", "");
                                    donemessage = objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, tel, message);
                                }
                                if (donemessage == "发送成功")
                                {
                                    minfo.Message_Count = minfo.Message_Count - 1;
                                    objinfo.Update(minfo);
                                }
                            }
                        }
                    }
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }

        /// <summary>
        /// 提交免费报名
        /// </summary>
        [ValidateAntiForgeryToken]
        public void bm_add()
        {
            // Free sign-up. It works like bm_fadd, but Price_Type is fixed, the area comes from
            // the city field, and car_name is not set.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_I_Tg_BM model = new Auto_I_Tg_BM();
                model.Name = Request["name"].ToString();
                model.Brand_ID = Convert.ToInt32(Request["car_ID"].ToString());
                model.Pid = Convert.ToInt32(Request["Pid_bm"].ToString());
                model.Tel = Request["tel"].ToString();
                model.Price_Type = "全款";
                model.Create_Time = DateTime.Now;
                // city goes into Area_ID. Driver_Time becomes Ti_Che_Time when present, and a
                // fixed default text is used otherwise.
                model.Area_ID = Request["city"].ToString();
                if (Request["Driver_Time"] != null)
                {
                    model.Ti_Che_Time = Request["Driver_Time"].ToString();
                }
                else
                {
                    model.Ti_Che_Time = "1个月之内";
                }
                model.QQ = "";
                model.Message = "";
                model.Price = "";
                if (obj_BM.Add(model))
                {
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 报名活动
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add_huodong()
        {
            // Signs a person up for the activity identified by tg_ID. After the sign-up is saved,
            // that activity's Count goes up by one.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Car_Tg_BM model = new Auto_Car_Tg_BM();
                model.User_ID = 0;
                // brand, sex, tg_ID, color_id and Pid go through Convert.ToInt32, so a missing one
                // becomes 0. A tg_ID of 0 then looks up activity 0 for the count update.
                model.Brand_ID = Convert.ToInt32(Request["brand"]);
                model.Fu_Kuan_Type = 1;
                model.Name = Request["name"];
                model.Sex = Convert.ToInt32(Request["sex"]);
                model.Tel = Request["tel"];
                model.QQ = Request["qq"];
                model.Create_Time = DateTime.Now.ToLocalTime();
                model.Tg_ID = Convert.ToInt32(Request["tg_ID"]);
                model.State = 0;
                model.Msg = "";
                model.Color_ID = Convert.ToInt32(Request["color_id"]);
                model.Work_ID = -1;
                model.Area_ID = Request["Area"];
                model.City_ID = Request["City_ID"];
                model.Remark = "";
                model.If_Make = false;
                model.Pid = Convert.ToInt32(Request["Pid"]);
                // The activity's Count is read, raised and written back as separate steps, and
                // only after the sign-up is saved. If Add fails, Count is left unchanged and the
                // failure text is written.
                if (obj_Auto_Car_Tg_BM.Add(model))
                {
                    //报名人数加1
                    Auto_Car_Tg modelCar_Tg = obj_Auto_Car_Tg.Sele_entity(model.Tg_ID);
                    modelCar_Tg.Count = modelCar_Tg.Count + 1;
                    obj_Auto_Car_Tg.Update(modelCar_Tg);
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 活动报名
        /// </summary>
        [ValidateAntiForgeryToken]
        public void tg_add()
        {
            // Writes an activity sign-up into the same store as bm_fadd. Message, payment and
            // pickup time are taken straight from the form. ccar_ID is stored unchanged as
            // car_name instead of being resolved to a model name.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_I_Tg_BM model = new Auto_I_Tg_BM();
                model.Brand_ID = Convert.ToInt32(Request["car_ID"]);
                model.Pid = Convert.ToInt32(Request["pid"]);
                model.Tel = Request["tel"];
                model.QQ = Request["qq"];
                model.Message = Request["Message"];
                model.Price_Type = Request["Payment"];
                model.Name = Request["name"];
                model.Create_Time = DateTime.Now;
                model.Area_ID = Request["Area"];
                model.Ti_Che_Time = Request["orderBuyTime"];
                model.car_name = Request["ccar_ID"];
                if (obj_BM.Add(model))
                {
                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 新增意向车型
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add_order()
        {
            // Creates an intent order, and Company_ID decides the path. A non-zero ID saves the
            // order and may text the company. Zero saves the same fields with no SMS step.
            if (!objpublic.CheckPhoneIsAble(Request["tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                // A missing Company_ID converts to 0 and therefore takes the branch without SMS.
                int com_id = Convert.ToInt32(Request["Company_ID"]);
                if (com_id != 0)
                {
                    Auto_Order model = new Auto_Order();
                    model.State = 1;
                    model.User_ID = 0;
                    model.Name = Request["name"];
                    model.Sex = Convert.ToInt32(Request["sex"]);
                    model.Tel = Request["tel"];
                    // Here pid feeds Brand_ID and car_ID feeds Car_ID. In fadd and add, car_ID is
                    // the brand and ccar_ID is the car.
                    model.Brand_ID = Convert.ToInt32(Request["pid"]);
                    model.Car_ID = Convert.ToInt32(Request["car_ID"]);
                    // An empty color field uses Color_ID 26. A missing field is null rather than
                    // empty, so it reaches Convert.ToInt32 and becomes 0.
                    string color = Request["color"];
                    if (color == "")
                    {
                        model.Color_ID = 26;
                    }
                    else
                    {
                        model.Color_ID = Convert.ToInt32(color);
                    }
                    model.Ti_Che_Time = Request["Ti_Che_Time"];
                    model.Discount_Money = Request["Discount_Money"];
                    model.Message = Request["Message"];
                    model.Area_ID = Request["Area"];
                    model.City_ID = Request["City_ID"];
                    model.Company_ID = com_id;
                    model.Worker_ID = -1;
                    model.If_Make = false;
                    model.Remake = "";
                    model.Payment = Request["Payment"];
                    model.Order_Time = System.DateTime.Now;
                    if (objorder.Add(model))
                    {
                        int com_id_sms = Convert.ToInt32(Request["Company_ID"].ToString());
                        Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                        Auto_Company_Info minfo = objinfo.Sele_entity(com_id_sms);
                        Auto_Person mperson = objperson.Sele_Person_By_ID(com_id_sms);
                        Auto_Can_Shu model_Can = objCan_Shu.Get_Entity(model.Car_ID);
                        //给机构发送短信
                        if (mperson.Tel != null && mperson.Tel != "")
                        {
                            if (minfo.Message_Count > 0)
                            {
                                if (mconfig.Is_SMS)
                                {
                                    string tel = mperson.Tel;
                                    // This text differs from fadd's: where the site name would go,
                                    // it holds the sms_code value with its 【 and 】 brackets
                                    // removed. The whole text is then prefixed with the bracketed
                                    // code. Example: if sms_code returned "【A】", the message would
                                    // begin with "【A】" and name "A" where fadd names Site_Name.
                                    string message = minfo.Company_Short_Name + "您好," + model.Name + "询问" + model_Can.车型名称 + "报价,更多信息请登录" + objpublic.sms_code().Replace("【", "").Replace("】", "") + "查看详细信息！";
                                    //备案编号
                                    string sms_code = objpublic.sms_code();
                                    message = sms_code + message;
                                    string donemessage = "";
                                    //通道二
                                    if (mconfig.SMS_Type == "短信通道二")
                                    {
                                        donemessage = objpublic.SendSMSMethod(HttpUtility.UrlEncode(mconfig.SMS_uid), mconfig.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(message));
                                    }
                                    //通道一
                                    if (mconfig.SMS_Type == "短信通道一")
                                    {
                                        tel = tel.Replace(" ", "");
                                        donemessage = objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, tel, message);
                                    }
                                    if (donemessage == "发送成功")
                                    {
                                        minfo.Message_Count = minfo.Message_Count - 1;
                                        objinfo.Update(minfo);
                                    }
                                    // Once the order is saved, every outcome writes this same
                                    // success text: text sent, send failed, SMS off, no quota, or
                                    // no contact number.
                                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                        }
                    }
                    else
                    {
                        Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                    }
                }
                else
                {
                    // The zero-company branch fills the order exactly as the branch above does and
                    // skips all SMS lookups.
                    Auto_Order model = new Auto_Order();
                    model.State = 1;
                    model.User_ID = 0;
                    model.Name = Request["name"];
                    model.Sex = Convert.ToInt32(Request["sex"]);
                    model.Tel = Request["tel"];
                    model.Brand_ID = Convert.ToInt32(Request["pid"]);
                    model.Car_ID = Convert.ToInt32(Request["car_ID"]);
                    string color = Request["color"];
                    if (color == "")
                    {
                        model.Color_ID = 26;
                    }
                    else
                    {
                        model.Color_ID = Convert.ToInt32(color);
                    }
                    model.Ti_Che_Time = Request["Ti_Che_Time"];
                    model.Discount_Money = Request["Discount_Money"];
                    model.Message = Request["Message"];
                    model.Area_ID = Request["Area"];
                    model.City_ID = Request["City_ID"];
                    model.Company_ID = com_id;
                    model.Worker_ID = -1;
                    model.If_Make = false;
                    model.Remake = "";
                    model.Payment = Request["Payment"];
                    model.Order_Time = System.DateTime.Now;
                    if (objorder.Add(model))
                    {
                        Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                    }
                }
            }
        }
        /// <summary>
        /// 添加新闻评论留言
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add_message()
        {
            // Saves a message addressed to a company. It then texts that company's contact, found
            // through Gete_Entity, when the company has SMS quota and SMS is on.
            if (!objpublic.CheckPhoneIsAble(Request["Tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Company_Message model = new Auto_Company_Message();
                // Pid is optional, and its absence gives Brand_ID 0. The company info record for
                // Company_ID is read after the save, so its Message_Count decides whether any text
                // is attempted.
                if (Request["Pid"] != null)
                {
                    model.Brand_ID = Convert.ToInt32(Request["Pid"]);
                }
                else
                {
                    model.Brand_ID = 0;
                }
                model.Company_ID = Convert.ToInt32(Request["Company_ID"]);
                model.Create_Time = DateTime.Now.ToLocalTime();
                model.Reply_Time = DateTime.Now.ToLocalTime();
                model.If_Ok = false;
                string ip = "";
                if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                }
                else
                {
                    ip = Request.ServerVariables["REMOTE_ADDR"];
                }
                model.IP = ip;
                model.Tel = Request["Tel"].ToString();
                if (Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 0;
                }
                model.Title = Request["Title"].ToString();
                model.User_Name = Request["User_Name"].ToString();
                if (objmessage.Add(model))
                {
                    // After a successful send, the quota change goes through Update_Messsage_Count
                    // with the company ID. This action does not edit Message_Count on the loaded
                    // record the way fadd does.
                    Auto_Company_Info modelm = objinfo.Sele_entity(model.Company_ID);
                    if (modelm.Message_Count > 0)
                    {
                        Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                        Auto_Person mper = objperson.Gete_Entity(model.Company_ID);
                        if (mconfig.Is_SMS)
                        {
                            // sms_code is fetched once and used as the prefix of the text for
                            // either channel.
                            string sm = objpublic.sms_code();
                            if (mconfig.SMS_Type == "短信通道二")
                            {
                                // In this action channel two URL-encodes the user ID, the password
                                // and the text. Channel one below sends all three as they are.
                                string msg = HttpUtility.UrlEncode(mconfig.SMS_uid);
                                string msg1 = HttpUtility.UrlEncode(mconfig.SMS_pwd);
                                string msg2 = sm + modelm.Company_Short_Name + "您好," + model.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + mconfig.Site_Name + "查看并尽快回复！";
                                string msg3 = HttpUtility.UrlEncode(msg2);
                                if (objpublic.SendSMSMethod(msg, msg1, "sendsms", mper.Tel, msg3) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            if (mconfig.SMS_Type == "短信通道一")
                            {
                                string msg2 = sm + modelm.Company_Short_Name + "您好," + model.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + mconfig.Site_Name + "查看并尽快回复！";
                                if (objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, mper.Tel, msg2) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                        }
                        else
                        {
                            Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                    }
                    else
                    {
                        Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                }
                else
                {
                    Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                }
            }
        }

        /// <summary>
        /// 发起意向试驾
        /// </summary>
        [ValidateAntiForgeryToken]
        public void Driver_Add()
        {
            // Saves a test-drive request. If the chosen company has quota and SMS is enabled, it
            // texts the company's contact with the customer's name and the model name.
            if (!objpublic.CheckPhoneIsAble(Request["Tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Driver model = new Auto_Driver();
                // city is stored as Area_ID, and objarea.Sele_city_ID maps it to City_ID.
                model.Area_ID = Request["city"].ToString();
                model.City_ID = objarea.Sele_city_ID(model.Area_ID);
                model.Car_ID = Convert.ToInt32(Request["Car_ID"].ToString());
                model.Create_Time = DateTime.Now.ToLocalTime();
                // Driver_Time and Message each get a fixed fallback when the field is absent from
                // the post.
                if (Request["Driver_Time"] != null)
                {
                    model.Driver_Time = Request["Driver_Time"].ToString();
                }
                else
                {
                    model.Driver_Time = "随时准备购买";
                }
                model.If_Make = false;
                if (Request["Message"] != null)
                {
                    model.Message = Request["Message"].ToString();
                }
                else
                {
                    model.Message = "";
                }

                model.Name = Request["Name"].ToString();
                model.Pid = Convert.ToInt32(Request["Pid"]);
                model.Sex = Convert.ToInt32(Request["Sex"]);
                model.State = 1;
                model.Worker_ID = -1;
                model.Tel = Request["Tel"].ToString();
                if (Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 0;
                }

                // Company_ID may arrive as a comma-separated list, and only the first entry is
                // used. Example: "12,15" gives 12. Split is called on the field directly, so the
                // field must be present.
                model.Company_ID = Convert.ToInt32(Request["Company_ID"].Split(',')[0].ToString());
                if (objdriver.Add(model))
                {
                    Auto_Company_Info minfo = objinfo.Sele_entity(model.Company_ID);
                    if (minfo.Message_Count > 0)
                    {
                        Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                        Auto_Person mper = objperson.Gete_Entity(model.Company_ID);
                        if (mconfig.Is_SMS)
                        {
                            // The text is built once and prefixed with sms_code before the channel
                            // is chosen, so both channels send the same wording.
                            string sm = objpublic.sms_code();
                            Auto_Can_Shu model_Can = objCan_Shu.Get_Entity(model.Car_ID);
                            string msg2 = minfo.Company_Short_Name + "您好," + model.Name + "申请试驾" + model_Can.车型名称 + ",更多信息请登录" + mconfig.Site_Name + "查看详细信息！";
                            msg2 = sm + msg2;
                            if (mconfig.SMS_Type == "短信通道二")
                            {
                                string msg = HttpUtility.UrlEncode(mconfig.SMS_uid);
                                string msg1 = HttpUtility.UrlEncode(mconfig.SMS_pwd);

                                string msg3 = HttpUtility.UrlEncode(msg2);
                                if (objpublic.SendSMSMethod(msg, msg1, "sendsms", mper.Tel, msg3) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                }
                            }
                            if (mconfig.SMS_Type == "短信通道一")
                            {
                                if (objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, mper.Tel, msg2) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                }
                            }
                        }
                        else
                        {
                            Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                        }
                    }
                    else
                    {
                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                    }
                }
                else
                {
                    Response.Write("{\"info\":\"提交失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 首页发起意向购车
        /// </summary>
        [ValidateAntiForgeryToken]
        public void Car_Order_Add()
        {
            // Home-page purchase intent. It saves an order with the brand from Pid, the car from
            // car_ID and a City_ID derived from city. It then follows the same quota, config and
            // channel steps as Driver_Add.
            if (!objpublic.CheckPhoneIsAble(Request["Tel"]))
            {
                Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            else
            {
                Auto_Order model = new Auto_Order();
                model.Brand_ID = Convert.ToInt32(Request["Pid"]);
                model.Car_ID = Convert.ToInt32(Request["car_ID"]);
                model.Area_ID = Request["city"].ToString();
                model.City_ID = objarea.Sele_city_ID(model.Area_ID);
                // An empty color stores 0 here, whereas add_order uses 26 for the same case.
                if (Request["color"].ToString() == "")
                {
                    model.Color_ID = 0;
                }
                else
                {
                    model.Color_ID = Convert.ToInt32(Request["color"]);
                }

                // The key here is company_ID with a lower-case c. Lookups in the request
                // collection ignore case, so a field posted as Company_ID also matches.
                model.Company_ID = Convert.ToInt32(Request["company_ID"]);
                model.Discount_Money = Request["Discount_Money"].ToString();
                model.If_Make = false;
                model.Worker_ID = -1;
                model.Name = Request["Name"].ToString();
                model.Order_Time = DateTime.Now.ToLocalTime();
                // Discount_Money, Remake, Name, Tel and Ti_Che_Time are read with ToString, so
                // each must be present in the post.
                model.Remake = Request["Remake"].ToString();
                model.Sex = Convert.ToInt32(Request["Sex"]);
                model.State = 1;
                model.Tel = Request["Tel"].ToString();
                model.Ti_Che_Time = Request["Ti_Che_Time"].ToString();
                if (Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 0;
                }
                if (objorder.Add(model))
                {
                    Auto_Company_Info minfo = objinfo.Sele_entity(model.Company_ID);
                    if (minfo.Message_Count > 0)
                    {
                        Auto_Sys_Config mconfig = DoMain.DB_Context.DbSessionFactory.Get_Config();
                        Auto_Person mper = objperson.Gete_Entity(model.Company_ID);
                        if (mconfig.Is_SMS)
                        {
                            // The parameter record is loaded only when SMS is on, because its
                            // model name is needed only for the text.
                            Auto_Can_Shu model_Can = objCan_Shu.Get_Entity(model.Car_ID);
                            string sm = objpublic.sms_code();
                            string msg2 = minfo.Company_Short_Name + "您好," + model.Name + "询问" + model_Can.车型名称 + "报价,更多信息请登录" + mconfig.Site_Name + "查看详细信息！";
                            msg2 = sm + msg2;
                            if (mconfig.SMS_Type == "短信通道二")
                            {
                                string msg = HttpUtility.UrlEncode(mconfig.SMS_uid);
                                string msg1 = HttpUtility.UrlEncode(mconfig.SMS_pwd);

                                string msg3 = HttpUtility.UrlEncode(msg2);
                                if (objpublic.SendSMSMethod(msg, msg1, "sendsms", mper.Tel, msg3) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                }
                            }
                            if (mconfig.SMS_Type == "短信通道一")
                            {
                                if (objpublic.SendSMS(mconfig.SMS_uid, mconfig.SMS_pwd, mper.Tel, msg2) == "发送成功")
                                {
                                    if (objinfo.Update_Messsage_Count(model.Company_ID))
                                    {
                                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                    }
                                }
                                else
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                }
                            }
                        }
                        else
                        {
                            Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                        }
                    }
                    else
                    {
                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                    }
                }
                else
                {
                    Response.Write("{\"info\":\"提交失败\",\"status\":\"n\"}");
                }
            }
        }
        /// <summary>
        /// 首页活动报名
        /// </summary>
        public JsonResult tg_index_add()
        {
            // Home-page activity sign-up that reports its result through Json instead of
            // Response.Write. The JSON-shaped text is serialized as one JSON string value. By the
            // MVC default a JsonResult refuses GET requests, so this action answers POSTs.
            if (!objpublic.CheckPhoneIsAble(Request["Tel"]))
            {
                return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
            Auto_I_Tg_BM model = new Auto_I_Tg_BM();
            model.Brand_ID = Convert.ToInt32(Request["car_ID"]);
            model.Pid = Convert.ToInt32(Request["pid"]);
            model.Tel = Request["Tel"];
            // Fields the home-page form does not offer get fixed values: empty QQ and Message, a
            // fixed price type, area and pickup time. ccar_ID is stored raw as car_name.
            model.QQ = "";
            model.Message = "";
            model.Price_Type = "全款";
            model.Name = Request["name"];
            model.Create_Time = DateTime.Now;
            model.Area_ID = "本地";
            model.Ti_Che_Time = "随时准备购买";
            model.car_name = Request["ccar_ID"];
            if (obj_BM.Add(model))
            {
                return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
            }
            return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
        }
    }
}
