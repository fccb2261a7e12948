/*
 * Bulk flag updates, counts and listing queries over the Auto_2cars records, all run through the
 * shared objDB Entity Framework context of this partial class. The three Set_ methods turn posted
 * ID strings into record IDs, load each record, change one boolean, and write every change in a
 * single SaveChanges call. Most counts split the table on If_Pin_Gu, using false for ordinary
 * listings and true for the records that Sele_PingGu_Admin pages through. Sele_PingGu_Admin
 * filters and orders those rows, looks up each row's related records, and builds a JSON array by
 * hand, escaping text through Encode_Json_Text. The list methods return the newest rows first,
 * ordered by Create_Date and capped by count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Entity;
using System.Linq.Expressions;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;
using System.Web;
namespace DoMain.Repository
{
    public partial class Rep_Auto_2car : IRep_Auto_2car
    {
        /// <summary>
        /// 设置优质信息
        /// </summary>
        /// <param name="str_ID">设置为优质的ID 和值</param>
        /// <param name="good">设置是不是优质</param>
        public bool Set_Good(string[] str_ID, bool good)
        {
            // Changes are only staged inside the loop, so a failure on any ID throws before
            // SaveChanges and none of the staged flags are written.
            for (int i = 0; i < str_ID.Length; i++)
            {
                // Entries equal to "" or "on" are skipped; "on" is the value an HTML checkbox
                // posts when it has no value attribute.
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    // Any other entry must parse as an int or Convert.ToInt32 throws, and First
                    // throws if no record has that ID.
                    int id = Convert.ToInt32(str_ID[i]);
                    Auto_2car model = objDB.Auto_2cars.First(c => c.ID == id);
                    model.If_Good = good;
                    // Add puts the tracked entity in the Added state, and the next line moves it
                    // to Modified, so SaveChanges issues an UPDATE instead of an INSERT; dropping
                    // the state line would insert a copy.
                    objDB.Auto_2cars.Add(model);
                    objDB.Entry(model).State = EntityState.Modified;
                }
            }
            // SaveChanges returns the number of entries written, so input such as {"on", ""}
            // stages nothing and gives false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            
			
        }
        /// <summary>
        ///    设置认证信息
        /// </summary>
        /// <param name="str_ID">设置是不是是认证信息的ID和值</param>
        /// <param name="attestation">是不是认证</param>
        /// <returns>是否成功</returns>
        public bool Set_attestation(string[] str_ID, bool attestation)
        {
            // Same pattern as Set_Good, but the flag written is If_attestation: blank and "on"
            // entries are skipped and everything is saved at the end.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    Auto_2car model = objDB.Auto_2cars.First(c => c.ID == id);
                    model.If_attestation = attestation;
                    // Add followed by the Modified state makes this an UPDATE of the existing row.
                    objDB.Auto_2cars.Add(model);
                    objDB.Entry(model).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
			
        }
        /// <summary>
        ///    设置非手机卖车
        /// </summary>
        /// <param name="str_ID">设置是不人工发布的ID和值</param>
        /// <param name="ok">是不是人工发布</param>
        /// <returns>返回是否成功</returns>
        public bool Set_Ok(string[] str_ID, bool ok)
        {
            // Same pattern as Set_Good, but the flag written is If_ok.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    Auto_2car model = objDB.Auto_2cars.First(c => c.ID == id);
                    model.If_ok = ok;
                    objDB.Auto_2cars.Add(model);
                    objDB.Entry(model).State = EntityState.Modified;
                }
            }
            // Returns false only when no ID survived the filter, so nothing was staged.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
			
        }
        /// <summary>
        /// 获得所有未评估的二手车的数量
        /// </summary>
        public int Get_All_Count()
        {
            // Counts only rows with If_Pin_Gu false, which is the same split the next three counts
            // use.
            return objDB.Auto_2cars.Where(c => c.If_Pin_Gu == false).Count();
        }
        /// <summary>
        /// 获得在两个时间段内的二手车数量
        /// </summary>
        /// <param name="begin_time">开始时间</param>
        /// <param name="end_time">结束时间</param>
        public int Get_2Car_Count(DateTime begin_time, DateTime end_time)
        {
            // Both bounds are inclusive, so an end_time at midnight leaves out rows created later
            // that same day.
            int count = objDB.Auto_2cars.Where(ID => ID.Create_Date >= begin_time && ID.If_Pin_Gu == false && ID.Create_Date <= end_time).Count();
            return count;
        }
        /// <summary>
        /// 获得个人发布和商家发布的数量
        /// </summary>
        /// <param name="type">类型</param>
        public int Get_Type_Count(string type)
        {
            // The match on type is exact; a Person_Type value not stored in any row gives 0.
            return objDB.Auto_2cars.Where(c => c.Person_Type == type && c.If_Pin_Gu == false).Count();

        }
        /// <summary>
        /// 获得二手车各种状态的数量
        /// </summary>
        /// <param name="type">类型</param>
        public int Get_State_Count(string type)
        {
            // "no_post", "top", "attestation" and "ok" select their own filters; any other value,
            // null included, falls through to counting rows with If_ok false.
            if (type == "no_post")
            {
                return objDB.Auto_2cars.Where(c=>c.If_Post==false&&c.If_Pin_Gu==false).Count();
            }
            else if(type=="top")
            {
                return objDB.Auto_2cars.Where(c => c.If_Top == true && c.If_Pin_Gu == false).Count();
            }
            else if(type=="attestation")
            {
                return objDB.Auto_2cars.Where(c=>c.If_attestation==true&&c.If_Pin_Gu==false).Count();
            }
            else if (type == "ok")
            {
                return objDB.Auto_2cars.Where(c => c.If_ok == true && c.If_Pin_Gu == false).Count();
            }
            else
            {
                return objDB.Auto_2cars.Where(c => c.If_ok == false && c.If_Pin_Gu == false).Count();
            }
        }
        /// <summary>
        /// 获得所有的评估信息
        /// </summary>
        /// <param name="pageindex">页数</param>
        /// <param name="pinggu_ID">评估师ID</param>
        /// <param name="state">状态</param>
        public string Sele_PingGu_Admin(int pageindex, string pinggu_ID, int state)
        {
            int count = 0;
            // Rows to skip for the requested page, 15 per page: page 1 skips 0 and page 3 skips
            // 30.
            if (pageindex != 1)
            {
                count = (pageindex - 1) * 15;
            }
            IQueryable<Auto_2car> list = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == true);
            // An empty pinggu_ID applies no valuer filter. Otherwise it must parse as an int, and
            // Convert.ToInt32 turns null into 0.
            if (pinggu_ID != "")
            {
                int valer_ID = Convert.ToInt32(pinggu_ID);
                list = list.Where(c => c.Auto_Valer_ID == valer_ID);
            }
            // A state of 0 leaves Pin_Gu_State unfiltered, 1 keeps rows where it is true, and any
            // other value keeps rows where it is false.
            if (state!=0)
            {
                if (state == 1)
                {
                    list = list.Where(c => c.Pin_Gu_State == true);
                }
                else
                {
                    list = list.Where(c => c.Pin_Gu_State == false);
                }
            }
            // LINQ to Entities needs an ordering before the Skip below. Newest rows come first.
            list = list.OrderByDescending(C => C.Create_Date);
            // Total across all pages for the current filters; every emitted object repeats it as
            // "count".
            int listcount = list.Count();
            StringBuilder sb = new StringBuilder();
            if (listcount > 0)
            {
                sb.Append("[");
                // Paging applies only above 15 rows. With 15 or fewer, the else branch emits every
                // row with pagecount "1" and does not use pageindex.
                if (listcount > 15)
                {
                    // Page count rounded up: 31 rows gives d = 2.067, Convert.ToInt32 rounds that
                    // to 2, d > 2, so c becomes 3. 40 rows gives 2.667, which rounds to 3, so no
                    // increment.
                    double d = Convert.ToDouble(listcount) / 15.0;
                    int c = Convert.ToInt32(d);
                    if (d > c)
                    {
                        c = c + 1;
                    }
                    // Each row runs several First lookups, and any missing related record throws
                    // and aborts the whole result.
                    foreach (var model in list.Skip(count).Take(15))
                    {
                        string brand_name = "";
                        // A Car_ID of 0 skips the brand lookup and leaves brand_name empty.
                        if (model.Car_ID != 0)
                        {
                            Auto_Can_Shu canshu = objDB.Auto_CanShus.First(b => b.Car_ID == model.Car_ID);
                            Auto_Car_Brand brand = objDB.Auto_Car_Brands.First(b => b.Brand_ID == canshu.Brand_ID);
                            brand_name = "[" + brand.Brand_Name + "]";
                        }
                        string pinggu_show = "0";
                        if (model.Pin_Gu_State)
                        {
                            pinggu_show = "1";
                        }
                        string name = model.Connect_Person;
                        string tel = model.Tel;
                        // Company rows show the company short name and the Tel of the Auto_Person
                        // with the same User_ID, instead of the row's own contact and phone.
                        if (model.If_Company)
                        {
                            Auto_Person person = objDB.Auto_Persons.First(k => k.User_ID == model.User_ID);
                            Auto_Company_Info company = objDB.Auto_Company_Infos.First(k => k.User_ID == model.User_ID);
                            name = company.Company_Short_Name;
                            tel = person.Tel;
                        }
                        Auto_Class Che_Bian_Su = objDB.Auto_Classs.First(C => C.Class_ID == model.Car_Bian_Su);
                        Auto_Class Color = objDB.Auto_Classs.First(k => k.Class_ID == model.Car_Color);
                        Auto_Class Pai_Liang = objDB.Auto_Classs.First(C => C.Class_ID == model.Car_Pai_Liang);
                        Auto_Valuer valer = objDB.Auto_Valuers.First(b => b.Auto_Valer_ID == model.Auto_Valer_ID);
                        // Every value is written as a JSON string. Text fields pass through
                        // Encode_Json_Text, Html_Path is only JavaScript-escaped, and numbers and
                        // Create_Date use ToString, so the date format follows the current
                        // culture.
                        sb.Append("{\"ID\":\"" + model.ID + "\",\"valuer\":\"" + Encode_Json_Text(valer.Name) + "\",\"color\":\"" + Encode_Json_Text(Color.Item_Name) + "\",\"name\":\"" + Encode_Json_Text(name) + "\",\"brand_name\":\"" + Encode_Json_Text(brand_name) + "\",\"title\":\"" + Encode_Json_Text(model.Title) + "\",\"if_pingu\":\"" + pinggu_show + "\",\"Tel\":\"" + Encode_Json_Text(tel) + "\",\"year\":\"" + model.Che_Pai_Date.Year + "\",\"Car_Bian_Su\":\"" + Encode_Json_Text(Che_Bian_Su.Item_Name) + "\",\"Pin_Gu_Price\":\"" + model.Pin_Gu_Price + "\",\"month\":\"" + model.Che_Pai_Date.Month + "\",\"Html_Path\":\"" + HttpUtility.JavaScriptStringEncode(model.Html_Path) + "\",\"Views\":\"" + model.Views + "\",\"Car_Distance\":\"" + model.Car_Distance + "\",\"Create_Date\":\"" + model.Create_Date + "\",\"Car_Pai_Liang\":\"" + Encode_Json_Text(Pai_Liang.Item_Name) + "\",\"count\":\"" + listcount + "\",\"Connect_Person\":\"" + Encode_Json_Text(model.Connect_Person) + "\",\"pagecount\":\"" + c + "\"},");
                    }
                }
                else
                {
                    // Same row-building as the paged branch, applied to the whole filtered list.
                    foreach (var model in list)
                    {
                        string brand_name = "";
                        if (model.Car_ID != 0)
                        {
                            Auto_Can_Shu canshu = objDB.Auto_CanShus.First(b => b.Car_ID == model.Car_ID);
                            Auto_Car_Brand brand = objDB.Auto_Car_Brands.First(b => b.Brand_ID == canshu.Brand_ID);
                            brand_name = "[" + brand.Brand_Name + "]";
                        }
                        string pinggu_show = "0";
                        if (model.Pin_Gu_State)
                        {
                            pinggu_show = "1";
                        }
                        string name = model.Connect_Person;
                        string tel = model.Tel;
                        if (model.If_Company)
                        {
                            Auto_Person person = objDB.Auto_Persons.First(k => k.User_ID == model.User_ID);
                            Auto_Company_Info company = objDB.Auto_Company_Infos.First(k => k.User_ID == model.User_ID);
                            name = company.Company_Short_Name;
                            tel = person.Tel;
                        }
                        Auto_Class Che_Bian_Su = objDB.Auto_Classs.First(C => C.Class_ID == model.Car_Bian_Su);
                        Auto_Class Color = objDB.Auto_Classs.First(k => k.Class_ID == model.Car_Color);
                        Auto_Class Pai_Liang = objDB.Auto_Classs.First(C => C.Class_ID == model.Car_Pai_Liang);
                        Auto_Valuer valer = objDB.Auto_Valuers.First(b => b.Auto_Valer_ID == model.Auto_Valer_ID);
                        sb.Append("{\"ID\":\"" + model.ID + "\",\"valuer\":\"" + Encode_Json_Text(valer.Name) + "\",\"color\":\"" + Encode_Json_Text(Color.Item_Name) + "\",\"name\":\"" + Encode_Json_Text(name) + "\",\"brand_name\":\"" + Encode_Json_Text(brand_name) + "\",\"title\":\"" + Encode_Json_Text(model.Title) + "\",\"if_pingu\":\"" + pinggu_show + "\",\"Tel\":\"" + Encode_Json_Text(tel) + "\",\"year\":\"" + model.Che_Pai_Date.Year + "\",\"Car_Bian_Su\":\"" + Encode_Json_Text(Che_Bian_Su.Item_Name) + "\",\"Pin_Gu_Price\":\"" + model.Pin_Gu_Price + "\",\"month\":\"" + model.Che_Pai_Date.Month + "\",\"Html_Path\":\"" + HttpUtility.JavaScriptStringEncode(model.Html_Path) + "\",\"Views\":\"" + model.Views + "\",\"Car_Distance\":\"" + model.Car_Distance + "\",\"Create_Date\":\"" + model.Create_Date + "\",\"Car_Pai_Liang\":\"" + Encode_Json_Text(Pai_Liang.Item_Name) + "\",\"count\":\"" + listcount + "\",\"Connect_Person\":\"" + Encode_Json_Text(model.Connect_Person) + "\",\"pagecount\":\"1\"},");
                    }
                }
                // Drops the trailing comma after the last object; a page past the last one
                // appended none.
                if (sb[sb.Length - 1] == ',')
                {
                    sb = sb.Remove(sb.Length - 1, 1);
                }
                sb.Append("]");

            }
            else
            {
                // An empty result becomes one object holding only pagecount "0", so callers still
                // receive an array.
                sb.Append("[" + "{\"pagecount\":\"0\"}" + "]");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获得评估的数量
        /// </summary>
        /// <param name="if_pinfu">是不是评估过</param>
        /// <param name="if_all">是不是获得所有的数量</param>
        public int Get_Ping_Gu_Count(bool if_pinfu,bool if_all)
        {
            // When if_all is true, if_pinfu is ignored and every row with If_Pin_Gu true is
            // counted.
            if (if_all == true)
            {
                IQueryable<Auto_2car> count = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == true);
                return count.Count();
            }
            else
            {
                // Otherwise the count is split on Pin_Gu_State, matching state 1 or 2 in
                // Sele_PingGu_Admin.
                if (if_pinfu == true)
                {
                    IQueryable<Auto_2car> count = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == true).Where(c => c.Pin_Gu_State == true);
                    return count.Count();
                }
                else
                {
                    IQueryable<Auto_2car> count = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == true).Where(c => c.Pin_Gu_State == false);
                    return count.Count();
                }
            }
        }
        /// <summary>
        /// 获得前台的2手车显示
        /// </summary>
        public List<Auto_2car> Sele_2car_Top(bool if_top, int count)
        {
            // DateTime.Now already has Local kind, so ToLocalTime returns the same value.
            DateTime time = DateTime.Now.ToLocalTime();
            // Keeps only rows whose End_Time has not passed yet. Unlike most queries here,
            // If_Pin_Gu is not checked.
            List<Auto_2car> list = objDB.Auto_2cars.Where(c => c.If_Top == if_top&&c.End_Time>=time).OrderByDescending(c=>c.Create_Date).Take(count).ToList();
            return list;
        }
        /// <summary>
        ///    获得二手车Count 个
        /// </summary>
        public List<Auto_2car> Get_Auto_2car_list(int count)
        {
            // Requires If_Post true as well as If_Pin_Gu false, so this list is narrower than
            // Get_All_Count.
            List<Auto_2car> list = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == false&&c.If_Post==true).OrderByDescending(c => c.Create_Date).Take(count).ToList();
            return list;
        }
        public List<Auto_2car> Get_Auto_2car_list_all(int count)
        {
            // No filter at all, so rows with If_Pin_Gu true are included.
            List<Auto_2car> list = objDB.Auto_2cars.OrderByDescending(c => c.Create_Date).Take(count).ToList();
            return list;
        }
        /// <summary>
        /// 获得优质二手车
        /// </summary>
        public List<Auto_2car> Get_Auto_2car_list_good(bool if_good,int count)
        {
            // The If_Good match is combined with If_Post true; If_Pin_Gu is not checked.
            List<Auto_2car> list = objDB.Auto_2cars.Where(c => c.If_Good == if_good&&c.If_Post==true).OrderByDescending(c => c.Create_Date).Take(count).ToList();
            return list;
        }
        /// <summary>
        /// 获得所有二手车的数量
        /// </summary>
        public int Sele_2car_All_Count()
        {
            // Counts every row regardless of any flag, unlike Get_All_Count.
            return objDB.Auto_2cars.Count();
        }
        /// <summary>
        /// 将文本编码为 JSON 字符串中的 HTML 文本
        /// </summary>
        private static string Encode_Json_Text(string value)
        {
            // HTML-encodes first (so "<" becomes "&lt;"), then escapes the result for a JSON
            // string. A client that parses the JSON therefore gets HTML-encoded text that it can
            // insert into markup as it is.
            return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value));
        }
    }
}
