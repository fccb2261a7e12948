/*
 * Stores and reads group-buy records (Auto_Car_Tg) through one Soltato_DB context that lives as
 * long as the repository instance. Add, Update and Dele write through that context and report
 * success when SaveChanges writes at least one row. Sele_entity, Check_Dealer_Is_Have,
 * Get_Car_Tg_Count and Auto_Car_Tg_list are plain reads. Sele_Brand and Sele_Admin build JSON
 * arrays by string concatenation, and an empty result becomes a single object with pagecount 0.
 * Sele_Is_Post builds dropdown items, and Sele_Auto_Car_Tg_By_Pid_tg_ID builds HTML option markup
 * from brand rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.DB_Context;
using DoMain.IRepository;
using System.Text;

namespace DoMain.Repository
{
    public class Rep_Auto_Car_Tg:IRep_Auto_Car_Tg
    {
       /// <summary>
       /// One context per repository instance, shared by every method, so entities loaded in one
       /// call stay tracked by the same change tracker for later calls on that instance.
       /// </summary>
       private Soltato_DB objDB=new Soltato_DB();

        /// <summary>
        /// HTML-encodes first and then JavaScript-escapes the result, so a double quote becomes
        /// &amp;quot; and "A&lt;B" becomes "A&amp;lt;B" before it goes inside a quoted JSON value.
        /// Readers of the JSON see entity text. Only Company_Name and Tg_Name pass through here;
        /// dates and Sele_Brand's names are inserted as they are.
        /// </summary>
        private static string Json_Text(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value));
        }
        #region 添加团购信息
        /// <summary>
        /// 添加团购信息
        /// </summary>
        public bool Add(Auto_Car_Tg t)
        {
            objDB.Auto_Car_Tgs.Add(t);
            // Marking the entry Added makes SaveChanges issue an insert. SaveChanges returns the
            // number of rows written, so a result of 0 means nothing was stored, and a database
            // error surfaces as an exception rather than as false.
            objDB.Entry(t).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0) 
            {
                return true;
            }
            else
            {
                return false;
            }
        } 
        #endregion

        #region 判断是否推荐  页面初始化值
        /// <summary>
        /// 判断是否推荐  页面初始化值
        /// </summary>
        public List<SelectListItem> Sele_Is_Post(bool sucess)
        {
            // The list holds two items in a fixed order: 推荐 with value "1", then 默认 with value
            // "0". The flag only chooses which item is Selected. For example, false preselects the
            // "0" item.
            List<SelectListItem> items = new List<SelectListItem>();
            if (sucess == true)
            {
                SelectListItem item1 = new SelectListItem();
                item1.Text = "推荐";
                item1.Value = "1";
                item1.Selected = true;
                items.Add(item1);

                SelectListItem item = new SelectListItem();
                item.Text = "默认";
                item.Value = "0";
                items.Add(item);
            }
            else
            {
                SelectListItem item1 = new SelectListItem();
                item1.Text = "推荐";
                item1.Value = "1";
                items.Add(item1);

                SelectListItem item = new SelectListItem();
                item.Text = "默认";
                item.Value = "0";
                item.Selected = true;
                items.Add(item);
            }
            return items;
        } 
        #endregion

        #region 通过团购ID 查询团购实体
        /// <summary>
        /// 通过团购ID 查询团购实体
        /// </summary>
        public Auto_Car_Tg Sele_entity(int tg_ID)
        {
            // Returns null when no record has this Tg_ID.
            var query = objDB.Auto_Car_Tgs.FirstOrDefault(ID => ID.Tg_ID == tg_ID);
            return query;
        } 
        #endregion

        #region 编辑团购信息
        /// <summary>
        /// 编辑团购信息
        /// </summary>
        public bool Update(Auto_Car_Tg t)
        {
            // Copies only the listed fields onto the stored row, so Tg_Create_Time and Count keep
            // their stored values. If no row matches t.Tg_ID, query is null and the first
            // assignment throws a NullReferenceException.
            var query = objDB.Auto_Car_Tgs.FirstOrDefault(ID => ID.Tg_ID == t.Tg_ID);
            query.Begin_Time = t.Begin_Time;
            query.Brand_ID = t.Brand_ID;
            query.End_Time = t.End_Time;
            query.If_Post = t.If_Post;
            query.Pic_Path = t.Pic_Path;
            query.Pic_Path2 = t.Pic_Path2;
            query.Short_Name = t.Short_Name;
            query.Tg_Main = t.Tg_Main;
            query.Tg_Name = t.Tg_Name;
            query.User_ID = t.User_ID;
            query.css = t.css;
            query.Link_Url = t.Link_Url;
            objDB.Auto_Car_Tgs.Add(query);
            // The Modified state makes SaveChanges write the copied values back as an update of
            // the existing row.
            objDB.Entry(query).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0) 
            {
                return true;
            }
            else
            {
                return false;
            }
        } 
        #endregion

        #region 删除实体
        /// <summary>
        /// 删除实体
        /// </summary>
        public bool Dele(int Tg_ID) 
        {
            // Needs an existing Tg_ID. With no match, query is null and the following calls
            // receive null instead of an entity.
            var query = objDB.Auto_Car_Tgs.FirstOrDefault(ID => ID.Tg_ID == Tg_ID);
            objDB.Auto_Car_Tgs.Add(query);
            objDB.Entry(query).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else 
            {
                return false;
            }
        } 
        #endregion

        #region 查询品牌
        /// <summary>
        /// 查询品牌
        /// </summary>
        public string Sele_Brand(int company_ID)
        {
            // Lists the brands whose Pid equals company_ID, ordered by Rank. Each row's Pid_Name
            // comes from the brand whose Brand_ID equals that row's Pid. Every row here has Pid
            // equal to company_ID, so each row repeats the same lookup. pagecount is the literal
            // "2" whenever rows exist.
            var query = objDB.Auto_Car_Brands.Where(c => c.Pid == company_ID).OrderBy(c=>c.Rank);
            int count = query.Count();
            string Json = "";
            if (count>0)
            {
                Json += "[";
                foreach (var VARIABLE in query)
                {
                    var query1 = objDB.Auto_Car_Brands.Where(k=>k.Brand_ID==VARIABLE.Pid);
                    var Brand_Name = query1.FirstOrDefault().Brand_Name;
                    Json += "{\"Brand_ID\":\"" + VARIABLE.Brand_ID + "\",\"Brand_Name\":\"" + VARIABLE.Brand_Name + "\",\"Pid_Name\":\"" + Brand_Name + "\",\"pagecount\":\"2\"},";
                }
                // count > 0 guarantees at least one object was appended, so there is always a
                // trailing comma to cut. For example, two brands give [{...},{...}].
                Json = Json.Substring(0, Json.Length - 1);
                Json += "]";
            }
            else 
            {
                Json = "[{\"pagecount\":\"0\"}]";
            }
            return Json;
        }
        #endregion

        #region 查询管理员的团购所有信息
        /// <summary>
        /// 查询管理员的团购所有信息
        /// </summary>
        /// <param name="type">1 全部团购，2 进行中的团购，其他 已结束的团购</param>
        /// <param name="pageindex">页码</param>
        public string Sele_Admin(int type, int pageindex)
        {
            // type selects the filter: 1 means every record, 2 means records running now, and any
            // other value means records already ended. All three branches page by 15 and emit the
            // same JSON fields.
            if (type == 1) //查询全部团购
            {
                // The row offset for the requested page. Page 1 starts at 0, and page 3 starts at
                // (3-1)*15 = 30.
                int start = 0;
                if (pageindex != 1)
                {
                    start = (pageindex - 1) * 15;
                }
                // Newest first by creation time, so page boundaries follow Tg_Create_Time.
                var query = objDB.Auto_Car_Tgs.OrderByDescending(c => c.Tg_Create_Time);
                int count = query.Count();
                string Json = "";
                if (count > 0)
                {
                    Json += "[";
                    // Paging applies only above 15 rows. With 15 or fewer, every row is emitted
                    // with pagecount "1" and pageindex is ignored.
                    if (count > 15)
                    {
                        // Page count is count/15 rounded up. Convert.ToInt32 rounds to the nearest
                        // integer, so the check below adds the missing page. For 31 rows, 2.07
                        // becomes 2, which is below 2.07, so the result is 3. For 38 rows, 2.53
                        // rounds to 3 and stays 3. For 30 rows, 2.0 stays 2.
                        double sum = Convert.ToDouble(count) / 15;
                        int sum1 = Convert.ToInt32(sum);
                        if (sum > sum1)
                        {
                            sum1 = sum1 + 1;
                        }
                        foreach (var VARIABLE in query.Skip(start).Take(15))
                        {
                            // One extra query per row looks up the dealer's company by User_ID. A
                            // dealer without a company record gets an empty name.
                            var query1 = objDB.Auto_Company_Infos.FirstOrDefault(ID=>ID.User_ID==VARIABLE.User_ID);
                            string Company_Name = "";
                            if (query1 != null)
                            {
                                Company_Name = query1.Company_Name;
                            }
                            // Every object repeats the total count and pagecount, so the client
                            // can read them from any element. Count_No carries the record's Count
                            // field. Dates use DateTime.ToString, so their format follows the
                            // server's current culture.
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(Company_Name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + sum1 + "\"},";
                        }
                    }
                    else
                    {
                        foreach (var VARIABLE in query)
                        {
                            var company_Info = objDB.Auto_Company_Infos.FirstOrDefault(ID => ID.User_ID == VARIABLE.User_ID);
                            string Company_Name = "";
                            if (company_Info != null) 
                            {
                                Company_Name = company_Info.Company_Name;
                            }
                            
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(Company_Name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                    }

                    // Drops the trailing comma left by the last element; a page past the last one
                    // wrote none.
                    if (Json.EndsWith(",")) { Json = Json.Substring(0, Json.Length - 1); }
                    Json += "]";
                }
                else
                {
                    Json = "[{\"pagecount\":\"0\"}]";
                }
                return Json;
            }
            else if (type == 2)//查询进行中的团购
            {
                int start = 0;
                if (pageindex != 1)
                {
                    start = (pageindex - 1) * 15;
                }
                // Now is captured once into a local so that every row is compared against the same
                // instant. ToLocalTime leaves a DateTime.Now value unchanged because its Kind is
                // already Local.
                var Now = DateTime.Now;
                Now = Now.ToLocalTime();
                // Both comparisons are strict, so a record whose Begin_Time or End_Time equals Now
                // is not in progress. A record whose End_Time equals Now is not counted as ended
                // either.
                var query = objDB.Auto_Car_Tgs.Where(c => Now < c.End_Time && Now > c.Begin_Time).OrderByDescending(c => c.Tg_Create_Time);
                int count = query.Count();
                string Json = "";
                if (count > 0)
                {
                    Json += "[";
                    if (count > 15)
                    {
                        double sum = Convert.ToDouble(count) / 15;
                        int sum1 = Convert.ToInt32(sum);
                        if (sum > sum1)
                        {
                            sum1 = sum1 + 1;
                        }
                        foreach (var VARIABLE in query.Skip(start).Take(15))
                        {
                            var query2 = objDB.Auto_Company_Infos.Where(b => b.User_ID == VARIABLE.User_ID).Select(b => new { Company_Name = b.Company_Name });
                            // A dealer without a company record gets an empty Company_Name, as in
                            // the "all" listing.
                            var company = query2.FirstOrDefault();
                            // The projection selects only Company_Name, and a null company leads
                            // to the empty string.
                            string name = company != null ? company.Company_Name.ToString() : "";
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + sum1 + "\"},";
                        }
                    }
                    else 
                    {
                        foreach (var VARIABLE in query)
                        {
                            var query2 = objDB.Auto_Company_Infos.Where(b => b.User_ID == VARIABLE.User_ID).Select(b => new { Company_Name = b.Company_Name });
                            var company = query2.FirstOrDefault();
                            string name = company != null ? company.Company_Name.ToString() : "";
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                    }

                    if (Json.EndsWith(",")) { Json = Json.Substring(0, Json.Length - 1); }
                    Json += "]";
                }
                else
                {
                    Json = "[{\"pagecount\":\"0\"}]";
                }
                return Json;
            }
            else //查询已结束的团购
            {
                int start = 0;
                if (pageindex != 1)
                {
                    start = (pageindex - 1) * 15;
                }
                var Now = DateTime.Now;
                Now = Now.ToLocalTime();
                // Ended means End_Time is strictly earlier than the captured Now. The same
                // ordering and page size apply as in the other two branches.
                var query = objDB.Auto_Car_Tgs.Where(c => Now > c.End_Time).OrderByDescending(c => c.Tg_Create_Time);
                int count = query.Count();
                string Json = "";
                if (count > 0)
                {
                    Json += "[";
                    if (count > 15)
                    {
                        double sum = Convert.ToDouble(count) / 15;
                        int sum1 = Convert.ToInt32(sum);
                        if (sum > sum1)
                        {
                            sum1 = sum1 + 1;
                        }
                        foreach (var VARIABLE in query.Skip(start).Take(15))
                        {
                            var query2 = objDB.Auto_Company_Infos.Where(b => b.User_ID == VARIABLE.User_ID).Select(b => new { Company_Name = b.Company_Name });
                            var company = query2.FirstOrDefault();
                            string name = company != null ? company.Company_Name.ToString() : "";
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + sum1 + "\"},";
                        }
                    }
                    else 
                    {
                        foreach (var VARIABLE in query)
                        {
                            var query2 = objDB.Auto_Company_Infos.Where(b => b.User_ID == VARIABLE.User_ID).Select(b => new { Company_Name = b.Company_Name });
                            var company = query2.FirstOrDefault();
                            string name = company != null ? company.Company_Name.ToString() : "";
                            Json += "{\"Tg_ID\":\"" + VARIABLE.Tg_ID + "\",\"Company_Name\":\"" + Json_Text(name) + "\",\"Begin_Time\":\"" + VARIABLE.Begin_Time.ToString() + "\",\"End_Time\":\"" + VARIABLE.End_Time.ToString() + "\",\"Tg_Name\":\"" + Json_Text(VARIABLE.Tg_Name) + "\",\"Tg_Create_Time\":\"" + VARIABLE.Tg_Create_Time + "\",\"Count_No\":\"" + VARIABLE.Count + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                    }

                    if (Json.EndsWith(",")) { Json = Json.Substring(0, Json.Length - 1); }
                    Json += "]";
                }
                else
                {
                    Json = "[{\"pagecount\":\"0\"}]";
                }
                return Json;
            }
        }
        #endregion

        #region 自我检测当前经销商是否有团购  检测是否为空
        /// <summary>
        /// 自我检测当前经销商是否有团购  检测是否为空
        /// </summary>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            // Returns true when user_ID owns no group-buy records and false when it owns any, so
            // true means the dealer has none.
            var query = objDB.Auto_Car_Tgs.Where(C=>C.User_ID==user_ID);
            if (query.Count() > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        } 
        #endregion

        #region 查询时间段之内的团购总数
        /// <summary>
        /// 查询时间段之内的团购总数
        /// </summary>
        public int Get_Car_Tg_Count(DateTime begin_time , DateTime end_time)
        {
            // Both bounds are inclusive. If end_time is midnight of a day, records created later
            // that day fall outside the range.
            var query = objDB.Auto_Car_Tgs.Where(ID => ID.Tg_Create_Time >= begin_time && ID.Tg_Create_Time <= end_time).Count();
            return query;
        }
        #endregion

        #region 查询最新的团购  传入数量  初始化数量
        /// <summary>
        /// 查询最新的团购  传入数量  初始化数量
        /// </summary>
        public List<Auto_Car_Tg> Auto_Car_Tg_list(int count)
        {
            // Orders by Tg_ID rather than creation time, then takes at most count records. A count
            // of 0 gives an empty list.
            var query = objDB.Auto_Car_Tgs.OrderByDescending(c => c.Tg_ID).Take(count).ToList();
            return query;
        }
        #endregion

        #region 查询品牌combox
        /// <summary>
        /// 查询品牌combox
        /// </summary>
        public string Sele_Auto_Car_Tg_By_Pid_tg_ID(int Pid,int tg_ID)
        {
            // The record's Brand_ID is a comma-separated list of IDs. RemoveEmptyEntries drops
            // gaps, so "12,,15," yields "12" and "15". A missing record leaves query null and the
            // next line throws.
            var query = objDB.Auto_Car_Tgs.FirstOrDefault(ID => ID.Tg_ID == tg_ID);
            var Brand_ID = query.Brand_ID;
            var arr = Brand_ID.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list2 = new List<string>();
            // Collects two levels below Pid. It reads the brands whose parent is Pid, then the
            // brands under each of those, and list2 keeps only this second level as strings.
            var query1 = objDB.Auto_Car_Brands.Where(c=>c.Pid==Pid).OrderByDescending(c=>c.Brand_ID).ToList();
            for (int i = 0; i < query1.Count; i++)
            {
               int BrandID = Convert.ToInt32(query1[i].Brand_ID);
               var query2 = objDB.Auto_Car_Brands.Where(c => c.Pid == BrandID).OrderByDescending(c => c.Brand_ID).ToList();
               for (int j= 0; j < query2.Count; j++) 
               {
                   list2.Add(query2[j].Brand_ID.ToString());
               }
            }
            StringBuilder sb = new StringBuilder();
            // A placeholder option with an empty value comes first, so the markup is never empty
            // even when no ID matches.
            sb.Append("<option value=\"\">≡  请选择车型 ≡ </option>");
            // Emits an option for each ID stored on the record that also appears in list2, in the
            // record's own order. IDs that are not exactly equal as strings, such as " 15" with a
            // space, are skipped.
            for (int i = 0; i < arr.Length; i++)
            {
                if (list2.Contains(arr[i].ToString()))
                {
                    int BrandID = Convert.ToInt32(arr[i].ToString());
                    var query3 = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == BrandID).FirstOrDefault();
                    // The value attribute is written without quotes and the brand name is not
                    // encoded. Both appear in the markup exactly as stored.
                    sb.Append("<option value=" + query3.Brand_ID + ">" + query3.Brand_Name + "</option>");
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
