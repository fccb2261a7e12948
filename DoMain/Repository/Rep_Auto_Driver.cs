/*
 * Stores, deletes, updates, counts and lists test-drive records (Auto_Driver) through one Entity
 * Framework context held in the objDB field, which every method shares, so entities loaded by one
 * call stay tracked for later calls on the same instance. Writes stage changes on tracked entities
 * and then report success when SaveChanges affects at least one row. The three listing methods
 * filter and sort a query, page it fifteen rows at a time, look up the related dealer, car model,
 * and sometimes worker and area rows for each record, and build a JSON array string by hand. The
 * other methods return counts, a single entity, or a status dropdown whose values 0 to 4 match the
 * status codes the listings translate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using DoMain.DB_Context;
using DoMain.Models;
using System.Web.Mvc;
using System.Web;

namespace DoMain.Repository
{
    /// <summary>
    /// Rep_Auto_Driver:IRep_Driver
    /// </summary>
    public class Rep_Auto_Driver : IRep_Auto_Driver
    {
        //获得对象实体
        Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// Rep_Auto_Driver:接口实现类结束
        /// </summary>
        #region  BasicMethod

        /// <summary>
        /// 试驾添加
        /// </summary>
        public bool Add(Auto_Driver auto)
        {
            // Add registers the new record with the context, and the next line states the Added
            // state explicitly; nothing reaches the database until SaveChanges.
            objDB.Auto_Drivers.Add(auto);
            objDB.Entry(auto).State= System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, so any positive count means the
            // insert succeeded; a database error throws rather than returning false.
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
        /// 试驾删除
        /// </summary>
        public bool Dele(string[] ID)
        {
            // Each entry is an ID in text form; deletions are only staged inside the loop and all
            // of them are committed by the single SaveChanges after it.
            for (int i = 0; i < ID.Length; i++)
            {
                // Empty entries and any entry containing the letters "on" are skipped; every other
                // entry must parse as an integer, or Convert.ToInt32 throws a FormatException
                // before anything is saved.
                if (ID[i] != "" && !ID[i].ToString().Contains("on"))
                {
                    int ids = Convert.ToInt32(ID[i]);
                    //给表，放到删除记录集合里  
                    Auto_Driver tm = objDB.Auto_Drivers.First(C => C.Driver_ID == ids);
                    // First requires a record with this ID to exist and throws otherwise; marking
                    // the tracked entity Deleted queues a DELETE for the shared save below.
                    objDB.Entry(tm).State = System.Data.Entity.EntityState.Deleted;
                }
            }
            // If every entry was skipped, nothing is pending, SaveChanges returns 0, and the
            // method reports false.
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
        /// 试驾浏览
        /// </summary>
        public string Sele_Admin(int state, int pageindex)
        {
            // count is the number of rows to skip. Page 1 skips none, and page 3 skips (3 - 1) *
            // 15 = 30, so it shows rows 31 to 45 of the sorted result.
            int count = 0;
            if (pageindex != 1)
            {
                //让左吗等于前面一页数据条数  if(索引-  页数为1 则 数值 :（索引-1 ）*15）
                count = (pageindex - 1) * 15;
            }
            //把表赋值成集合，写循环
            var cc = objDB.Auto_Drivers;
            //给它一个条件使条件一直显示表面
            var tt = from c in cc
                     select c;
            //根据状态搜索试驾信息
            if (state != 0)
            {
                // A state of 0 means no status filter; any other value keeps only records with
                // exactly that status code.
                tt = tt.Where(C => C.State == state);
            }
            //根据时间排序

            tt = tt.OrderByDescending(C => C.Create_Time);
            //定义返回
            int num = tt.Count();
            // The result is built by string concatenation, not a serializer, so each object's
            // shape is fixed by the literals below.
            string jsonstring = "";
            if (num > 0)
            {
                jsonstring = "[";
                // Paging is applied only when more than 15 rows match; with 15 or fewer, the whole
                // result is returned and pageindex has no effect.
                if (num > 15)
                {
                    // The page count is the row count divided by 15, rounded up. For 31 rows,
                    // 31/15 = 2.07, which converts to 2; because 2.07 > 2 it becomes 3. For 44
                    // rows, 2.93 converts to 3 and stays 3. For 30 rows, it is exactly 2.
                    double pageindexs = Convert.ToDouble(num) / 15;
                    int pagecount = Convert.ToInt32(pageindexs);
                    if (pageindexs > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    //说明有多页  6 pages
                    foreach (Auto_Driver c in tt.Skip(count).Take(15))
                    {
                        //查询对应经销商名称
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        //查询车型名称
                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        // Status codes 1 to 4 map to the four labels the dropdown uses; any other
                        // code leaves the label empty in the output.
                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";
                        }

                        // Car models are matched by Car_ID, and FirstOrDefault allows a missing
                        // model, in which case Car_Name is the literal 无. The dealer lookup above
                        // uses First, so a record whose Company_ID matches no company throws.
                        if (shu != null)
                        {
                            // Remake, Name, Tel and Message are HTML-encoded and then escaped for
                            // a JavaScript string, so quotes and angle brackets cannot break the
                            // quoted JSON value. The total count and page count are repeated in
                            // every object.
                            jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + shu.车型名称 + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                        else
                        {
                            jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"无\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                }
                else
                {
                    //一页就完了
                    foreach (Auto_Driver c in tt)
                    {
                        // This single-page branch does the same lookups as the paged branch, but
                        // iterates the whole filtered query.
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);

                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";
                        }
                        if (shu != null)
                        {
                            // Because all rows fit on one page here, pagecount is written as the
                            // constant 1.
                            jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + shu.车型名称 + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"1\"},";
                        }
                        else
                        {
                            jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"无\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"1\"},";
                        }
                    }

                }
                // Each object is appended with a trailing comma, so the last comma is removed
                // before the closing bracket to keep the array well formed.
                if (jsonstring.EndsWith(",")) { jsonstring = jsonstring.Substring(0, jsonstring.Length - 1); }//去掉逗号
                jsonstring += "]";
            }
            else
            {
                // With no matching rows, the caller still gets an array, holding one object with
                // pagecount 0 and no record fields.
                jsonstring = "[{\"pagecount\":\"0\"}]";
            }

            return jsonstring;
        }


        /// <summary>
        /// 经销商试驾浏览
        /// </summary>
        public string Sele_Admin_Dealer(int state, int pageindex, DateTime begintime, DateTime endtime, int car_ID, int bm_ID, int worker_ID, int user_ID, int brand_ID)
        {
            // The paging offset works as in Sele_Admin: page n skips (n - 1) * 15 rows.
            int count = 0;
            if (pageindex != 1)
            {
                //让左吗等于前面一页数据条数  if(索引-  页数为1 则 数值 :（索引-1 ）*15）
                count = (pageindex - 1) * 15;
            }
            //把表赋值成集合，写循环
            var cc = objDB.Auto_Drivers.Where(c => c.Company_ID == user_ID);
            // The base query is always limited to the dealer whose Company_ID equals user_ID; each
            // filter below narrows it further.
            var tt = from c in cc
                     select c;
            //根据报名ID查询
            if (bm_ID != int.MinValue)
            {
                // int.MinValue means "not given" for the record ID, car and brand filters; a
                // supplied record ID narrows the result to at most that one record.
                tt = tt.Where(C => C.Driver_ID == bm_ID);
            }
            //根据车型搜索试驾信息
            if (car_ID != int.MinValue)
            {
                tt = tt.Where(C => C.Car_ID == car_ID);
            }
            //根据品牌搜索试驾信息
            if (brand_ID != int.MinValue)
            {
                tt = tt.Where(C => C.Pid == brand_ID);
            }
            //根据接待人员搜索试驾信息
            if (worker_ID != -1)
            {
                // The worker filter uses -1, not int.MinValue, as its "not given" value, matching
                // the -1 that records use for "no worker assigned".
                tt = tt.Where(C => C.Worker_ID == worker_ID);
            }
            //根据状态搜索试驾信息
            if (state != 0)
            {
                // A state of 0 again means all statuses.
                tt = tt.Where(C => C.State == state);
            }
            //根据时间搜索试驾信息
            if (begintime != DateTime.MinValue)
            {
                // The time range applies only when begintime is set; endtime is then used as
                // given, both bounds are inclusive, and endtime is ignored when begintime is
                // DateTime.MinValue.
                tt = tt.Where(C => C.Create_Time >= begintime).Where(C => C.Create_Time <= endtime);
            }
            // This listing sorts by Driver_ID, newest ID first, while the other two listings sort
            // by Create_Time.
            tt = tt.OrderByDescending(C => C.Driver_ID);//根据ID排序
            //定义返回
            int num = tt.Count();
            string jsonstring = "";
            if (num > 0)
            {
                jsonstring = "[";
                if (num > 15)
                {
                    double pageindexs = Convert.ToDouble(num) / 15;
                    int pagecount = Convert.ToInt32(pageindexs);
                    if (pageindexs > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    //说明有多页  6 pages
                    foreach (Auto_Driver c in tt.Skip(count).Take(15))
                    {
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        // A Worker_ID of -1 means no one is assigned, and the name shows as 无; any
                        // other ID must exist in the worker table, or First throws.
                        string wk = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker ct = objDB.Auto_Company_Workers.First(C => C.Worker_ID == c.Worker_ID);
                            wk = ct.Name;
                        }
                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";

                        }   //是否建档
                        // If_Make selects between the two filing labels; it is set to true by
                        // Dealer_Make.
                        string sfjd = "未建档";
                        if (c.If_Make == true)
                        {
                            sfjd = "已建档";
                        }
                        // Each record's Area_ID must match an area row, because First throws when
                        // none exists.
                        Auto_Area ar = objDB.Auto_Areas.First(C => C.Area_ID == c.Area_ID);
                        // Compared with the admin listing, this object adds the filing label, the
                        // worker name, the area name and the model's list price, which falls back
                        // to 无 when no model row is found.
                        jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"make\":\"" + sfjd + "\",\"work_name\":\"" + wk + "\",\"State\":\"" + CarStates + "\",\"area\":\"" + ar.Name + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + (shu != null ? shu.车型名称 : "无") + "\",\"price\":\"" + (shu != null ? Convert.ToString(shu.厂商指导价) : "无") + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    //一页就完了
                    foreach (Auto_Driver c in tt)
                    {
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        string wk = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker ct = objDB.Auto_Company_Workers.First(C => C.Worker_ID == c.Worker_ID);
                            wk = ct.Name;
                        }
                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";
                        }
                        string sfjd = "未建档";
                        if (c.If_Make == true)
                        {
                            sfjd = "已建档";
                        }
                        Auto_Area ar = objDB.Auto_Areas.First(C => C.Area_ID == c.Area_ID);
                        // This single-page version writes pagecount as 1, because at most 15 rows
                        // matched.
                        jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"make\":\"" + sfjd + "\",\"work_name\":\"" + wk + "\",\"State\":\"" + CarStates + "\",\"area\":\"" + ar.Name + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + (shu != null ? shu.车型名称 : "无") + "\",\"price\":\"" + (shu != null ? Convert.ToString(shu.厂商指导价) : "无") + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"1\"},";
                    }

                }
                if (jsonstring.EndsWith(",")) { jsonstring = jsonstring.Substring(0, jsonstring.Length - 1); }//去掉逗号
                jsonstring += "]";
            }
            else
            {
                jsonstring = "[{\"pagecount\":\"0\"}]";
            }

            return jsonstring;
        }
        /// <summary>
        /// 由试驾ID用户ID
        /// </summary>
        public int Get_Count(int user_ID)
        {
            // Counts every test-drive record for the dealer, whatever its status.
            var cc = objDB.Auto_Drivers.Where(C => C.Company_ID == user_ID);

            return cc.Count();
        }
        /// <summary>
        /// 从后天传过来的试驾ID获取到用户ID和BrandID
        /// </summary>
        public Auto_Driver Get_Entity_user_ID(int Driver_ID)
        {
            // Returns the entity tracked by the shared context; First throws if no record has this
            // ID.
            Auto_Driver d = objDB.Auto_Drivers.First(C => C.Driver_ID == Driver_ID);
            return d;
        }

        /// <summary>
        /// 返回状态下拉列表
        /// </summary>
        public List<SelectListItem> Sele_State_Selected(int state)
        {
            // The list always holds five items, in order: the placeholder with value 0, then
            // statuses 1 to 4. The item whose value equals state is marked selected; a state
            // outside 0 to 4 selects none.
            List<SelectListItem> items = new List<SelectListItem>();
            SelectListItem i = new SelectListItem();
            i.Text = "请选择";
            i.Value = "0";
            if (state == 0)
            {
                i.Selected = true; //选-择上面的默认值
            }
            items.Add(i);

            SelectListItem nodeal = new SelectListItem();
            nodeal.Text = "未处理";
            nodeal.Value = "1";
            if (state == 1)
            {
                nodeal.Selected = true; //选-择上面的默认值
            }
            items.Add(nodeal);

            SelectListItem follow = new SelectListItem();
            follow.Text = "待跟进";
            follow.Value = "2";
            if (state == 2)
            {
                follow.Selected = true; //选-择上面的默认值
            }
            items.Add(follow);

            SelectListItem record = new SelectListItem();
            record.Text = "已试驾";
            record.Value = "3";
            if (state == 3)
            {
                record.Selected = true; //选-择上面的默认值
            }
            items.Add(record);

            SelectListItem unValid = new SelectListItem();
            unValid.Text = "无效";
            unValid.Value = "4";
            if (state == 4)
            {
                unValid.Selected = true; //选-择上面的默认值
            }
            items.Add(unValid);
            return items;
        }
        /// <summary>
        /// 经销商处理关注点用
        /// </summary>  
        public bool Dealer_Cao_Zuo(Auto_Driver driver)
        {
            // Only Remake, State and Worker_ID are copied from the incoming object onto the stored
            // record; all other fields keep their stored values. First throws if the ID does not
            // exist.
            Auto_Driver drivers = objDB.Auto_Drivers.First(C => C.Driver_ID == driver.Driver_ID);
            drivers.Remake = driver.Remake;//备注
            drivers.State = driver.State;//状态
            drivers.Worker_ID = driver.Worker_ID;//接待人员ID
            // Add marks the already-tracked entity as Added, and the next line overrides that with
            // Modified, so SaveChanges issues an UPDATE instead of an INSERT; removing the second
            // line would turn this into an insert.
            objDB.Auto_Drivers.Add(drivers);
            objDB.Entry(drivers).State = System.Data.Entity.EntityState.Modified;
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
        /// 经销商建档用
        /// </summary>
        /// <param name="driver_ID"></param>
        /// <returns></returns>
        public bool Dealer_Make(int driver_ID)
        {
            // Sets the filing flag on an existing record using the same Add-then-Modified
            // sequence. Saving a record whose flag was already true may still report true, because
            // the whole entity is marked Modified.
            Auto_Driver drivers = objDB.Auto_Drivers.First(C => C.Driver_ID == driver_ID);
            drivers.If_Make = true;//建档与否
            objDB.Auto_Drivers.Add(drivers);
            objDB.Entry(drivers).State = System.Data.Entity.EntityState.Modified;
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
        ///管理员跟询价信息一起用的查看试驾 
        /// </summary>
        public string Sele_Admin_Search(int state, int pageindex, int brand_ID)
        {
            // The paging offset is computed the same way as in the other listings.
            int count = 0;
            if (pageindex != 1)
            {
                //让左吗等于前面一页数据条数  if(索引-  页数为1 则 数值 :（索引-1 ）*15）
                count = (pageindex - 1) * 15;
            }
            //把表赋值成集合，写循环
            var cc = objDB.Auto_Drivers.Where(c => c.Pid == brand_ID);
            // The base query keeps only records whose Pid equals brand_ID. There is no "not given"
            // value here, so a brand must always be supplied.
            var tt = from c in cc
                     select c;
            //根据状态搜索试驾信息
            if (state != 0)
            {
                tt = tt.Where(C => C.State == state);
            }
            //根据时间排序
            tt = tt.OrderByDescending(C => C.Create_Time);
            // From this point the output is built like Sele_Admin's, except that a missing model
            // is handled inline with the 无 fallback.
            int num = tt.Count();
            string jsonstring = "";
            if (num > 0)
            {
                jsonstring = "[";
                if (num > 15)
                {
                    double pageindexs = Convert.ToDouble(num) / 15;
                    int pagecount = Convert.ToInt32(pageindexs);
                    if (pageindexs > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    //说明有多页  6 pages
                    foreach (Auto_Driver c in tt.Skip(count).Take(15))
                    {
                        // The dealer lookup uses First and throws when Company_ID has no matching
                        // company; the model lookup may return null.
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();

                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";
                        }
                        // Uses the computed page count, so every object on a page carries the same
                        // total and page count.
                        jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + (shu != null ? shu.车型名称 : "无") + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    //一页就完了
                    foreach (Auto_Driver c in tt)
                    {
                        Auto_Company_Info cmp = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Company_ID);
                        Auto_Can_Shu shu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();

                        string CarStates = "";
                        if (c.State == 1)
                        {
                            CarStates = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            CarStates = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            CarStates = "已试驾";
                        }
                        else if (c.State == 4)
                        {
                            CarStates = "无效";
                        }
                        // This branch returns all matches with pagecount 1, ignoring pageindex.
                        jsonstring += "{\"Driver_ID\":\"" + c.Driver_ID + "\",\"State\":\"" + CarStates + "\",\"Remake\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Remake)) + "\",\"Car_Name\":\"" + (shu != null ? shu.车型名称 : "无") + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Company_Name\":\"" + cmp.Company_Short_Name + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Name)) + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Tel)) + "\",\"Driver_Time\":\"" + c.Driver_Time + "\",\"count\":\"" + num + "\",\"Message\":\"" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Server.HtmlEncode(c.Message)) + "\",\"pagecount\":\"1\"},";
                    }

                }
                if (jsonstring.EndsWith(",")) { jsonstring = jsonstring.Substring(0, jsonstring.Length - 1); }//去掉逗号
                jsonstring += "]";
            }
            else
            {
                jsonstring = "[{\"pagecount\":\"0\"}]";
            }

            return jsonstring;
        }

        /// <summary>
        /// 获得下级未处理试驾
        /// </summary>
        public int Get_Dealer_Count(int user_ID)
        {
            //经销商未处理试驾数量
            var cc = objDB.Auto_Drivers.Where(C => C.Company_ID == user_ID).Where(C => C.State == 1);

            // Counts only the dealer's records with status 1, the first label in the status
            // mapping.
            return cc.Count();
        }

        /// <summary>
        /// 获得后台试驾数量
        /// </summary>
        public int Get_Driver_Count(DateTime begin_time, DateTime end_time)
        {
            // Both bounds are inclusive, so a record created exactly at begin_time or end_time is
            // counted. There is no dealer filter, so every record in the range is counted.
            var cc = objDB.Auto_Drivers.Where(ID => ID.Create_Time >= begin_time && ID.Create_Time <= end_time);

            return cc.Count();
        }

        /// <summary>
        /// 获得最近30天的试驾数量
        /// </summary>
        public int Get_month_Count(int user_ID)
        {
            // The window runs from 30 days before now to now, inclusive at both ends. For example,
            // a call at noon on day 31 counts records from noon on day 1 onward; records dated
            // after now are excluded.
            DateTime nowtime = DateTime.Now.ToLocalTime();
            DateTime month = nowtime.AddDays(-30);
            var cc = objDB.Auto_Drivers.Where(C => C.Company_ID == user_ID).Where(C => C.Create_Time <= nowtime).Where(C => C.Create_Time >= month);
            return cc.Count();
        }

        /// <summary>
        /// 根据试驾ID查询是否存在删除的接待人员ID
        /// </summary>
        public bool Check_Work_Is_Have(int Work_ID)
        {
            // Returns false when any test-drive record still references this worker and true when
            // none does, so a true result means no record points at the worker.
            var cc = objDB.Auto_Drivers.Where(C => C.Worker_ID == Work_ID);
            if (cc.Count() > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据用户ID查询是否存在试驾信息
        /// </summary>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            // Same inverted sense as the worker check: false means the dealer has at least one
            // test-drive record, and true means it has none.
            var cc = objDB.Auto_Drivers.Where(C => C.Company_ID == user_ID);
            if (cc.Count() > 0)
            {
                return false;
            }
            return true;
        }
        #endregion  BasicMethod
    }
}
