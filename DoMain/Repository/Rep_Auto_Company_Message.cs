/*
 * Stores and reads customer-service messages through one Entity Framework context, and builds
 * hand-made JSON strings for paged admin, search, 4s and dealer listings. The listing methods
 * share one pattern: filter Auto_Company_Messages, order newest first, count the matches, then
 * emit up to 15 objects for the requested page with company, brand and person names looked up row
 * by row. Every listing object repeats the total count and page count, and an empty result is a
 * one-element array holding only pagecount "0". The other methods do inserts, deletes and reply
 * updates, and return counts and entity lists. All of them go through the objDB field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DoMain.Models;
using System.Web;
namespace DoMain.Repository
{
    /// <summary>
    /// 客服消息仓储类
    /// </summary>
    public class Rep_Auto_Company_Message : DoMain.IRepository.IRep_Auto_Company_Message
    {
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool Add(Auto_Company_Message message)
        {
            // Attaches the new message to the context; nothing reaches the database until
            // SaveChanges below.
            objDB.Auto_Company_Messages.Add(message);
            // The entry is already in the Added state after the call above, so this line confirms
            // that an insert, not an update, is generated.
            objDB.Entry<Auto_Company_Message>(message).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, so true means at least one row was
            // inserted; database errors come out as exceptions rather than false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="str_ID"></param>
        /// <returns></returns>
        public bool Dele(string[] str_ID)
        {
            // Each entry is meant to be a Message_ID in text form, as sent from a list of selected
            // rows.
            for (int i = 0; i < str_ID.Length; i++)
            {
                // Entries equal to "" or "on" are skipped without a lookup, so a list of only such
                // values deletes nothing and the method returns false.
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    // Convert.ToInt32 throws FormatException on any other non-numeric text, which
                    // ends the loop before SaveChanges runs.
                    int id = Convert.ToInt32(str_ID[i]);
                    // First throws if no message has this ID; entries marked in earlier passes
                    // then stay marked Deleted on the shared context.
                    Auto_Company_Message model = objDB.Auto_Company_Messages.First(ID => ID.Message_ID == id);

                    objDB.Auto_Company_Messages.Add(model);
                    // The Add call leaves the loaded entity in the Added state, and setting
                    // Deleted afterwards is what makes SaveChanges issue a DELETE for it.
                    objDB.Entry<Auto_Company_Message>(model).State = System.Data.Entity.EntityState.Deleted;

                }
            }
            // One SaveChanges after the loop sends all the deletes together, so the result is true
            // if at least one row was removed.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 过滤HTML标签
        /// </summary>
        /// <param name="strHtml"></param>
        /// <returns></returns>
        public string StripHT(string strHtml)
        {
          // The lazy pattern removes each "<...>" run up to its first closing bracket, so
          // "<b>hi</b>" becomes "hi". Without RegexOptions.Singleline the dot does not match a
          // newline, so a tag that spans lines is not matched as a whole.
          System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("<.+?>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          string ctx = r.Replace(strHtml, "");
          // Loose brackets left by the regex are dropped one by one. For example "a<b" has no
          // closing bracket, so the regex leaves it and these two replaces turn it into "ab".
          ctx = ctx.Replace("<", "");
          ctx = ctx.Replace(">", "");
          // Only the &nbsp; entity is removed; other entities stay as they are.
          ctx = ctx.Replace("&nbsp;", "");
          return ctx;
        }
        /// <summary>
        /// 后台查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public string Sele_Admin(int pageindex, int state)
        {
            // Offset of the first row of the page at 15 rows per page: page 1 skips 0 rows and
            // page 3 skips 30.
            int pageCount = 0;
            if (pageindex != 1)
            {
                pageCount = (pageindex - 1) * 15;
            }
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Select(c => c);
            // State 0 keeps every message, 1 keeps replied ones (If_Ok true) and 2 keeps unreplied
            // ones. Any other value falls through both branches and acts like 0.
            if (state != 0)
            {
                if (state == 1)
                {
                    ch = ch.Where(ID => ID.If_Ok == true);
                }
                else if (state == 2)
                {
                    ch = ch.Where(ID => ID.If_Ok == false);
                }
            }
            // Newest first. The same order decides which 15 rows land on each page in the
            // Skip/Take below.
            ch = ch.OrderByDescending(C => C.Create_Time);
            string strTest = "";
            // Total number of matching rows. It is counted before paging and written into every
            // object as "count".
            int i = ch.Count();
            if (i > 0)
            {
                strTest = "[";
                // Paging only happens above 15 rows. At 15 or fewer, every row is returned
                // whatever pageindex asks for.
                if (i > 15)
                {
                    //当数据数量大于15把数据分页
                    double page = Convert.ToDouble(i) / 15;
                    // Convert.ToInt32 rounds to the nearest whole number, and the check below adds
                    // one when it rounded down, which gives the ceiling. For i = 31, 31 / 15 =
                    // 2.07 rounds to 2, which is less than 2.07, so pagecount becomes 3. For i =
                    // 40, 2.67 rounds to 3 and stays 3.
                    int pagecount = Convert.ToInt32(page);
                    if (page > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    // Skip and Take are translated into the SQL query, so only this page's rows
                    // are read. A pageindex beyond the last page yields no rows and leaves just
                    // "[]".
                    foreach (Auto_Company_Message abcd in ch.Skip(pageCount).Take(15))
                    {
                        // In this listing State is emitted as "1" for replied and "0" for
                        // unreplied.
                        int ifok = 0;
                        if (abcd.If_Ok)
                        {
                            ifok = 1;
                        }
                        Auto_Company_Info user_Info = null;
                        // A Company_ID of 0 skips the lookup. A missing company also gives null
                        // through FirstOrDefault, and in both cases Company_Name is written as the
                        // placeholder.
                        if (abcd.Company_ID != 0)
                        {
                            user_Info = objDB.Auto_Company_Infos.Where(C => C.User_ID == abcd.Company_ID).FirstOrDefault();
                        }

                        Auto_Car_Brand brand = null;
                        // A Brand_ID of 0 leaves the brand name empty. Any other value must exist
                        // in Auto_Car_Brands, because First throws when it doesn't.
                        if (abcd.Brand_ID != 0)
                        {
                            brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == abcd.Brand_ID);
                        }
                        string person_name = "";
                        // For a logged-in sender (User_ID not 0) the stored User_Name wins, and
                        // the person table is read only when that name is empty. For an anonymous
                        // sender User_Name is used as stored.
                        if (abcd.User_ID != 0)
                        {
                            // User_Name must not be null here, because ToString is called on it
                            // before the length check.
                            if (abcd.User_Name.ToString().Length > 0)
                            {
                                person_name = abcd.User_Name;
                            }
                            else
                            {
                                // First throws if the person row for this User_ID is missing,
                                // which aborts the whole listing.
                                Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                                person_name = person.Name;
                            }
                        }
                        else
                        {
                            person_name = abcd.User_Name;
                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        // Text fields go through JsonText. Message_ID, State, Create_Time, count
                        // and pagecount are concatenated raw, and Create_Time uses
                        // DateTime.ToString with the current culture's format.
                        if (user_Info == null)
                        {
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + "无" + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                        else
                        {
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                }
                else
                {
                    // No Skip/Take: all of the at most 15 rows are written, and pagecount is
                    // hard-coded to "1".
                    foreach (Auto_Company_Message abcd in ch)
                    {
                        int ifok = 0;
                        if (abcd.If_Ok)
                        {
                            ifok = 1;
                        }
                        Auto_Company_Info user_Info = null;
                        if (abcd.Company_ID != 0)
                        {
                            // As in the paged branch, a missing company gives null here, and the
                            // "无" placeholder is written for Company_Name.
                            user_Info = objDB.Auto_Company_Infos.Where(C => C.User_ID == abcd.Company_ID).FirstOrDefault();
                        }
                        Auto_Car_Brand brand = null;
                        if (abcd.Brand_ID != 0)
                        {
                            brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == abcd.Brand_ID);
                        }
                        string person_Name = "";
                        if (abcd.User_ID != 0)
                        {
                            if (abcd.User_Name.ToString().Length > 0)
                            {
                                person_Name = abcd.User_Name;
                            }
                            else
                            {
                                Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                                person_Name = person.Name;
                            }
                        }
                        else
                        {
                            person_Name = abcd.User_Name;
                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        if (user_Info != null)
                        {
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_Name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"1\"},";
                        }
                        else
                        {
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_Name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + "无" + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"1\"},";
                        }
                    }
                }
                // Every object is written with a trailing comma, so the last one is cut off before
                // the array is closed.
                if (strTest.EndsWith(",")) { strTest = strTest.Substring(0, strTest.Length - 1); }
                strTest += "]";
            }
            else
            {
                // Zero matches give a single object carrying only pagecount "0", which the caller
                // can check instead of an empty array.
                strTest = "[{\"pagecount\":\"0\"}]";
            }
            return strTest;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="searche_name"></param>
        /// <returns></returns>
        public string Search(int pageindex, string searche_name)
        {
            int pageCount = 0;
            if (pageindex != 1)
            {
                // Same 15-row page offset as Sele_Admin.
                pageCount = (pageindex - 1) * 15;
            }
            string strTest = "";
            // Company short names are matched by substring, so an empty searche_name matches every
            // company.
            IQueryable<Auto_Company_Info> che = objDB.Auto_Company_Infos.Where(c => c.Company_Short_Name.Contains(searche_name));
            if (che.Count()>0)
            {
                // Only the first matching company is used, and the query has no ordering, so with
                // several matches which one is picked is not fixed. Messages of the other matches
                // are never listed.
                Auto_Company_Info inf = che.First();
                // Lists only that company's messages, with no state filter, newest first.
                IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(c => c.Company_ID == inf.User_ID);
                ch = ch.OrderByDescending(C => C.Create_Time);
                int i = ch.Count();
                if (i > 0)
                {
                    strTest = "[";
                    if (i > 15)
                    {
                        //当数据数量大于15把数据分页
                        double page = Convert.ToDouble(i) / 15;
                        // Same ceiling calculation as in Sele_Admin. For example i = 16 gives
                        // 1.07, rounded to 1 and raised to 2.
                        int pagecount = Convert.ToInt32(page);
                        if (page > pagecount)
                        {
                            pagecount = pagecount + 1;
                        }
                        foreach (Auto_Company_Message abcd in ch.Skip(pageCount).Take(15))
                        {
                            int ifok = 0;
                            if (abcd.If_Ok)
                            {
                                ifok = 1;
                            }
                            // Every message here has Company_ID equal to the matched company's
                            // User_ID, so this lookup finds at least that company.
                            Auto_Company_Info user_Info = objDB.Auto_Company_Infos.First(C => C.User_ID == abcd.Company_ID);
                            // FirstOrDefault lets a missing brand pass as an empty name rather
                            // than throwing, unlike Sele_Admin.
                            Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                            string person_name = "";
                            // Unlike Sele_Admin there is no User_ID check: an empty User_Name
                            // always leads to a person lookup, which throws if no person row
                            // matches.
                            if (abcd.User_Name.ToString().Length > 0)
                            {
                                person_name = abcd.User_Name;
                            }
                            else
                            {
                                Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                                person_name = person.Name;
                            }
                            string brand_name = "";
                            if (brand != null)
                            {
                                brand_name = brand.Brand_Name;
                            }
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                    else
                    {
                        // Up to 15 rows, all written, with pagecount fixed at "1" whatever
                        // pageindex is.
                        foreach (Auto_Company_Message abcd in ch)
                        {
                            int ifok = 0;
                            if (abcd.If_Ok)
                            {
                                ifok = 1;
                            }
                            Auto_Company_Info user_Info = objDB.Auto_Company_Infos.First(C => C.User_ID == abcd.Company_ID);
                            Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                            string person_Name = "";
                            if (abcd.User_Name.ToString().Length > 0)
                            {
                                person_Name = abcd.User_Name;
                            }
                            else
                            {
                                Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                                person_Name = person.Name;
                            }
                            string brand_name = "";
                            if (brand != null)
                            {
                                brand_name = brand.Brand_Name;
                            }
                            strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_Name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    if (strTest.EndsWith(",")) { strTest = strTest.Substring(0, strTest.Length - 1); }
                    strTest += "]";
                }
                else
                {
                    // The company exists but has no messages.
                    strTest = "[{\"pagecount\":\"0\"}]";
                }
            }
            else
            {
                // No company short name contains the search text, so the same empty marker is
                // returned.
                strTest = "[{\"pagecount\":\"0\"}]";
            }
            
            return strTest;
        }
        /// <summary>
        /// 4s查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="state"></param>
        /// <param name="user_ID"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public string Sele_Admin_biz(int pageindex, int state, int user_ID, DateTime begintime, DateTime endtime)
        {
            int pageCount = 0;
            if (pageindex != 1)
            {
                pageCount = (pageindex - 1) * 15;
            }
            // Only messages addressed to the company whose ID is user_ID are listed.
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(c => c.Company_ID == user_ID);
            // The state filter works as in Sele_Admin: 0 keeps all, 1 replied, 2 unreplied.
            if (state != 0)
            {
                if (state == 1)
                {
                    ch = ch.Where(ID => ID.If_Ok == true);
                }
                else if (state == 2)
                {
                    ch = ch.Where(ID => ID.If_Ok == false);
                }
            }
            ch = ch.OrderByDescending(C => C.Create_Time);
            // The date range is applied only when begintime is set. Both ends are inclusive, and
            // endtime is used as given. Adding Where after OrderByDescending still filters the
            // ordered query, so the newest-first order holds.
            if (begintime != DateTime.MinValue)
            {
                ch = ch.Where(C => C.Create_Time >= begintime).Where(C => C.Create_Time <= endtime);
            }
            string strTest = "";
            int i = ch.Count();
            if (i > 0)
            {
                strTest = "[";
                if (i > 15)
                {
                    //当数据数量大于15把数据分页
                    double page = Convert.ToDouble(i) / 15;
                    int pagecount = Convert.ToInt32(page);
                    if (page > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    foreach (Auto_Company_Message abcd in ch.Skip(pageCount).Take(15))
                    {
                        // Here State carries one of two text labels instead of 0/1, chosen by
                        // If_Ok.
                        string ifok = "未处理";
                        if (abcd.If_Ok)
                        {
                            ifok = "已回复";
                        }
                        // First throws if user_ID has no row in Auto_Company_Infos, because each
                        // listed message has Company_ID equal to user_ID.
                        Auto_Company_Info user_Info = objDB.Auto_Company_Infos.First(C => C.User_ID == abcd.Company_ID);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                        string person_name = "";
                        if (abcd.User_Name.ToString().Length > 0)
                        {
                            person_name = abcd.User_Name;
                        }
                        else
                        {
                            // First throws when User_Name is empty and no person row exists.
                            Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                            person_name = person.Name;
                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        // Beyond the Sele_Admin fields this object also carries Reply_Time,
                        // concatenated without encoding.
                        strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Reply_Time\":\"" + abcd.Reply_Time + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    // At 15 or fewer rows all are written and pagecount is fixed at "1".
                    foreach (Auto_Company_Message abcd in ch)
                    {
                        string ifok = "未处理";
                        if (abcd.If_Ok)
                        {
                            ifok = "已回复";
                        }
                        Auto_Company_Info user_Info = objDB.Auto_Company_Infos.First(C => C.User_ID == abcd.Company_ID);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                        string person_name = "";
                        if (abcd.User_Name.ToString().Length > 0)
                        {
                            person_name = abcd.User_Name;
                        }
                        else
                        {
                            Auto_Person person = objDB.Auto_Persons.First(ID => ID.User_ID == abcd.User_ID);
                            person_name = person.Name;
                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Reply_Time\":\"" + abcd.Reply_Time + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (strTest.EndsWith(",")) { strTest = strTest.Substring(0, strTest.Length - 1); }
                strTest += "]";
            }
            else
            {
                strTest = "[{\"pagecount\":\"0\"}]";
            }
            return strTest;
        }
        /// <summary>
        /// 经销商查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="state"></param>
        /// <param name="user_ID"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_Admin_Dealer(int pageindex, int state, int user_ID, DateTime begintime, DateTime endtime, string brand_ID)
        {
            int pageCount = 0;
            if (pageindex != 1)
            {
                pageCount = (pageindex - 1) * 15;
            }
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(c => c.Company_ID == user_ID);
            // An empty brand_ID means no brand filter. Any other text must be numeric, since
            // Convert.ToInt32 throws otherwise.
            if (brand_ID!="")
            {
            int brand=Convert.ToInt32(brand_ID);
            ch = ch.Where(c => c.Brand_ID == brand);
            }
            if (state != 0)
            {
                if (state == 1)
                {
                    ch = ch.Where(ID => ID.If_Ok == true);
                }
                else if (state == 2)
                {
                    ch = ch.Where(ID => ID.If_Ok == false);
                }
            }
            // The rest follows Sele_Admin_biz: newest first, an optional inclusive date range,
            // then 15-row pages.
            ch = ch.OrderByDescending(C => C.Create_Time);
            if (begintime != DateTime.MinValue)
            {
                ch = ch.Where(C => C.Create_Time >= begintime).Where(C => C.Create_Time <= endtime);
            }
            string strTest = "";
            int i = ch.Count();
            if (i > 0)
            {
                strTest = "[";
                if (i > 15)
                {
                    //当数据数量大于15把数据分页
                    double page = Convert.ToDouble(i) / 15;
                    int pagecount = Convert.ToInt32(page);
                    if (page > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    foreach (Auto_Company_Message abcd in ch.Skip(pageCount).Take(15))
                    {
                        string ifok = "未处理";
                        if (abcd.If_Ok)
                        {
                            ifok = "已回复";
                        }
                        // Throws if the dealer has no company info row, which ends the listing.
                        Auto_Company_Info user_Info = objDB.Auto_Company_Infos.Where(C => C.User_ID == abcd.Company_ID).First();
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                        string person_name = "";
                        if (abcd.User_Name.ToString().Length > 0)
                        {
                            person_name = abcd.User_Name;
                        }
                        else
                        {
                            // Unlike the other listings, a missing person row leaves User_Name
                            // empty instead of throwing.
                            Auto_Person person = objDB.Auto_Persons.Where(ID => ID.User_ID == abcd.User_ID).FirstOrDefault();
                            if (person != null)
                            {
                                person_name = person.Name;
                            }

                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Reply_Time\":\"" + abcd.Reply_Time + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    foreach (Auto_Company_Message abcd in ch)
                    {
                        string ifok = "未处理";
                        if (abcd.If_Ok)
                        {
                            ifok = "已回复";
                        }
                        // Same company lookup as the paged branch, written with the First overload
                        // that takes a predicate.
                        Auto_Company_Info user_Info = objDB.Auto_Company_Infos.First(C => C.User_ID == abcd.Company_ID);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.Where(ID => ID.Brand_ID == abcd.Brand_ID).FirstOrDefault();
                        string person_name = "";
                        if (abcd.User_Name.ToString().Length > 0)
                        {
                            person_name = abcd.User_Name;
                        }
                        else
                        {
                            Auto_Person person = objDB.Auto_Persons.Where(ID => ID.User_ID == abcd.User_ID).FirstOrDefault();
                            if (person != null)
                            {
                                person_name = person.Name;
                            }
                        }
                        string brand_name = "";
                        if (brand != null)
                        {
                            brand_name = brand.Brand_Name;
                        }
                        strTest += "{\"Message_ID\":\"" + abcd.Message_ID + "\",\"Tel\":\"" + JsonText(abcd.Tel) + "\",\"User_Name\":\"" + JsonText(person_name) + "\",\"State\":\"" + ifok + "\",\"Title\":\"" + JsonText(abcd.Title) + "\",\"Reply\":\"" + JsonText(abcd.Reply) + "\",\"Company_Name\":\"" + JsonText(user_Info.Company_Short_Name) + "\",\"Name\":\"" + JsonText(brand_name) + "\",\"Reply_Time\":\"" + abcd.Reply_Time + "\",\"Create_Time\":\"" + abcd.Create_Time + "\",\"count\":\"" + i + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Drops the trailing comma of the last object before the array is closed.
                if (strTest.EndsWith(",")) { strTest = strTest.Substring(0, strTest.Length - 1); }
                strTest += "]";
            }
            else
            {
                strTest = "[{\"pagecount\":\"0\"}]";
            }
            return strTest;
        }
        /// <summary>
        /// 得到未处理消息数量
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Get_Count(int user_ID)
        {
            // Counts this company's messages that have not been replied to (If_Ok false).
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(C => C.Company_ID == user_ID).Where(c=>c.If_Ok==false);
            return ch.Count();
        }
        /// <summary>
        /// 得到对象数量
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Get_Count_All(int user_ID)
        {
           // Counts every message addressed to this company, replied or not.
           IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(C => C.Company_ID == user_ID);
           return ch.Count();
        }
        public int Get_Company_Message_Count(DateTime begin_time, DateTime end_time)
        {
            // Counts all messages of all companies created within the range. Both bounds are
            // inclusive, so a message stamped exactly at end_time is counted.
            int i = objDB.Auto_Company_Messages.Where(ID => ID.Create_Time >= begin_time && ID.Create_Time <= end_time).Count();
            return i;
        }
        /// <summary>
        /// 得到对象
        /// </summary>
        /// <param name="message_ID"></param>
        /// <returns></returns>
        public Auto_Company_Message Get_Entity(int message_ID)
        {
            // First throws InvalidOperationException when no message has this ID. Callers get no
            // null result.
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(C => C.Message_ID == message_ID);
            return ch.First();
        }

        /// <summary>
        /// 回复
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool caozuo(Auto_Company_Message message)
        {
            // Loads the tracked row, and only Reply and If_Ok are copied from the argument. Other
            // fields of the passed object are ignored.
            Auto_Company_Message ch = objDB.Auto_Company_Messages.Where(C => C.Message_ID == message.Message_ID).First();
            ch.Reply = message.Reply;
            ch.If_Ok = message.If_Ok;
            // The reply time is taken from the server clock at the moment of saving.
            ch.Reply_Time = DateTime.Now.ToLocalTime();
            objDB.Auto_Company_Messages.Add(ch);
            // Add leaves the already tracked row in the Added state. Setting Modified afterwards
            // makes SaveChanges issue an UPDATE of the existing row instead of an insert.
            objDB.Entry<Auto_Company_Message>(ch).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到一个月以内的消息
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Get_Count_Month(int user_ID)
        {
            DateTime nowtime = DateTime.Now.ToLocalTime();
            // The window is the 30 days before now, both ends inclusive, not a calendar month.
            DateTime month = nowtime.AddDays(-30);
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(C => C.Company_ID == user_ID).Where(C => C.Create_Time <= nowtime).Where(C => C.Create_Time >= month);
            return ch.Count();
        }
        /// <summary>
        /// 检查是否存在数据
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            IQueryable<Auto_Company_Message> ch = objDB.Auto_Company_Messages.Where(C => C.Company_ID == user_ID);
            // Returns true only when the company has no messages at all, and false as soon as one
            // exists.
            if (ch.Count() > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="company_ID"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<Auto_Company_Message> Dealer_Message(int company_ID, int page)
        {
            int pageCount = 0;
            if (page != 1)
            {
                // This listing uses 10 rows per page, so page 2 skips 10 rows. It returns entities
                // instead of JSON.
                pageCount = (page - 1) * 10;
            }
            // Ordering newest first before Skip/Take keeps the pages stable, and the database does
            // the paging.
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Company_ID == company_ID).OrderByDescending(c => c.Create_Time).Skip(pageCount).Take(10).ToList();
            return list;
        }
        /// <summary>
        /// 得到数量
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public int Dealer_Message_Count(int company_ID)
        {
            // Loads every matching row into memory and counts the list, rather than counting in
            // SQL.
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Company_ID == company_ID).ToList();
            return (list.Count);
        }
        /// <summary>
        /// 得到总页数
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public int Get_Pages(int company_ID)
        {
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Company_ID == company_ID).ToList();
            return list.Count();
        }
        /// <summary>
        /// 得到最新咨询
        /// </summary>
        /// <param name="company_ID"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Auto_Company_Message> Get_Entity_List(int company_ID, int count)
        {
            // Returns the count newest messages of the company. A count of 0 gives an empty list.
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Company_ID == company_ID).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return list;
        }

        /// <summary>
        /// 根据品牌id查询用户点评
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <param name="count"></param>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public List<Auto_Company_Message> list_Company_List(int brand_ID, int count, int pageindex)
        {
            int pageCount = 0;
            if (pageindex != 1)
            {
                // The page size is the caller's count. For count 5 and pageindex 3, 10 rows are
                // skipped.
                pageCount = (pageindex - 1) * count;
            }
            // Filters by brand instead of company and returns entities ordered newest first.
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Brand_ID == brand_ID).OrderByDescending(c => c.Create_Time).Skip(pageCount).Take(count).ToList();
            return list;
        }
        /// <summary>
        /// 根据品牌id查询用户点评数量
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public int Get_Count_By_Brand_ID(int brand_ID)
        {
            // The rows are loaded into a list and counted, so the cost grows with the number of
            // the brand's messages.
            List<Auto_Company_Message> list = objDB.Auto_Company_Messages.Where(c => c.Brand_ID == brand_ID).ToList();
            return list.Count;
        }
        private static string JsonText(string value)
        {
            // HtmlEncode turns quotes and angle brackets into entities. JavaScript-string
            // encoding afterwards (backslashes, control characters) keeps the value a valid JSON string. This needs a live HttpContext, so it
            // works only while a web request is being handled. A null value becomes "".
            string encoded = HttpContext.Current.Server.HtmlEncode(value);
            return encoded == null ? "" : HttpUtility.JavaScriptStringEncode(encoded);
        }
        /// <summary>
        /// A single context per repository instance, shared by every method. SaveChanges in any
        /// method writes all changes still pending on it, including entities marked by an earlier
        /// call that did not reach its own save.
        /// </summary>
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
    }
}
