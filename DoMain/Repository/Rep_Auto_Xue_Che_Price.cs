/*
 * Reads and writes Auto_Xue_Che_Price rows through one Entity Framework context held by the
 * repository, and shapes them for admin and public pages. Each write loads its rows with First,
 * changes fields, marks the entries Added, Modified or Deleted, and reports whether SaveChanges
 * wrote any row. The bulk setters take arrays of id strings and save all of them in a single call.
 * The admin listings filter, order and page rows 15 at a time and build a JSON array of string
 * fields by hand, joining each row to its company, teacher and class. The public listings return
 * entity lists paged by 20 or 10, and small helpers count rows or render the classes whose Pid is
 * 30.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using DoMain.DB_Context;
using DoMain.Models;

namespace DoMain.Repository
{
    public class Rep_Auto_Xue_Che_Price : IRepository.IRep_Auto_Xue_Che_Price
    {
        /// <summary>
        /// Created with the repository and used by every method, so an entity loaded by one call
        /// stays tracked by this context for later calls on the same instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        #region 添加价格表
        public Boolean Add(Auto_Xue_Che_Price price)
        {
            objDB.Auto_Xue_Che_Prices.Add(price);
            objDB.Entry<Auto_Xue_Che_Price>(price).State = EntityState.Added;
            // Returns true when SaveChanges reports at least one written row and false when it
            // reports none; a database failure comes back as an exception, not as false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 根据Price_ID获取价格表实体
        public Auto_Xue_Che_Price Get_Entity(int price_ID)
        {
            // First throws InvalidOperationException when no price has this Price_ID, so callers
            // get an exception rather than null.
            var p = objDB.Auto_Xue_Che_Prices.First(C => C.Price_ID == price_ID);
            return p;
        }
        #endregion

        #region 修改课程价格
        public Boolean Update(Auto_Xue_Che_Price p)
        {
            
            // Only Class_ID, End_Time, Memo, Price and Title are copied from p; flags, teacher,
            // company, Count, Views and pin dates on the stored row stay as they were.
            var pr=objDB.Auto_Xue_Che_Prices.First(C => C.Price_ID == p.Price_ID);
            pr.Class_ID = p.Class_ID;
            // Create_Time is reset to now, so an edited price moves to the front of every list
            // ordered newest first, the same effect Update_All_Time has.
            pr.Create_Time = DateTime.Now.ToLocalTime();
            pr.End_Time = p.End_Time;
            pr.Memo = p.Memo;
            pr.Price = p.Price;
            pr.Title = p.Title;
            objDB.Auto_Xue_Che_Prices.Add(pr);
            objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 全部刷新
        public Boolean Update_All_Time(string[] price_ID)
        {
            // Entries that are empty or the literal "on" are skipped; any other entry must be a
            // numeric Price_ID, since Convert.ToInt32 throws on other text and First throws on an
            // unknown id, and either exception comes before this call writes anything.
            for (int i = 0; i < price_ID.Length; i++)
            {
                if (price_ID[i] != "" && price_ID[i] != "on")
                {
                    int id = Convert.ToInt32(price_ID[i]);
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == id);
                    // Only Create_Time changes; giving the listed prices the current time puts
                    // them first under newest-first ordering.
                    pr.Create_Time = DateTime.Now.ToLocalTime();
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Modified;
                }
            }
            // One SaveChanges covers the whole array; an array with no usable ids writes nothing
            // and returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 删除
        public Boolean Dele(string[] str_ID)
        {
            // Same id filter as Update_All_Time; every listed price is deleted in the single
            // SaveChanges after the loop, so a bad id throws before any row is removed.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == id);
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Deleted;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public Boolean Teacher_Dele(int teacher_ID)
        {
            // Deletes every price whose Teacher_ID matches. A teacher with no prices counts as
            // success and returns true without saving; otherwise the result is whether SaveChanges
            // removed any row.
            var price = objDB.Auto_Xue_Che_Prices.Where(c => c.Teacher_ID == teacher_ID);
            if(price.Count()>0)
            {
                foreach(var p in price)
                {
                    // Each matching row is fetched again by Price_ID and marked Deleted; the
                    // deletes are only sent by the SaveChanges after the loop.
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == p.Price_ID);
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Deleted;
                }
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            
            return false;
        }
        #endregion

        #region 获取价格表
        public string Sele_Admin(int pageindex,string type,string area_id, int state, int rank)
        {
            // Pages hold 15 rows: pageindex 1 starts at row 0, pageindex 3 at row 30.
            int start = 0;
            if (pageindex != 1)
            {
                start = (pageindex - 1) * 15;
            }
            var pri_andr = objDB.Auto_Xue_Che_Prices.Select(c => c);
            // type "0" means any class, otherwise it must parse as an int Class_ID; below, area_id
            // "" or "0" means any area.
            if(type!="0")
            {
                int class_ID = Convert.ToInt32(type);
                pri_andr = pri_andr.Where(C => C.Class_ID == class_ID);
            }
            if (area_id != "" && area_id != "0")
            {
                pri_andr = pri_andr.Where(C => C.Area_ID == area_id);
            }
            // state 1 keeps posted prices, 2 unposted ones, 3 pinned ones whose Vip_End_Time is
            // after now, and 4 good ones; 0 or any other value applies no state filter.
            if (state != 0)
            {
                if (state == 1)
                {
                    pri_andr = pri_andr.Where(C => C.If_Post == true);
                }
                else if (state == 2)
                {
                    pri_andr = pri_andr.Where(C => C.If_Post == false);
                }
                else if (state == 3)
                {
                    DateTime t = DateTime.Now.ToLocalTime();
                    pri_andr = pri_andr.Where(C => C.If_Top == true).Where(c=>c.Vip_End_Time>t);
                }
                else if (state == 4)
                {
                    pri_andr = pri_andr.Where(C => C.If_Good == true);
                }
            }
            #region 排序
            // rank 0 puts the newest Create_Time first, 1 the cheapest first, 2 the dearest first,
            // 3 the most viewed first; other values add no ordering.
            if (rank == 0)
            {
                pri_andr = pri_andr.OrderByDescending(C => C.Create_Time);
            }
            else if (rank == 1)
            {
                pri_andr = pri_andr.OrderBy(C => C.Price);
            }
            else if (rank == 2)
            {
                pri_andr = pri_andr.OrderByDescending(C => C.Price);
            }
            else if (rank == 3)
            {
                pri_andr = pri_andr.OrderByDescending(C => C.Views);
            }
            #endregion
            // count is the total after filtering but before paging, and it is repeated in every
            // JSON object as "count".
            int count = pri_andr.Count();
            if (count > 0)
            {
                string a = "[";
                // Paging only happens above 15 rows; with 15 or fewer, every row is written
                // whatever pageindex is, and pagecount is the fixed "1".
                if (count > 15)
                {
                    // Ceiling of count/15 done by rounding and bumping: 31 rows give 2.07, which
                    // rounds to 2 and is raised to 3; 44 rows give 2.93, which rounds to 3 and
                    // stays 3.
                    double page_count = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(page_count);
                    if (page_count > pagecount)
                    {
                        pagecount += 1;
                    }
                    var aa = pri_andr.Skip(start).Take(15);
                    foreach (var c in aa)
                    {
                        // if_good and if_top are written as 1 when the flag is false and 0 when it
                        // is true; an ended pin below also forces if_top to 1.
                        int if_good = 0;
                        int if_top = 0;
                        if (!c.If_Good)
                        {
                            if_good = 1;
                        }
                        if (!c.If_Top)
                        {
                            if_top = 1;
                        }
                        // The remaining-days text counts from the current local time to
                        // Vip_End_Time. Zero or fewer whole days left gives the expired text and
                        // forces if_top to 1.
                        TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                        int day = vip.Days;
                        string dd = "置顶已过期";
                        if (day > 0)
                        {
                            dd = "置顶还剩" + day + "天";
                        }
                        else
                        {
                            if_top = 1;
                        }
                        // Each row costs three more queries, for its company (User_ID matched to
                        // Company_ID), teacher and class; First throws if any of them is missing.
                        Auto_Company_Info com = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                        Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                        // Every value is written as a JSON string; text from the database is
                        // escaped with JavaScriptStringEncode, while ids, numbers and dates are
                        // concatenated as the current culture formats them.
                        a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"day\":\"" + dd + "\",\"if_good\":\"" + if_good + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(com.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    // Builds the same object as the paged branch, except pagecount is written as
                    // "1".
                    foreach (var c in pri_andr)
                    {
                        int if_good = 0;
                        int if_top = 0;
                        if (!c.If_Good)
                        {
                            if_good = 1;
                        }
                        if (!c.If_Top)
                        {
                            if_top = 1;
                        }
                        TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                        int day = vip.Days;
                        string dd = "置顶已过期";
                        if (day > 0)
                        {
                            dd = "置顶还剩" + day + "天";
                        }
                        else
                        {
                            if_top = 1;
                        }
                        Auto_Company_Info com = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                        Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                        a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"day\":\"" + dd + "\",\"if_good\":\"" + if_good + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(com.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Every object above ends with a comma, so the last character is dropped before
                // closing the array, if any object was written: a page past the last one wrote
                // none, and the opening bracket must stay.
                if (a.EndsWith(",")) { a = a.Substring(0, a.Length - 1); }
                a += "]";
                return a;
            }
            // When nothing matched, the caller still gets a one-object array holding only
            // pagecount "0".
            return "[{\"pagecount\":\"0\"}]";
        }
        #endregion

        #region 获取所有价格表
        public List<Auto_Xue_Che_Price> Sele_Price(int teacher_ID)
        {
            // All prices of one teacher in database order, with no paging; an empty list when
            // there are none.
            var price = objDB.Auto_Xue_Che_Prices.Where(c => c.Teacher_ID == teacher_ID);
            return price.ToList<Auto_Xue_Che_Price>();
        }
        #endregion

        #region 按机构名称获取价格表
        public string Sele_Search(int pageindex, string search_name)
        {
            int start = 0;
            if (pageindex != 1)
            {
                start = (pageindex - 1) * 15;
            }
            string a = "";
            // Only the first company whose Company_Short_Name contains search_name is used, and
            // with no ordering the database decides which one that is; an empty search_name
            // matches every company.
            var company = objDB.Auto_Company_Infos.Where(c => c.Company_Short_Name.Contains(search_name));
            if (company.Count() > 0)
            {
                Auto_Company_Info com = company.First();
                // Only that company's prices, newest first; paging, the JSON shape and the
                // page-count rule are the same as in Sele_Admin.
                var pri_andr = objDB.Auto_Xue_Che_Prices.Where(c => c.Company_ID == com.User_ID).OrderByDescending(c => c.Create_Time);
                int count = pri_andr.Count();
                if (count > 0)
                {
                    a = "[";
                    if (count > 15)
                    {
                        double page_count = Convert.ToDouble(count) / 15;
                        int pagecount = Convert.ToInt32(page_count);
                        if (page_count > pagecount)
                        {
                            pagecount += 1;
                        }
                        var aa = pri_andr.Skip(start).Take(15);
                        foreach (var c in aa)
                        {
                            int if_good = 0;
                            int if_top = 0;
                            if (!c.If_Good)
                            {
                                if_good = 1;
                            }
                            if (!c.If_Top)
                            {
                                if_top = 1;
                            }
                            TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                            int day = vip.Days;
                            string dd = "置顶已过期";
                            if (day > 0)
                            {
                                dd = "置顶还剩" + day + "天";
                            }
                            else
                            {
                                if_top = 1;
                            }
                            Auto_Company_Info cc = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                            Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                            Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                            a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"day\":\"" + dd + "\",\"if_good\":\"" + if_good + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(cc.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                    else
                    {
                        foreach (var c in pri_andr)
                        {
                            int if_good = 0;
                            int if_top = 0;
                            if (!c.If_Good)
                            {
                                if_good = 1;
                            }
                            if (!c.If_Top)
                            {
                                if_top = 1;
                            }
                            TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                            int day = vip.Days;
                            string dd = "置顶已过期";
                            if (day > 0)
                            {
                                dd = "置顶还剩" + day + "天";
                            }
                            else
                            {
                                if_top = 1;
                            }
                            Auto_Company_Info cc = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                            Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                            Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                            a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"day\":\"" + dd + "\",\"if_good\":\"" + if_good + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(cc.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    if (a.EndsWith(",")) { a = a.Substring(0, a.Length - 1); }
                    a += "]";
                    return a;

                }
            }
            // Reached when no company name matches or when the matched company has no prices.
            return "[{\"pagecount\":\"0\"}]";
        }
        #endregion

        #region 获取精品课程数量
        public int Get_Good()
        {
            // Counts prices with If_Good set, whatever their posted or pinned state.
            var pri_andr = objDB.Auto_Xue_Che_Prices.Where(c => c.If_Good == true);
            int count = pri_andr.Count();
            return count;
        }
        #endregion

        #region 设置或取消精品
        public Boolean Good(Boolean p, string[] str_ID)
        {
            Boolean b = false;
            // Sets If_Good to p on each listed price, with the same id filter as Dele; b becomes
            // true only when SaveChanges writes at least one row.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == id);
                    pr.If_Good = p;
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                b = true;
            }
            return b;
        }
        #endregion

        #region 获取全部课程数量
        public int Get_Count()
        {
            // Total number of price rows, unfiltered.
            var pri_andr = objDB.Auto_Xue_Che_Prices.Select(c => c);
            return pri_andr.Count();
        }
        #endregion

        #region 获取未审核数量
        public int Get_No_Post()
        {
            // Counts prices with If_Post false.
            var pri_andr = objDB.Auto_Xue_Che_Prices.Where(c => c.If_Post == false);
            return pri_andr.Count();
        }
        #endregion

        #region 获取置顶数量
        public int Get_Top()
        {
            // Counts every price with If_Top set, including those whose Vip_End_Time has passed,
            // unlike state 3 in Sele_Admin.
            var pri_andr = objDB.Auto_Xue_Che_Prices.Where(c => c.If_Top == true);
            return pri_andr.Count();
        }
        #endregion

        #region 设置或取消审核
        public Boolean Post(Boolean p, string[] str_ID)
        {
            // Same pattern as Good, applied to If_Post; all listed prices are saved together.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == id);
                    pr.If_Post = p;
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 设置或取消置顶
        public Boolean Top(Boolean p, string[] str_ID)
        {
            // Same pattern as Good, for If_Top only; Vip_End_Time is left as it is, so a price
            // switched on here can still show as expired in the listings.
            for (int i = 0; i < str_ID.Length; i++)
            {
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    var pr = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == id);
                    pr.If_Top = p;
                    objDB.Auto_Xue_Che_Prices.Add(pr);
                    objDB.Entry<Auto_Xue_Che_Price>(pr).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 获取教练课程价目表
        public string Sele_Lession_Admin(int pageindex, int Teacher_ID)
        {

            int start = 0;
            if (pageindex != 1)
            {
                start = (pageindex - 1) * 15;
            }
            string a = "";
            // A teacher's prices, newest first, with the same 15-row paging and page-count rule as
            // Sele_Admin.
            var pris = objDB.Auto_Xue_Che_Prices.Where(c => c.Teacher_ID == Teacher_ID).OrderByDescending(c => c.Create_Time);
            int count = pris.Count();
            if (count > 0)
            {
                a = "[";
                if (count > 15)
                {
                    double page_count = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(page_count);
                    if (page_count > pagecount)
                    {
                        pagecount += 1;
                    }
                    var aa = pris.Skip(start).Take(15);
                    foreach (var c in aa)
                    {
                        int if_good = 0;
                        int if_top = 0;
                        if (!c.If_Good)
                        {
                            if_good = 1;
                        }
                        if (!c.If_Top)
                        {
                            if_top = 1;
                        }
                        TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                        int day = vip.Days;
                        // Unlike the other listings, an ended pin leaves day as an empty string
                        // instead of the expired text.
                        string dd = "";
                        if (day > 0)
                        {
                            dd = "置顶还剩" + day + "天";
                        }
                        else
                        {
                            if_top = 1;
                        }
                        Auto_Company_Info com = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                        Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                        // if_post is not inverted: 1 means posted and 0 not posted, unlike if_good
                        // and if_top in the same object.
                        int ss = 0;
                        if(c.If_Post)
                        {
                            ss = 1;
                        }
                        a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"if_post\":\"" + ss+ "\",\"if_good\":\"" + if_good + "\",\"day\":\"" + dd + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(com.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    foreach (var c in pris)
                    {
                        int if_good = 0;
                        int if_top = 0;
                        if (!c.If_Good)
                        {
                            if_good = 1;
                        }
                        if (!c.If_Top)
                        {
                            if_top = 1;
                        }
                        // As in the branch above, the days are counted from now to Vip_End_Time.
                        TimeSpan vip = c.Vip_End_Time - DateTime.Now.ToLocalTime();
                        int day = vip.Days;
                        string dd = "";
                        if (day > 0)
                        {
                            dd = "置顶还剩" + day + "天";
                        }
                        else
                        {
                            if_top = 1;
                        }
                        Auto_Company_Info com = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Teacher tea = objDB.Auto_Teachers.First(ID => ID.Teacher_ID == c.Teacher_ID);
                        Auto_Class cla = objDB.Auto_Classs.First(C => C.Class_ID == c.Class_ID);
                        int ss = 0;
                        if (c.If_Post)
                        {
                            ss = 1;
                        }
                        a += "{\"Price_ID\":\"" + c.Price_ID + "\",\"if_post\":\"" + ss + "\",\"if_good\":\"" + if_good + "\",\"day\":\"" + dd + "\",\"type\":\"" + HttpUtility.JavaScriptStringEncode(cla.Item_Name) + "\",\"if_top\":\"" + if_top + "\",\"Title\":\"" + HttpUtility.JavaScriptStringEncode(c.Title) + "\",\"Price\":\"" + c.Price + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(tea.Name) + "\",\"End_Time\":\"" + c.End_Time.ToShortDateString() + "\",\"No\":\"" + c.Count + "\",\"Views\":\"" + c.Views + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(com.Company_Short_Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                    }
                }

                if (a.EndsWith(",")) { a = a.Substring(0, a.Length - 1); }
                a += "]";
                return a;
            }
            // When the teacher has no prices, the result is the same one-object array with
            // pagecount "0".
            return "[{\"pagecount\":\"0\"}]";
        }
        #endregion

        #region 根据传来的id加载课程分类及选中项
        public List<SelectListItem> Sele_Lession_Selected(int class_ID)
        {
            List<SelectListItem> items = new List<SelectListItem>();
            // Only classes whose Pid equals 30 are offered; the one whose Class_ID equals class_ID
            // is marked Selected, and if none matches, no item is selected.
            var a = objDB.Auto_Classs.Where(C => C.Pid == 30);
            foreach (var c in a)
            {
                SelectListItem item = new SelectListItem();
                if (c.Class_ID == class_ID)
                {
                    item.Selected = true;
                    item.Text = c.Item_Name;
                    item.Value = c.Class_ID.ToString();
                }
                else
                {
                    item.Value = c.Class_ID.ToString();
                    item.Text = c.Item_Name;
                }
                items.Add(item);
            }
            return items;
        }
        #endregion
        
        #region 获取课程分类
        public string Sele_Lession_string()
        {

            StringWriter sw = new StringWriter();
            HtmlTextWriter output = new HtmlTextWriter(sw);
            var a = objDB.Auto_Classs.Where(C => C.Pid == 30);
            // n is the 1-based position of the class in query order and is passed together with
            // its Class_ID, so Class_ID 31 as the second class gives set_type('31,2').
            int n = 1;
            foreach (var c in a)
            {
                string ss = c.Class_ID.ToString() + "," + n.ToString();
                // Must come before RenderBeginTag, because HtmlTextWriter attaches attributes
                // added with AddAttribute to the next tag it opens.
                output.AddAttribute(HtmlTextWriterAttribute.Onclick, "set_type('" + ss + "')");
                output.RenderBeginTag(HtmlTextWriterTag.A);
                // WriteEncodedText HTML-encodes the class name before it goes between the anchor
                // tags.
                output.WriteEncodedText(c.Item_Name);
                output.RenderEndTag();

                n++;
            }
            // output writes into sw, so the InnerWriter text is the whole run of anchors.
            return output.InnerWriter.ToString();
        }
        #endregion

        #region 课程预约减一
        public Boolean Update_Count(int price_ID)
        {

            var pri = objDB.Auto_Xue_Che_Prices.First(C => C.Price_ID == price_ID);
            // Subtracts one from Count for the price with this id and saves at once; First throws
            // if the id is unknown.
            pri.Count -= 1;
            objDB.Auto_Xue_Che_Prices.Add(pri);
            objDB.Entry<Auto_Xue_Che_Price>(pri).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 获取教练所有的价格表浏览次数
        public int Sele_Price_All_Views(int teacher_ID)
        {
            var coa_price = objDB.Auto_Xue_Che_Prices.Where(C => C.Teacher_ID == teacher_ID);
            int views = 0;
            // The matching rows are loaded and their Views added in memory; a teacher with no
            // prices gets 0.
            foreach (var vs in coa_price)
            {
                views += vs.Views;
            }
            return views;
        }
        #endregion

        #region 修改是否发布
        public Boolean Update_If_Post(Boolean b, int teacher_ID, int company_ID)
        {

            // Every price of the teacher gets If_Post = b and Company_ID = company_ID in one save;
            // a teacher with no prices saves nothing and returns false.
            var tea_if_post = objDB.Auto_Xue_Che_Prices.Where(C => C.Teacher_ID == teacher_ID);

            foreach (var tip in tea_if_post)
            {

                tip.If_Post = b;
                tip.Company_ID = company_ID;
                objDB.Auto_Xue_Che_Prices.Add(tip);
                objDB.Entry<Auto_Xue_Che_Price>(tip).State = EntityState.Modified;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 课程置顶状态修改
        /// <summary>
        /// Copies only If_Top and Vip_End_Time from p; Vip_Begin_Time is left unchanged. The
        /// listings count the remaining pinned days up to Vip_End_Time.
        /// </summary>
        public Boolean Set_Top_State(Auto_Xue_Che_Price p)
        {

            // First throws when p.Price_ID is unknown; p itself is never attached, only its two
            // values are read.
            var pp = objDB.Auto_Xue_Che_Prices.First(C => C.Price_ID == p.Price_ID);
            pp.If_Top = p.If_Top;
            pp.Vip_End_Time = p.Vip_End_Time;
            objDB.Auto_Xue_Che_Prices.Add(pp);
            objDB.Entry<Auto_Xue_Che_Price>(pp).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;

        }
        #endregion

        #region 学车首页价格列表
        /// <summary>
        /// 20 prices a page, newest first, after the prices whose pin has not ended, which head
        /// every page.
        /// </summary>
        public List<Auto_Xue_Che_Price> sele_list(int pageindex)
        {
            // current is taken once, so both queries split on the same instant: a price counts as
            // pinned when If_Top is set and Vip_End_Time is at or after it, whereas Sele_Admin
            // state 3 needs it to be strictly after.
            DateTime current = DateTime.Now.ToLocalTime();
            // pageindex 3 skips 40 rows, while 1, 0 and negative values start at row 0.
            int localindex = pageindex > 1 ? (pageindex - 1) * 20 : 0;
            // The pinned prices are neither skipped nor limited, so a page can hold more than 20
            // entries.
            List<Auto_Xue_Che_Price> list = objDB.Auto_Xue_Che_Prices.Where(c => c.If_Top && c.Vip_End_Time >= current)
                .OrderByDescending(c => c.Create_Time).ToList();
            // This condition is the exact negation of the pinned one, so each price lands in only
            // one of the two parts.
            list.AddRange(objDB.Auto_Xue_Che_Prices.Where(c => !(c.If_Top && c.Vip_End_Time >= current))
                .OrderByDescending(c => c.Create_Time).Skip(localindex).Take(20).ToList());
            return list;
        }
        #endregion

        #region 驾校价格表
        /// <summary>
        /// A school's prices, 10 a page, oldest first.
        /// </summary>
        public List<Auto_Xue_Che_Price> sele_list_page(int pageindex, int company_ID)
        {
            // pageindex 2 skips 10 rows; 1 or less starts at row 0.
            int localindex = pageindex > 1 ? (pageindex - 1) * 10 : 0;
            return objDB.Auto_Xue_Che_Prices.Where(c => c.Company_ID == company_ID).OrderBy(c => c.Create_Time).Skip(localindex).Take(10).ToList();
        }

        public int get_all_price(int company_ID)
        {
            // Same Company_ID filter as sele_list_page without paging, so a count of 25 means 3
            // pages of 10.
            return objDB.Auto_Xue_Che_Prices.Where(c => c.Company_ID == company_ID).Count();
        }

        /// <summary>
        /// A school's prices, all of them, oldest first (the wap school page).
        /// </summary>
        public List<Auto_Xue_Che_Price> sele_all_list(int company_ID)
        {
            // Unlike sele_list_page, there is no Skip or Take here, so every price of the school
            // comes back at once.
            return objDB.Auto_Xue_Che_Prices.Where(c => c.Company_ID == company_ID).OrderBy(c => c.Create_Time).ToList();
        }
        #endregion
    }
}
