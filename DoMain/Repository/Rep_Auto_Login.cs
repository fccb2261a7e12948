/*
 * Reads and writes login rows in Auto_Logins through one shared Soltato_DB context, and builds the
 * JSON and HTML strings that an admin page shows. The writing methods share one pattern: load the
 * row by User_ID, change some fields, attach it again with an explicit entity state, then report
 * whether SaveChanges wrote any row. The paged listings (Sele_State, Sele_Admin, Search) build a
 * JSON array by hand. Each item repeats the total row count and the page count. Another group uses
 * HtmlTextWriter to render single checkbox or text inputs, and ul lists of brands, specials and
 * companies, whose ids and names the page script refers to. Sele_ID and Check_Login go beyond
 * Auto_Logins, to the Auto_Person table and to the linked company info.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using System.Web.UI;

namespace DoMain.Repository
{
    public class Rep_Auto_Login : IRep_Auto_Login
    {
        /// <summary>
        /// Every method uses this one context, so rows loaded by one call stay in its change
        /// tracker for later calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();


        /// <summary>
        /// Inserts a new login row. Returns true when SaveChanges reports at least one row written;
        /// a failed insert shows up as an exception from SaveChanges, not as false.
        /// </summary>
        public bool Add(Auto_Login entity)
        {
            objDB.Auto_Logins.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
public bool Update_Active_Value(int Company_ID)
        {
            // The Company_ID argument is matched against User_ID. If no row has that ID,
            // FirstOrDefault gives null and the next line throws, so callers must pass an ID that
            // exists.
            var user = objDB.Auto_Logins.FirstOrDefault(c => c.User_ID == Company_ID);
            // Each call raises Active_Value by one and stamps the login time. For example, 4
            // becomes 5.
            user.Active_Value += 1;
            user.Last_Login_Time = DateTime.Now.ToLocalTime();
            // DbSet.Add on a row the context already tracks sets its state to Added. The next line
            // must override that with Modified, or SaveChanges would try to insert the row again
            // instead of updating it.
            objDB.Auto_Logins.Add(user);
            objDB.Entry(user).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        public bool Dele_Active_Value(int Company_ID)
        {
            // Needs an existing row, as in Update_Active_Value; a missing ID gives null and throws
            // on the next line.
            var user = objDB.Auto_Logins.FirstOrDefault(c => c.User_ID == Company_ID);
            // Takes two from Active_Value with no lower bound, so the value can go negative. For
            // example, 1 becomes -1.
            user.Active_Value = user.Active_Value -2;
            user.Last_Login_Time = DateTime.Now.ToLocalTime();
            // Same Add-then-Modified pairing as above. The state line is what turns the save into
            // an UPDATE.
            objDB.Auto_Logins.Add(user);
            objDB.Entry(user).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据用户ID删除登陆表中的用户（号码未使用的回收）
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Dele(int ID)
        {
           var t = objDB.Auto_Logins.FirstOrDefault(ID1 => ID1.User_ID == ID);
           // A missing row counts as success: nothing is deleted and true is returned.
           if (t != null)
           {
               // Add marks the tracked row Added, and setting Deleted right after replaces that,
               // so SaveChanges issues a DELETE for it.
               objDB.Auto_Logins.Add(t);
               objDB.Entry(t).State = System.Data.Entity.EntityState.Deleted;
               if (objDB.SaveChanges() > 0)
                   return true;
               return false;
           }
           else
               return true;
        }
        /// <summary>
        /// 根据用户名取出用户信息
        /// </summary>
        /// <param name="User_Name"></param>
        /// <returns></returns>
        public Auto_Login Sele_by_User_Name(string User_Name)
        {
            // Returns the first row whose name matches, or null if none does. If names repeat,
            // which row comes back is not fixed, because no order is given.
            var ty = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_Name == User_Name);
            return ty;
        }
        /// <summary>
        /// 根据用户ID取出用户信息
        /// </summary>
        /// <param name="User_ID"></param>
        /// <returns></returns>
        public Auto_Login Sele_by_ID(int User_ID)
        {
            // Returns null when no row has this User_ID.
            var ty = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == User_ID);
            return ty;
        }
        public int Get_Auto_Login_Count(DateTime begin_time, DateTime end_time)
        {
            // Both ends of the range are inclusive. A row whose Reg_Time equals begin_time or
            // end_time is counted.
            var ty = objDB.Auto_Logins.Where(ID => ID.Reg_Time >= begin_time).Where(ID => ID.Reg_Time <= end_time).Count();
            return ty;
        }

        /// <summary>
        /// 分页取出会员信息
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_State(int state, int pageindex)
        {
            // Pages hold 15 rows. Page 1 skips nothing and page 3 skips (3 - 1) * 15 = 30 rows.
            int Skip_count = 0;
            if (pageindex != 1)
                Skip_count = (pageindex - 1) * 15;
            // A state of 2 lists disabled accounts (If_Disable true). Any other value lists
            // enabled ones. In both branches only User_Type 15 rows are included.
            if (state == 2)
            {
                // Newest User_ID first. The fixed order keeps Skip and Take pages from overlapping
                // between requests.
                var b = objDB.Auto_Logins.Where(c => c.User_Type == 15).Where(c => c.If_Disable == true).OrderByDescending(c => c.User_ID);
                // The total of all matching rows, not just this page. It is written into every
                // JSON item and decides whether paging is used.
                int count = b.Count();
                string result = "";
                if (count > 0)
                {
                    result = "[";
                    if (count > 15)
                    {
                        // Rounds the page count up. 31 rows give 31 / 15 ≈ 2.07; Convert.ToInt32
                        // rounds that to 2, and since 2.07 > 2 the result becomes 3. With 23 rows,
                        // 1.53 rounds to 2 and stays 2.
                        double page = Convert.ToDouble(count) / Convert.ToDouble(15);
                        int pageindex2 = Convert.ToInt32(page);
                        if (page > pageindex2)
                            pageindex2 += 1;

                        // Only in this branch is pageindex used to pick which 15 rows to send.
                        foreach (var a in b.Skip(Skip_count).Take(15))
                        {
                            // The If_Disable field in the JSON carries display text picked from
                            // the flag, not true or false.
                            string If_Disable = "";
                            if (a.If_Disable == true)
                                If_Disable = "禁用";
                            else
                                If_Disable = "启用";
                            // Every value, numbers included, is written as a JSON string.
                            // User_Name is the only field escaped with JavaScriptStringEncode. The
                            // other fields are concatenated as they are, with dates in the
                            // server's default format.
                            result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Last_Login_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"" + pageindex2 + "\"},";
                        }
                    }
                    else
                    {
                        // With 15 rows or fewer, all rows are sent whatever pageindex is, and
                        // pagecount is the literal 1.
                        foreach (var a in b)
                        {
                            string If_Disable = "";
                            if (a.If_Disable == true)
                                If_Disable = "禁用";
                            else
                                If_Disable = "启用";
                            result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Reg_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    // Removes the comma after the last object so the array parses.
                    if (result.EndsWith(",")) { result = result.Substring(0, result.Length - 1); }
                     result += "]";
                }
                else
                {
                    // With no matching rows, the reply is a one-item array with pagecount 0 and no
                    // user fields. The client has to handle that shape.
                    result = "[{\"pagecount\":\"0\"}]";
                }
                return result;
            }
            else
            {
                // Enabled accounts of User_Type 15, built the same way as the state-2 branch.
                var b = objDB.Auto_Logins.Where(c => c.User_Type == 15).Where(c => c.If_Disable == false).OrderByDescending(c => c.User_ID);
                int count = b.Count();
                string result = "";
                if (count > 0)
                {
                    result = "[";
                    if (count > 15)
                    {
                        // Same round-up as above. For example, 16 rows give 1.07, which becomes 2
                        // pages.
                        double page = Convert.ToDouble(count) / Convert.ToDouble(15);
                        int pageindex2 = Convert.ToInt32(page);
                        if (page > pageindex2)
                            pageindex2 += 1;

                        foreach (var a in b.Skip(Skip_count).Take(15))
                        {
                            string If_Disable = "";
                            if (a.If_Disable == true)
                                If_Disable = "禁用";
                            else
                                If_Disable = "启用";
                            result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Reg_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"" + pageindex2 + "\"},";
                        }
                    }
                    else
                    {
                        foreach (var a in b)
                        {
                            string If_Disable = "";
                            if (a.If_Disable == true)
                                If_Disable = "禁用";
                            else
                                If_Disable = "启用";
                            result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Reg_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    if (result.EndsWith(",")) { result = result.Substring(0, result.Length - 1); }
                    result += "]";
                }
                else
                {
                    result = "[{\"pagecount\":\"0\"}]";
                }
                return result;
            }
        }
        /// <summary>
        /// 分页取出管理员信息
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Admin(int pageindex)
        {
            // Same 15-row paging as Sele_State. Page 2 skips 15 rows.
            int Skip_count = 0;
            if (pageindex != 1)
                Skip_count = (pageindex - 1) * 15;
            // Every User_Type 15 account, whether disabled or not, newest first.
            var b = objDB.Auto_Logins.Where(c => c.User_Type == 15).OrderByDescending(c => c.User_ID);
            int count = b.Count();
            string result = "";
            if (count > 0)
            {
                result = "[";
                if (count > 15)
                {
                    // Ceiling of count / 15. For example, 45 rows give exactly 3.0, which stays 3
                    // pages.
                    double page = Convert.ToDouble(count) / Convert.ToDouble(15);
                    int pageindex2 = Convert.ToInt32(page);
                    if (page > pageindex2)
                        pageindex2 += 1;

                    foreach (var a in b.Skip(Skip_count).Take(15))
                    {
                        string If_Disable = "";
                        if (a.If_Disable == true)
                            If_Disable = "禁用";
                        else
                            If_Disable = "启用";
                        // Same JSON item shape as Sele_State, with total count and page count
                        // repeated in each object.
                        result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Reg_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"" + pageindex2 + "\"},";
                    }
                }
                else
                {
                    foreach (var a in b)
                    {
                        string If_Disable = "";
                        if (a.If_Disable == true)
                            If_Disable = "禁用";
                        else
                            If_Disable = "启用";
                        result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time.ToString() + "\",\"last_login\":\"" + a.Reg_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Removes the comma after the last object before closing the array.
                if (result.EndsWith(",")) { result = result.Substring(0, result.Length - 1); }
                result += "]";
            }
            else
            {
                // The same empty reply with pagecount 0 as the other listings.
                result = "[{\"pagecount\":\"0\"}]";
            }
            return result;
        }
        /// <summary>
        /// 搜索会员
        /// </summary>
        /// <param name="searchname"></param>
        /// <returns></returns>
        public string Search(string searchname)
        {
            //搜索条件
            int num = 1;
            // num is fixed at 1, so Skip_count is 0 and a search always returns only the first 15
            // matches, plus the page count of all matches.
            int Skip_count = (num - 1) * 15;
            
            // Entity Framework turns Contains into a SQL LIKE substring match. Unlike the
            // listings, this does not filter on User_Type or If_Disable.
            var b = objDB.Auto_Logins.Where(kg => kg.User_Name.Contains(searchname)).OrderByDescending(c => c.User_ID);
            int count = b.Count();
            string result = "";
            if (count > 0)
            {
                result = "[";
                if (count > 15)
                {
                    double page = Convert.ToDouble(count) / Convert.ToDouble(15);
                    int pageindex2 = Convert.ToInt32(page);
                    if (page > pageindex2)
                        pageindex2 += 1;

                    foreach (var a in b.Skip(Skip_count).Take(15))
                    {
                        string If_Disable = "";
                        if (a.If_Disable == true)
                            If_Disable = "禁用";
                        else
                            If_Disable = "启用";
                        // The time field comes from Reg_Time and last_login from Last_Login_Time.
                        result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time + "\",\"last_login\":\"" + a.Last_Login_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"" + pageindex2 + "\"},";
                    }
                }
                else
                {
                    foreach (var a in b)
                    {
                        string If_Disable = "";
                        if (a.If_Disable == true)
                            If_Disable = "禁用";
                        else
                            If_Disable = "启用";
                        result += "{\"User_ID\":\"" + a.User_ID + "\",\"User_Name\":\"" + HttpUtility.JavaScriptStringEncode(a.User_Name) + "\",\"count\":\"" + count + "\",\"count_NO\":\"" + a.Count + "\",\"value\":\"" + a.Active_Value + "\",\"time\":\"" + a.Reg_Time + "\",\"last_login\":\"" + a.Last_Login_Time + "\",\"If_Disable\":\"" + If_Disable + "\",\"pagecount\":\"1\"},";
                    }
                }
                // The comma is removed without an EndsWith check. count > 0 means at least one
                // object was written, so the string always ends with a comma here.
                result = result.Substring(0, result.Length - 1);
                result += "]";
            }
            else
            {
                // No match gives the same pagecount 0 reply as the listings.
                result = "[{\"pagecount\":\"0\"}]";
            }
            return result;
        }
        /// <summary>
        /// 取得会员是否为vip
        /// </summary>
        /// <param name="if_vip"></param>
        /// <returns></returns>
        public string Sele_Vip(bool if_vip)
        {
            // Builds a checkbox named xuanxiang. Its ticked state mirrors if_vip and the page
            // posts its value.
            System.IO.StringWriter stringWriterVip = new System.IO.StringWriter();
            HtmlTextWriter htmlwriterVip = new HtmlTextWriter(stringWriterVip);
            // HtmlTextWriter holds attributes added with AddAttribute until the next
            // RenderBeginTag, which writes them all onto that tag. They must therefore be added
            // before RenderBeginTag.
            htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Value, "If_Vip");
            htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            // In the browser, ticking enables the VIP begin and end date fields, and unticking
            // disables and clears them. This relies on inputs with ids Vip_Begin_Time1 and
            // Vip_End_Time1 existing on the page.
            htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Onclick, "if(this.checked){$('#Vip_Begin_Time1').attr('disabled',false);$('#Vip_End_Time1').attr('disabled',false);} else {$('#Vip_Begin_Time1').attr('disabled',true);$('#Vip_Begin_Time1').attr('value',''); $('#Vip_End_Time1').attr('disabled',true); $('#Vip_End_Time1').attr('value','');}");

            // When true, the box is rendered ticked with value 1. Otherwise it gets value 0 and is
            // left unticked.
            if (if_vip == true)
            {
                htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Value, "1");
                htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            else
            {
                htmlwriterVip.AddAttribute(HtmlTextWriterAttribute.Value, "0");
            }
            htmlwriterVip.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriterVip.RenderEndTag();

            // InnerWriter is the StringWriter passed in above, so this returns the markup written
            // so far.
            return htmlwriterVip.InnerWriter.ToString();
        }

        /// <summary>
        /// Renders the VIP begin-date text input. Its id and name Vip_Begin_Time1 are what the
        /// Sele_Vip checkbox script toggles.
        /// </summary>
        public string Sele_Vip_Begin_Time(bool if_vip, string v)
        {
            string[] str = v.Split(' ');
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();

            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "Wdate w100");
            // Opens the WdatePicker calendar on click, capped by the date in Vip_End_Time1. When a
            // date is picked, focus moves on.
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "var Vip_End_Time1=$dp.$('Vip_End_Time');WdatePicker({onpicked:function(){Vip_End_Time1.focus();},maxDate:'#F{$dp.$D('Vip_End_Time1')}'})");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "Vip_Begin_Time1");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "Vip_Begin_Time1");

            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// A checkbox with id If_400 in the same xuanxiang group. It is ticked with value 1 when
        /// if_400 is true, and otherwise carries 0.
        /// </summary>
        public string Sele_if_400(bool if_400)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "If_400");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "If_400");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            if (if_400 == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "1");
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            else
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "0");
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();

            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// Renders a text input pre-filled with the given number, with id and name Tel_400_1. The
        /// disabled attribute is added only when if_400 is false.
        /// </summary>
        public string Tel_400_1(bool if_400, string Tel_400_1)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();

            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "TextBox");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, Tel_400_1);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "Tel_400_1");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "Tel_400_1");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "w100");
            if (if_400 == false)
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "False");
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// Same as Tel_400_1 but for the second number, with id and name Tel_400_2.
        /// </summary>
        public string Tel_400_2(bool if_400, string Tel_400_2)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();

            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "TextBox");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, Tel_400_2);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "Tel_400_2");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "Tel_400_2");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "w100");
            if (if_400 == false)
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "False");
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        ///  转换分机号
        /// </summary>
        /// <param name="if_400"></param>
        /// <returns></returns>
        public string EnterNO_400(bool if_400, string EnterNO_400)
        {


            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "TextBox");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, EnterNO_400);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "EnterNO_400");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "EnterNO_400");
            if (if_400 == false)
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "False");
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        public bool Update_Login_Count(int user_ID)
        {
            // Requires an existing row, because a missing ID throws on the next line. Raises the
            // login Count by one, for example 7 to 8. This Count is what the listings send as
            // count_NO.
            var te = objDB.Auto_Logins.FirstOrDefault(c => c.User_ID == user_ID);
            te.Count += 1;
            // The Add-then-Modified pairing again, so that the save updates the row instead of
            // inserting it.
            objDB.Auto_Logins.Add(te);
            objDB.Entry(te).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        /// <summary>
        /// A checkbox with id and name If_Message and no value attribute. It is rendered ticked
        /// only when if_message is true.
        /// </summary>
        public string Sele_if_message(bool if_message)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "If_Message");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "If_Message");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            if (if_message == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// A checkbox in the xuanxiang group with value If_Top, ticked when if_top is true.
        /// </summary>
        public string Sele_if_top(bool if_top)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "If_Top");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            // Ticking enables Top_Begin_Time1 and Top_End_Time1, and unticking disables both and
            // clears their values. This matches the VIP checkbox script.
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "if(this.checked){$('#Top_Begin_Time1').attr('disabled',false);$('#Top_End_Time1').attr('disabled',false);} else {$('#Top_Begin_Time1').attr('disabled',true);$('#Top_Begin_Time1').attr('value',''); $('#Top_End_Time1').attr('disabled',true);$('#Top_End_Time1').attr('value','');}");
            

            if (if_top == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// A checkbox in the xuanxiang group, ticked with value 1 when company_check is true and
        /// carrying 0 otherwise.
        /// </summary>
        public string Sele_Company_Check(bool company_check)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "Company_Check");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");


            if (company_check == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "1");
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            else
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "0");
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// Built the same way as Sele_Company_Check, for the Tel_Check flag.
        /// </summary>
        public string Sele_Tel_Check(bool tel_check)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "Tel_Check");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");

            if (tel_check == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "1");
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            else
            {   
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "0");
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// A checkbox in the xuanxiang group with value If_Post, ticked only when if_post is true.
        /// </summary>
        public string Sele_If_Post(bool if_post)
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, "If_Post");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Name, "xuanxiang");
            htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            if (if_post == true)
            {
                htmlwriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
            htmlwriter.RenderEndTag();
            return htmlwriter.InnerWriter.ToString();
        }
        /// <summary>
        /// 获取品牌列表
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_brand_list(string brand_ID)
        {
            //如果品牌ID不为空
            if (brand_ID != null && brand_ID != "")
            {
                //获取品牌ID字符串数组
                string[] strs_brand = (brand_ID).Split(new char[] { ',' });
                // Renders one li per non-blank ID in the comma-separated list, all inside a single
                // ul.
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
                htmlwriter.RenderBeginTag(HtmlTextWriterTag.Ul);
                //循环获取品牌ID列表
                for (int i = 0; i < strs_brand.Length; i++)
                {
                    // Blank pieces, for example from a trailing comma in "3,5,", are skipped. Any
                    // other piece must be a whole number, or Convert.ToInt32 throws.
                    if (strs_brand[i].Trim() != "")
                    {
                        //根据ID获取品牌信息
                        int brand_ID2 = Convert.ToInt32(strs_brand[i]);
                        // One database lookup per ID. An ID with no brand row still gets an li,
                        // with empty name text.
                        var brand = objDB.Auto_Car_Brands.FirstOrDefault(ID => ID.Brand_ID == brand_ID2);
                        // The li id is "cc" plus the raw ID. The onclick below passes the same
                        // string to Clear_brand so the script can find and remove this item.
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "cc" + strs_brand[i]);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Li);
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                        // A hidden input holds the brand ID so the page script can read the
                        // selected IDs back from the list.
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, strs_brand[i]);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
                        htmlwriter.RenderEndTag();
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "Clear_brand('cc" + strs_brand[i] + "');");
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "l-icon-delete3");
                        // The onclick and class added just above are still pending, so they go
                        // onto the span opened next. The encoded brand name is written into the li
                        // at this point.
                        htmlwriter.WriteEncodedText(brand != null ? brand.Brand_Name : "");
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Span);
                        htmlwriter.RenderEndTag();
                        htmlwriter.RenderEndTag();
                    }
                }
                // Closes the ul opened before the loop. Every li was closed inside the loop, so
                // the tags balance.
                htmlwriter.RenderEndTag();

                return htmlwriter.InnerWriter.ToString();
            }
            else
            {
                // Null or empty input returns an empty string, not an empty ul.
                return "";
            }
        }
        //取得专题列表
        public string Sele_Zhuanti_list(string zhuanti_ID)
        {
            // Unlike the brand and company lists, this one is built by plain string concatenation
            // rather than HtmlTextWriter.
            string strHtml="<ul>";
            if (zhuanti_ID != null && zhuanti_ID != "")
            {
                //获取专题ID字符串数组
                string[] strs_zhuanti = (zhuanti_ID).Split(new char[] { ',' });
                //循环获取专题ID列表
                for (int i = 0; i < strs_zhuanti.Length; i++)
                {
                    // Blank pieces are skipped. A piece that is not a whole number makes
                    // Convert.ToInt32 throw.
                    if (strs_zhuanti[i] != "" && strs_zhuanti[i] != null)
                    {
                        //根据ID获取专题信息
                        int zhuanti_ID2 = Convert.ToInt32(strs_zhuanti[i]);
                        var zhuanti =objDB.Auto_Specials .FirstOrDefault(ID => ID.Special_ID == zhuanti_ID2);
                        // An ID with no special row adds no li at all. The brand and company lists
                        // still add an empty item in that case.
                        if (zhuanti != null)
                        {
                            // Special_Name goes into the span as it is. The li id "cc" plus the ID
                            // is what Clear_zhuanti uses to find the item.
                            strHtml = strHtml + "<li id='cc" + zhuanti.Special_ID + "' ><input type=\"hidden\" value='" + zhuanti.Special_ID + "' /><span  onclick=\"Clear_zhuanti('cc" + zhuanti.Special_ID + "');\" class=\"l-icon-delete3\">" + zhuanti.Special_Name + "</span></li>";
                        }


                        
                    }
                }
                // If no ID matched, this gives "<ul></ul>". Empty input returns "" instead.
                strHtml = strHtml + "</ul>";
                return strHtml;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 取得会员是否关注会员列表
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public string Sele_Company_List(string company_ID)
        {
            //如果会员ID不为空
            if (company_ID != null && company_ID != "")
            {
                //获取会员ID字符串数组
                string[] strs_Company = (company_ID).Split(new char[] { ',' });
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                HtmlTextWriter htmlwriter = new HtmlTextWriter(stringWriter);
                htmlwriter.RenderBeginTag(HtmlTextWriterTag.Ul);
                //循环获取关注会员ID列表
                for (int i = 0; i < strs_Company.Length; i++)
                {
                    // Blank pieces between commas are skipped. Other pieces must parse as
                    // integers.
                    if (strs_Company[i].Trim() != "")
                    {
                        //根据ID获取会员信息
                        int Company_ID = Convert.ToInt32(strs_Company[i]);
                        // Each ID is looked up by User_ID in Auto_Company_Infos, and the short
                        // company name is shown.
                        var Company = objDB.Auto_Company_Infos.FirstOrDefault(ID => ID.User_ID == Company_ID);
                        // The li id "cc" plus the ID is the key that Clear_company is given in the
                        // span's onclick.
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Id, "cc" + strs_Company[i]);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Li);
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Value, strs_Company[i]);
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Input);
                        htmlwriter.RenderEndTag();
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "Clear_company('cc" + strs_Company[i] + "');");
                        htmlwriter.AddAttribute(HtmlTextWriterAttribute.Class, "l-icon-delete3");
                        // A missing company still gets its li and hidden input, with empty text.
                        if (Company != null)
                        {
                            htmlwriter.WriteEncodedText(Company.Company_Short_Name);
                        }
                        else {
                            htmlwriter.WriteEncodedText("");
                        }
                        htmlwriter.RenderBeginTag(HtmlTextWriterTag.Span);
                        htmlwriter.RenderEndTag();
                        htmlwriter.RenderEndTag();
                    }
                }
                // Closes the ul. The returned string holds the whole list markup.
                htmlwriter.RenderEndTag();
                return htmlwriter.InnerWriter.ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(Auto_Login entity)
        {
            // Requires a row with entity.User_ID to exist, or the next line throws. Only the six
            // fields copied below change. All other stored columns keep their current values.
            var Login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == entity.User_ID);
            Login.Area_ID = entity.Area_ID;
            Login.If_Post = entity.If_Post;
            Login.If_Vip = entity.If_Vip;
            Login.User_Name = entity.User_Name;
            Login.Pass_Word = entity.Pass_Word;
            Login.User_Type = entity.User_Type;
            // Add then Modified, so SaveChanges updates the loaded row instead of inserting it.
            objDB.Auto_Logins.Add(Login);
            objDB.Entry(Login).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            else
                return false;
        }

        /// <summary>Held from Sele_ID until the new member's rows are added, so two registrations never take the same ID.</summary>
        public static readonly object New_User_Lock = new object();

        /// <summary>
        /// Runs raw SQL against the Auto_Person table, not Auto_Logins. It returns the highest
        /// User_ID there, or 0 when the table is empty.
        /// </summary>
        public int Sele_ID()
        {
           var p = objDB.Database.SqlQuery<Auto_Person>("select top 1 * from Auto_Person order by User_ID desc");
            if (p.Count() > 0)
                return p.First().User_ID;
            else
                return 0;
        }

        public bool Update_Contect(Auto_Login l)
        {
            // First throws InvalidOperationException when no row has this User_ID. Only Area_ID is
            // copied from the argument.
            var te = objDB.Auto_Logins.First(C=>C.User_ID==l.User_ID);
            te.Area_ID = l.Area_ID;
            objDB.Auto_Logins.Add(te);
            objDB.Entry(te).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }

        public bool Check_PassWord(string password, int user_ID)
        {
            // First throws when the user is missing, so a missing user gives an exception, not
            // false. Otherwise this is an exact comparison of the stored Pass_Word string with the
            // one passed in.
            var per = objDB.Auto_Logins.First(C=>C.User_ID==user_ID);
            if (per.Pass_Word == password)
                return true;
            return false;
        }

        public bool Update_Password(string password, int user_ID)
        {
            // Replaces the stored Pass_Word with the given string as it is, then saves with the
            // Modified state. A missing user throws from First.
            var per = objDB.Auto_Logins.First(C => C.User_ID == user_ID);
            per.Pass_Word = password;
            objDB.Auto_Logins.Add(per);
            objDB.Entry(per).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;          
        }

        public Auto_Login Check_Login(Auto_Login login)
        {
            // The current local time is compared with the company's Vip_End_Time, so the query
            // only matches VIP periods that have not ended.
            DateTime time = DateTime.Now;
            time = time.ToLocalTime();
            // Returns a row only when name and password match exactly, If_Check and If_Vip are
            // both true, and the linked Auto_Company_Info has a Vip_End_Time after now. If any one
            // of these fails, the result is null, and the caller cannot tell which one failed.
            var l = objDB.Auto_Logins.FirstOrDefault(c => c.Pass_Word == login.Pass_Word && c.User_Name == login.User_Name && c.If_Check == true && c.If_Vip == true && c.Auto_Company_Info.Vip_End_Time > time);
            return l;
        }
    }
}
