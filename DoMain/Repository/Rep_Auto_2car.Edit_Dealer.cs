/*
 * Reads and writes used-car records through the shared context objDB. The work falls into three
 * kinds: edits that load a row, change it and save; paged list queries that hand-build JSON array
 * strings; and counts that mirror those list filters. Every write ends with one SaveChanges and
 * turns its affected-row count into a bool, so false means nothing was written. Batch methods take
 * raw ID strings from a form post and queue all their changes before one save. The list methods
 * filter by owner and the appraisal flag If_Pin_Gu, page 15 rows at a time, and look up two
 * Auto_Classs rows per car for display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
namespace DoMain.Repository
{
    public partial class Rep_Auto_2car:IRep_Auto_2car
    {
        //添加一个实体
        public bool Add(Auto_2car entity)
        {
            // Add queues the row as Added, and the state set through Entry keeps it Added. A
            // SaveChanges that affects at least one row is reported as success.
            objDB.Auto_2cars.Add(entity);
            objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //删除实体
        public bool Dele(string[] str_ID)
        {            
            // Each ID is loaded and marked in this loop, and the single SaveChanges after it
            // writes all deletions together. If any entry throws, this call writes nothing.
            for (int i = 0; i < str_ID.Length; i++)
            {
                Auto_2car entity;
                // Empty entries are skipped, and so is the literal "on", the value a browser posts
                // for a checkbox with no value attribute. Any other non-numeric entry makes
                // Convert.ToInt32 throw a FormatException.
                if (str_ID[i]!="" && str_ID[i]!="on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    // First throws InvalidOperationException when no car has this ID.
                    entity = objDB.Auto_2cars.First(c => c.ID== id);
                    objDB.Auto_2cars.Add(entity);
                    objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Deleted;
                }
                
            }
            // If every entry was skipped, nothing is pending, SaveChanges returns 0 and the method
            // returns false.
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //修改车商个人二手车详细资料
        public bool Dealer_Update(Auto_2car entity) 
        {
            // The stored row is loaded and only the fields listed below are copied from the
            // incoming entity. Fields not copied keep their stored values, such as Html_Path,
            // Views, If_ok, If_Company_Top, User_ID, Tel, Connect_Person and the appraisal and
            // promotion flags.
            Auto_2car ef_2car = objDB.Auto_2cars.First(C => C.ID == entity.ID);
            ef_2car.Brand_ID = entity.Brand_ID;
            ef_2car.Car_Bian_Su = entity.Car_Bian_Su;
            ef_2car.Car_Body = entity.Car_Body;
            ef_2car.Car_Color =entity.Car_Color;
            ef_2car.Car_describe = entity.Car_describe;
            ef_2car.Car_Desk = entity.Car_Desk;
            ef_2car.Car_Distance = entity.Car_Distance;
            ef_2car.Car_ID = entity.Car_ID;
            ef_2car.Car_oil = entity.Car_oil;
            ef_2car.Car_Pai_Liang = entity.Car_Pai_Liang;
            ef_2car.Car_Qulity_ID = entity.Car_Qulity_ID;
            ef_2car.Car_Seat = entity.Car_Seat;
            ef_2car.Che_Pai_Area = entity.Che_Pai_Area;
            ef_2car.Che_Pai_Date = entity.Che_Pai_Date;
            ef_2car.Create_Date = entity.Create_Date;
            ef_2car.If_Bao_Yang = entity.If_Bao_Yang;
            ef_2car.Price = entity.Price;
            ef_2car.Pic = entity.Pic;
            ef_2car.Cover_Pic = entity.Cover_Pic;
            ef_2car.Title = entity.Title;

            objDB.Auto_2cars.Add(ef_2car);
            // Marking the whole entity Modified makes EF write every mapped column, so SaveChanges
            // reports one row even when no value actually changed.
            objDB.Entry<Auto_2car>(ef_2car).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //更新模板路径
        public bool Update_Html_Path(Auto_2car entity)
        {
            // Only Html_Path is changed. Every list method emits this path, and Sele_Admin
            // prefixes it with the configured Site_Domain.
            Auto_2car ef_2car = objDB.Auto_2cars.First(C => C.ID == entity.ID);
            ef_2car.Html_Path = entity.Html_Path;
            objDB.Auto_2cars.Add(ef_2car);
            objDB.Entry<Auto_2car>(ef_2car).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //获取二手车列表;根据不同的状态
        public string Sele_Admin(int pageindex, int user_ID, bool if_ok) 
        {
            // The first configuration row supplies Site_Domain, which is prepended to each car's
            // Html_Path in the output.
            Auto_Sys_Config AutoSys=objDB.Auto_Sys_Configs.FirstOrDefault();
            int beginpage = 0;
            // Pages are 1-based with 15 rows each. For example, page 3 gives beginpage (3 - 1) *
            // 15 = 30, so rows 31 to 45 are returned.
            if (pageindex != 1) { beginpage = (pageindex - 1) * 15; }
            // Lists this user's non-appraisal cars (If_Pin_Gu false) in the requested review
            // state, highest ID first. Get_Count applies the same filter, so its result matches
            // count here.
            var result = objDB.Auto_2cars.Where(c => c.User_ID == user_ID && c.If_Pin_Gu == false);
            result = result.Where(C => C.If_ok == if_ok);
            result = result.OrderByDescending(C => C.ID);
            // count is the total over all pages, and it is repeated in every JSON object, as is
            // pagecount.
            int count = result.Count();
            StringBuilder str = new StringBuilder();
            // With no matching rows, the else branch returns an array holding one object whose
            // only field is pagecount 0, rather than an empty array.
            if (count > 0)
            {
                str.Append("[");
                // Paging applies only above 15 rows. With 15 or fewer, every row is returned
                // whatever pageindex is, and pagecount is written as 1.
                if (count > 15)
                {
                    // Convert.ToInt32 rounds to nearest, so the check below adds a page only when
                    // rounding went down. 31 rows gives 2.07, rounded to 2 and raised to 3; 38
                    // rows gives 2.53, already rounded to 3 and left; 45 rows gives exactly 3.
                    double pagecount = Convert.ToDouble(count) / 15;
                    int intcount = Convert.ToInt32(pagecount);
                    if (pagecount > intcount) { intcount++; }
                    foreach (Auto_2car entity in result.Skip(beginpage).Take(15))
                    {
                        // Car_Bian_Su and Car_Pai_Liang hold Class_ID values. Each row makes two
                        // extra queries to turn them into Item_Name text, and First throws if
                        // either class row is missing.
                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year=entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        // Cars without a cover picture fall back to the shared placeholder image
                        // path.
                        string Cover_Pic = "/Common/images/nopic.gif";
                        if (entity.Cover_Pic != null)
                        { Cover_Pic = entity.Cover_Pic; }

                        // If_Company_Top, the flag Update_Company_Top flips, is emitted as the
                        // string "1" or "0".
                        string if_top = "0";
                        if (entity.If_Company_Top)
                        { if_top = "1"; }

                        Auto_Class class2 = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Pai_Liang);
                        // The JSON is built by hand with every value written as a quoted string.
                        // Title and Connect_Person pass through HtmlEncode, while the other values
                        // are inserted as they are.
                        str.Append("{\"ID\":\"" + entity.ID + "\",\"if_top\":\"" + if_top + "\",\"year\":\"" + year + "\"," +
                            "\"Cover_Pic\":\"" + Cover_Pic + "\",\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\",\"Price\":\"" + entity.Price + "\"," +
                            "\"Html_Path\":\"" +AutoSys.Site_Domain+ entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + class2.Item_Name + "\",\"Connect_Person\":\""
                            +System.Web.HttpContext.Current.Server.HtmlEncode(entity.Connect_Person)+"\",\"count\":\"" + count + "\",\"pagecount\":\""+intcount+"\"},"); 
                    }

                }
                else
                {
                    foreach (Auto_2car entity in result)
                    {
                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year=entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        string Cover_Pic = "/Common/images/nopic.gif";
                        if (entity.Cover_Pic != null)
                        { Cover_Pic = entity.Cover_Pic; }

                        string if_top = "0";
                        if (entity.If_Company_Top)
                        { if_top = "1"; }

                        Auto_Class class2 = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Pai_Liang);
                        str.Append("{\"ID\":\"" + entity.ID + "\",\"if_top\":\"" + if_top + "\",\"year\":\"" + year + "\"," +
                            "\"Cover_Pic\":\"" + Cover_Pic + "\",\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\",\"Price\":\"" + entity.Price + "\"," +
                            "\"Html_Path\":\"" +AutoSys.Site_Domain + entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + class2.Item_Name + "\",\"Connect_Person\":\""
                            + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Connect_Person) + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},"); 
                    }
                }
                // Every object is appended with a trailing comma, so the last one is removed
                // before the closing bracket.
                if (str[str.Length - 1] == ',') { str = str.Remove(str.Length - 1, 1); }
                str.Append("]");
            }
            else { str.Append("[{\"pagecount\":\"0\"}]"); }
            return str.ToString();       
        }

        //获取二手车的个人中心列表---评估
        public string Sele_Dealer_Pinggu(int pageindex, int user_ID
            ,string if_ok, string title, DateTime begintime, DateTime endtime) 
        {
            int beginpage = 0;
            if (pageindex != 1) { beginpage = (pageindex - 1) * 15; }
            // Lists only this user's appraisal entries, the counterpart of Sele_Admin, which
            // excludes them.
            var result = objDB.Auto_2cars.Where(c => c.User_ID==user_ID );
            result = result.Where(c => c.If_Pin_Gu == true);//已经进行评估的了
            // if_ok is a string filter here. Empty means no filter, "0" keeps rows whose
            // Pin_Gu_State is true, and any other value keeps rows where it is false.
            if(if_ok!="")
            {
                if (if_ok=="0")
                { result = result.Where(C => C.Pin_Gu_State == true); }
                else
                { result = result.Where(C => C.Pin_Gu_State == false); }                
            }
            // An empty title means no title filter; a non-empty one must occur within Title.
            if (title != "") { result = result.Where(c => c.Title.Contains(title)); }
            // The date range applies only when endtime is set, so begintime on its own is ignored.
            // Adding one day lets an end date given at midnight include that whole day.
            if (endtime != DateTime.MinValue)
            {
                endtime = endtime.AddDays(1);
                // Unlike Sele_Dealer_Search, this range tests Begin_Time against the start and
                // End_Time against the end, not Create_Date.
                result = result.Where(c => c.Begin_Time >= begintime).Where(c => c.End_Time <=　endtime);
            }
            // Sorting by Create_Date descending puts cars refreshed by Update_Create_Date first.
            result = result.OrderByDescending(C => C.Create_Date);
            int count = result.Count();
            string jsonstr = "";
            if (count > 0)
            {
                jsonstr = "[";
                if (count > 15)
                {
                    double pagecount = Convert.ToDouble(count) / 15;
                    int intcount = Convert.ToInt32(pagecount);
                    if (pagecount > intcount) { intcount++; }
                    foreach (Auto_2car entity in result.Skip(beginpage).Take(15))
                    {
                        // Pin_Gu_State is emitted as if_pingu 1 or 0. Tel, Title and
                        // Connect_Person are HTML-encoded, and Html_Path is emitted without the
                        // Site_Domain prefix.
                        int if_pingu = 0;
                        if (entity.Pin_Gu_State) { if_pingu = 1; }

                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year = entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        Auto_Class class2 = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Pai_Liang);
                        jsonstr += ("{\"ID\":\"" + entity.ID + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Pin_Gu_Price\":\"" + entity.Pin_Gu_Price + "\",\"if_pingu\":\"" + if_pingu + "\",\"Tel\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Tel) + "\",\"year\":\"" + year + "\"," +
                            "\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\"," +
                            "\"Html_Path\":\"" + entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + class2.Item_Name + "\"" +
                            ",\"count\":\"" + count + "\",\"Connect_Person\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Connect_Person) + "\",\"pagecount\":\"" + intcount + "\"},");
                    }
                }
                else
                {
                    // With 15 or fewer rows, the whole query is enumerated without Skip or Take,
                    // and pagecount is written as 1.
                    foreach (Auto_2car entity in result)
                    {
                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year = entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        int if_pingu = 0;
                        if (entity.Pin_Gu_State) { if_pingu = 1; }
                        Auto_Class class2 = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Pai_Liang);
                        jsonstr += ("{\"ID\":\"" + entity.ID + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Pin_Gu_Price\":\"" + entity.Pin_Gu_Price + "\",\"if_pingu\":\"" + if_pingu + "\",\"Tel\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Tel) + "\",\"year\":\"" + year + "\"," +
                            "\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\"," +
                            "\"Html_Path\":\"" + entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + class2.Item_Name + "\"" +
                            ",\"count\":\"" + count + "\",\"Connect_Person\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Connect_Person) + "\",\"pagecount\":\"1\"},");
                    }
                }
                // This is the same trailing-comma removal as the StringBuilder lists, done here
                // with Substring on a plain string.
                if (jsonstr.EndsWith(",")) { jsonstr = jsonstr.Substring(0, jsonstr.Length - 1); }
                jsonstr += "]";
            }
            else { jsonstr = "[{\"pagecount\":\"0\"}]"; }
            return jsonstr.ToString();
        }

        //更新自动刷新时间
        public bool Update_Create_Date(string[] ID)
        {
            // Uses the same ID parsing and batching as Dele: blank and "on" entries are skipped,
            // and all updates go out in one SaveChanges.
            for (int i = 0; i < ID.Length; i++)
            {
                Auto_2car entity;
                if (ID[i] != "" && ID[i] != "on")
                {
                    int ed = Convert.ToInt32(ID[i]);
                    entity = objDB.Auto_2cars.First(C => C.ID == ed);
                    // DateTime.Now is already local, so ToLocalTime leaves it unchanged. The new
                    // date moves the car to the top of the lists ordered by Create_Date.
                    entity.Create_Date = DateTime.Now.ToLocalTime();
                    objDB.Auto_2cars.Add(entity);
                    objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //置顶操作
        public bool Update_Company_Top(int ID)
        {
            Auto_2car entity = objDB.Auto_2cars.First(C => C.ID == ID);
            // Flips If_Company_Top, so two calls restore the original value. The new value is what
            // the lists emit as if_top.
            if (entity.If_Company_Top) { entity.If_Company_Top = false; }
            else { entity.If_Company_Top = true; }
            objDB.Auto_2cars.Add(entity);
            objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //审核操作
        public bool Update_ok(int ID)
        {
            Auto_2car entity = objDB.Auto_2cars.First(C => C.ID == ID);
            // Flips the review flag If_ok, which moves the car between the lists that Sele_Admin
            // and Sele_Dealer_Search return for true and for false.
            if (entity.If_ok) { entity.If_ok = false; }
            else { entity.If_ok = true; }
            objDB.Auto_2cars.Add(entity);
            objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        //车商查询二手车列表；根据不同的状态
        public string Sele_Dealer_Search(int pageindex, int user_ID, bool if_ok, string title,DateTime begintime, DateTime endtime) 
        {
            int beginpage = 0;
            if (pageindex != 1) { beginpage = (pageindex - 1) * 15; }
            // Uses the same base filter as Sele_Admin and Get_Count, plus an optional title and
            // date range, but orders by Create_Date instead of ID.
            var result = objDB.Auto_2cars.Where(c => c.User_ID == user_ID && c.If_Pin_Gu ==false);
            result = result.Where(C => C.If_ok == if_ok);
            if (title != "") { result = result.Where(C => C.Title.Contains(title)); }
            if (endtime != DateTime.MinValue)
            {
                endtime = endtime.AddDays(1);
                // Here the range tests Create_Date at both ends, with the end pushed one day
                // forward as in Sele_Dealer_Pinggu.
                result = result.Where(C => C.Create_Date <= endtime).Where(C => C.Create_Date >= begintime);
            }
            result = result.OrderByDescending(C => C.Create_Date);
            int count = result.Count();
            StringBuilder str = new StringBuilder();
            if (count > 0)
            {
                str.Append("[");
                if (count > 15)
                {
                    double pagecount = Convert.ToDouble(count) / 15;
                    int intcount = Convert.ToInt32(pagecount);
                    if (pagecount > intcount) { intcount++; }
                    // Paging and pagecount follow the same rules as Sele_Admin: 15 rows per page,
                    // skipping (pageindex - 1) * 15.
                    foreach (Auto_2car entity in result.Skip(beginpage).Take(15))
                    {
                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year = entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        string Cover_Pic = "/Common/images/nopic.gif";
                        if (entity.Cover_Pic != null)
                        { Cover_Pic = entity.Cover_Pic; }

                        string if_top = "0";
                        if (entity.If_Company_Top)
                        { if_top = "1"; }

                        // These rows differ from Sele_Admin's. Car_Pai_Liang is emitted as its
                        // stored value with no class lookup, Html_Path has no Site_Domain prefix,
                        // and Connect_Person is not included.
                        str.Append("{\"ID\":\"" + entity.ID + "\",\"if_top\":\"" + if_top + "\",\"year\":\"" + year + "\"," +
                            "\"Cover_Pic\":\"" + Cover_Pic + "\",\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\",\"Price\":\"" + entity.Price + "\"," +
                            "\"Html_Path\":\"" + entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + entity.Car_Pai_Liang
                            +"\",\"count\":\"" + count + "\",\"pagecount\":\""+intcount+"\"},");                        
                    }

                }
                else
                {
                    foreach (Auto_2car entity in result)
                    {
                        Auto_Class class_bian = objDB.Auto_Classs.First(C => C.Class_ID == entity.Car_Bian_Su);
                        int year = entity.Che_Pai_Date.Year;
                        int month = entity.Che_Pai_Date.Month;
                        string Cover_Pic = "/Common/images/nopic.gif";
                        if (entity.Cover_Pic != null)
                        { Cover_Pic = entity.Cover_Pic; }

                        string if_top = "0";
                        if (entity.If_Company_Top)
                        { if_top = "1"; }
                        
                        str.Append("{\"ID\":\"" + entity.ID + "\",\"if_top\":\"" + if_top + "\",\"year\":\"" + year + "\"," +
                            "\"Cover_Pic\":\"" + Cover_Pic + "\",\"month\":\"" + month + "\"," +
                            "\"Title\":\"" + System.Web.HttpContext.Current.Server.HtmlEncode(entity.Title) + "\",\"Price\":\"" + entity.Price + "\"," +
                            "\"Html_Path\":\"" + entity.Html_Path + "\",\"Views\":\"" + entity.Views + "\"," +
                            "\"Car_Distance\":\"" + entity.Car_Distance + "\",\"Car_Bian_Su\":\"" + class_bian.Item_Name + "\"," +
                            "\"Create_Date\":\"" + entity.Create_Date + "\",\"Car_Pai_Liang\":\"" + entity.Car_Pai_Liang
                            + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},");                        
                    }
                }
                // The trailing comma after the last object is removed before the array is closed.
                if (str[str.Length - 1] == ',') { str = str.Remove(str.Length - 1, 1); }
                str.Append("]");
            }
            else { str.Append("[{\"pagecount\":\"0\"}]"); }
            return str.ToString();
        }

        //获取车商的不同审核状态下的二手车数量
        public int Get_Count(int user_ID, bool if_ok)
        {
            // Uses the same filter as Sele_Admin's base query, so the result equals the count that
            // list reports for this review state.
            var result = objDB.Auto_2cars.Where(c => c.User_ID == user_ID && c.If_Pin_Gu == false).Where(c => c.If_ok == if_ok);
            return result.Count();        
        }

        //获取车商已审核的二手车数量
        public int get_count_by_company_ID(int company_ID)
        {
            // Counts reviewed cars for the given user ID regardless of If_Pin_Gu, so appraisal
            // entries with If_ok set are included.
            return objDB.Auto_2cars.Count(c => c.User_ID == company_ID && c.If_ok == true);
        }

        //获取二手车详细资料
        public Auto_2car Get_Entity(int ID)
        {
            // Throws InvalidOperationException when the ID does not exist, rather than returning
            // null.
            Auto_2car entity = objDB.Auto_2cars.First(C => C.ID == ID);
            return entity;
        }

        //评估操作
        public bool Pinggu(Auto_2car car)
        {
            // Only the appraisal price and state are copied from the argument; its other fields
            // are ignored.
            Auto_2car ef_2car = objDB.Auto_2cars.First(C => C.ID == car.ID);
            ef_2car.Pin_Gu_Price = car.Pin_Gu_Price;
            ef_2car.Pin_Gu_State = car.Pin_Gu_State;
            objDB.Auto_2cars.Add(ef_2car);
            objDB.Entry<Auto_2car>(ef_2car).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;        
        }

        //获取不同评估状态的数量
        public int Get_Count_Pingu(int user_ID, bool pingfu_state)
        {
            // Matches the Sele_Dealer_Pinggu filter. pingfu_state true counts what that list
            // returns for if_ok "0", and false counts what any other non-empty value returns.
            var result = objDB.Auto_2cars.Where(C => C.User_ID == user_ID && C.If_Pin_Gu == true && C.Pin_Gu_State == pingfu_state);
            return result.Count();
        }

        //设置置顶状态
        public bool Set_Top_State(Auto_2car car)
        {
            // Copies only If_Top and End_Time. End_Time is also the field that
            // Sele_Dealer_Pinggu's date filter tests against its end bound.
            Auto_2car ef_2car = objDB.Auto_2cars.First(c => c.ID == car.ID);
            ef_2car.If_Top = car.If_Top;
            ef_2car.End_Time = car.End_Time;
            objDB.Auto_2cars.Add(ef_2car);
            objDB.Entry<Auto_2car>(ef_2car).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;        
        }

        //批量设置推广状态
        public bool Set_Post(string[] str_ID, bool post)
        {
            // Uses the same ID handling as Dele. Every listed car gets the same If_Post value, and
            // one SaveChanges writes them all, returning false if every entry was skipped.
            for (int i = 0; i < str_ID.Length; i++)
            {
                Auto_2car entity;
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    entity = objDB.Auto_2cars.First(c => c.ID == id);
                    entity.If_Post = post;
                    objDB.Auto_2cars.Add(entity);
                    objDB.Entry<Auto_2car>(entity).State = System.Data.Entity.EntityState.Modified;
                }

            }
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }
    }
}
