/*
 * Reads and writes car-model parameter records through one Entity Framework context. The main
 * Auto_CanShus row shares its Car_ID with sixteen detail sets, and brand and photo tables are
 * looked up alongside. Query methods mostly filter by Brand_ID and the If_Make flag. They return
 * entities, dropdown items, or strings built by hand, including JSON-shaped arrays for a paged
 * admin list of 15 rows per page. Write methods stage changes on the shared context and commit
 * with SaveChanges. The two deletes and the count check treat the main row and its sixteen detail
 * rows as one group keyed by Car_ID.
 */
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data.Entity;
using DoMain.DB_Context;
using System.Web.Mvc;

namespace DoMain.Repository
{

    public class Rep_Auto_Can_Shu : IRep_Auto_Can_Shu
    {
        /// <summary>
        /// Created with the repository and used by every method. Entities returned by the query
        /// methods stay attached to it, so edits made to them are written by the next SaveChanges
        /// that any method on the same object performs.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        #region 菜单获取
        /// <summary>
        /// Counts every model row, whatever its brand or production state.
        /// </summary>
        public int Sele_All_Car_Count()
        {

            var count = objDB.Auto_CanShus.Count();
            return count;

        }
        /// <summary>
        /// Deletes each listed model and its sixteen detail rows. The result is a message, a '|',
        /// then a status digit: 0 for success and 1 for failure.
        /// </summary>
        public string Dele(string[] car_ID)
        {
            var car_IDs = car_ID.ToList();
            foreach (var model in car_IDs)
            {
                // Uses the same filtering as Ting_Chan: empty entries and the select-all "on"
                // value are not IDs.
                if (model != "" && model != "on")
                {
                    try
                    {
                        // A non-numeric entry makes Convert.ToInt32 throw, and that is reported by
                        // the catch below.
                        var car_ID_TEMP = Convert.ToInt32(model);
                        // Find looks up the value as each set's key. A set with no row for this ID
                        // yields null, and its removal is skipped.
                        var canshu = objDB.Auto_CanShus.Find(car_ID_TEMP);
                        var anquan = objDB.Auto_AnQuans.Find(car_ID_TEMP);
                        var bianxiangshu = objDB.Auto_BianSuXiangs.Find(car_ID_TEMP);
                        var bolishu = objDB.Auto_BoLis.Find(car_ID_TEMP);
                        var caokongshu = objDB.Auto_CaoKongs.Find(car_ID_TEMP);
                        var cheluns = objDB.Auto_CheLuns.Find(car_ID_TEMP);
                        var chesheng = objDB.Auto_CheShengs.Find(car_ID_TEMP);
                        var dengguangs = objDB.Auto_DengGuangs.Find(car_ID_TEMP);
                        var dipan = objDB.Auto_DiPans.Find(car_ID_TEMP);
                        var dianjiji = objDB.Auto_Dian_Dong_Ji.Find(car_ID_TEMP);
                        var duomeiti = objDB.Auto_DuoMeiTis.Find(car_ID_TEMP);
                        var fadongji = objDB.Auto_FaDongJis.Find(car_ID_TEMP);
                        var gaokeji = objDB.Auto_GaoKeJis.Find(car_ID_TEMP);
                        var kongtiao = objDB.Auto_KongTiaos.Find(car_ID_TEMP);
                        var neipeizhi = objDB.Auto_NeiPeiZhis.Find(car_ID_TEMP);
                        var waipeizhi = objDB.Auto_WaiPeiZhis.Find(car_ID_TEMP);
                        var zuoyi = objDB.Auto_ZuoYis.Find(car_ID_TEMP);

                        if (anquan != null) { objDB.Auto_AnQuans.Remove(anquan); }
                        if (bianxiangshu != null) { objDB.Auto_BianSuXiangs.Remove(bianxiangshu); }
                        if (bolishu != null) { objDB.Auto_BoLis.Remove(bolishu); }
                        if (caokongshu != null) { objDB.Auto_CaoKongs.Remove(caokongshu); }
                        if (cheluns != null) { objDB.Auto_CheLuns.Remove(cheluns); }
                        if (chesheng != null) { objDB.Auto_CheShengs.Remove(chesheng); }
                        if (dengguangs != null) { objDB.Auto_DengGuangs.Remove(dengguangs); }
                        if (dipan != null) { objDB.Auto_DiPans.Remove(dipan); }
                        if (dianjiji != null) { objDB.Auto_Dian_Dong_Ji.Remove(dianjiji); }
                        if (duomeiti != null) { objDB.Auto_DuoMeiTis.Remove(duomeiti); }
                        if (fadongji != null) { objDB.Auto_FaDongJis.Remove(fadongji); }
                        if (gaokeji != null) { objDB.Auto_GaoKeJis.Remove(gaokeji); }
                        if (kongtiao != null) { objDB.Auto_KongTiaos.Remove(kongtiao); }
                        if (neipeizhi != null) { objDB.Auto_NeiPeiZhis.Remove(neipeizhi); }
                        if (waipeizhi != null) { objDB.Auto_WaiPeiZhis.Remove(waipeizhi); }
                        if (zuoyi != null) { objDB.Auto_ZuoYis.Remove(zuoyi); }
                        if (canshu != null) { objDB.Auto_CanShus.Remove(canshu); }
                        // Each ID is saved on its own. IDs committed earlier in the loop stay
                        // deleted if a later one fails, and an ID that matches nothing saves zero
                        // rows and ends with the '|1' result.
                        if (objDB.SaveChanges() <= 0) { return "删除" + canshu.车型名称 + "失败|1"; }
                    }
                    catch (Exception ex)
                    {
                        // Any exception stops the loop and returns the full exception text with
                        // the failure flag.
                        return "删除失败，错误为：" + ex.ToString() + "|1";
                    }
                }
            }
            // Also returned when the array holds only empty or "on" entries, in which case nothing
            // is saved.
            return "删除成功|0";
        }
        #endregion

        #region 车型添加 获取修改 及参数表
        /// <summary>
        /// 修改车型名称
        /// </summary>
        /// <param name="canshu"></param>
        /// <returns></returns>
        public bool Update(Auto_Can_Shu canshu)
        {
            // Requires a row with canshu.Car_ID to exist, because the lookup result is used
            // directly. Only 车型名称 is copied from the argument.
            Auto_Can_Shu ss = objDB.Auto_CanShus.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
            ss.车型名称 = canshu.车型名称;
            // Marking the entity Modified flags all of its columns for the UPDATE, not just the
            // name. The method returns true when at least one row was written.
            objDB.Entry<Auto_Can_Shu>(ss).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 当前最大ID
        /// </summary>
        /// <returns></returns>
        public int Sele_Identity_ID()
        {
            // Raw SQL returns the row with the highest Car_ID. For stored IDs 4, 9 and 12 the
            // result is 12, and an empty table gives 0.
            var entity = objDB.Database.SqlQuery<Auto_Can_Shu>("select top 1 * from Auto_Can_Shu order by Car_ID desc");
            if (entity.Count() > 0)
                return entity.First().Car_ID;
            else
                return 0;
        }
        #endregion

        #region 参数显示
        /// <summary>
        /// Builds dropdown items for in-production models of one brand, newest Year first.
        /// </summary>
        public List<SelectListItem> Sele_Car_By_Brand_ID(int brand_ID)
        {
            var list_CanShus = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).OrderByDescending(c => c.Year).ToList();

            List<SelectListItem> todoList = new List<SelectListItem>();

            // The leading placeholder is selected and has an empty Value, so it is shown first and
            // carries no Car_ID.
            var item_head = new SelectListItem();
            {
                item_head.Selected = true;
                item_head.Text = "≡ 请选择车型 ≡";
                item_head.Value = "";
            }

            todoList.Add(item_head);

            foreach (var model in list_CanShus)
            {
                var item = new SelectListItem();
                {
                    // Each real item shows 车型名称 and submits Car_ID as its value.
                    item.Text = model.车型名称;
                    item.Value = model.Car_ID.ToString();
                }
                todoList.Add(item);
            }
            return todoList;
        }
        /// <summary>
        /// Maps the strings "1" to "10" to ten fixed labels. Any other input, such as "0", "11" or
        /// null, falls through to the last label.
        /// </summary>
        public string Get_Grade(string grade_ID)
        {
            if (grade_ID == "1")
            {
                return "微型车";
            }
            if (grade_ID == "2")
            {
                return "小型车";
            }
            if (grade_ID == "3")
            {
                return "紧凑型车";
            }
            if (grade_ID == "4")
            {
                return "中型车";
            }
            if (grade_ID == "5")
            {
                return "中大型车";
            }
            if (grade_ID == "6")
            {
                return "豪华车";
            }
            if (grade_ID == "7")
            {
                return "MPV";
            }
            if (grade_ID == "8")
            {
                return "SUV";
            }
            if (grade_ID == "9")
            {
                return "跑车";
            }
            if (grade_ID == "10")
            {
                return "皮卡";
            }
            return "微面";
        }

        public List<Auto_Can_Shu> Get_List(int brand_ID)
        {
            // Orders by Pai_Liang through the Auto_Fa_Dong_Ji navigation property, smallest first,
            // then by newest Year within equal values. For example, two 1.5 models from different
            // years come before any 2.0 model, with the later year first.
            var list_CanShus = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).OrderBy(c => c.Auto_Fa_Dong_Ji.Pai_Liang).ThenByDescending(c => c.Year).ToList();
            return list_CanShus;
        }

        /// <summary>
        /// 获取品牌下在产的车型
        /// </summary>
        /// <returns></returns>
        public List<Auto_Can_Shu> Get_List_dealer(int brand_ID)
        {
            // Same filter and order as the dropdown list, but returns the entities without a
            // placeholder.
            var list_CanShus = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).OrderByDescending(c => c.Year).ToList();
            return list_CanShus;
        }
        public List<Auto_Can_Shu> Get_List_config(int brand_ID)
        {
            // Identical query to Get_List_dealer.
            var list_CanShus = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).OrderByDescending(c => c.Year).ToList();
            return list_CanShus;
        }

        /// <summary>
        /// 获取品牌下的一个车型
        /// </summary>
        /// <returns></returns>
        public Auto_Can_Shu Sele_top1(int brand_ID)
        {
            // The query has no ordering, so which model of the brand comes back is whatever the
            // database yields first. The result is null when the brand has no models.
            var can_shu = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID).FirstOrDefault();
            return can_shu;
        }
        #endregion

        #region 参数管理列表
        public int Get_Car_Count(DateTime begin_time, DateTime end_time)
        {
            // Both bounds are inclusive. An end_time at midnight therefore leaves out rows created
            // later that same day.
            var count = objDB.Auto_CanShus.Where(ID => ID.Create_Time >= begin_time && ID.Create_Time <= end_time).Where(ID => ID.Create_Time <= end_time).Count();
            return count;
        }

        /// <summary>
        /// Pid is matched against Brand_ID, and pageindex is 1-based with 15 rows per page.
        /// </summary>
        public string Sele_Car_Admin_By_Car_ID(int Pid, int pageindex)
        {
            int take = 0;
            if (pageindex != 1)
            {
                // Page 3, for example, skips (3 - 1) * 15 = 30 rows.
                take = (pageindex - 1) * 15;
            }
            // Descending on the boolean puts in-production models first. Ties are then broken by
            // newer Year, older Create_Time and lower 厂商指导价. The query only runs when Count or the
            // loops enumerate it.
            var entity = objDB.Auto_CanShus.OrderByDescending(c => c.If_Make).ThenByDescending(c => c.Year).ThenBy(c => c.Create_Time).ThenBy(c => c.厂商指导价).Where(c => c.Brand_ID == Pid).Select(c => new { c.Car_ID, c.Brand_ID, 厂商指导价 = c.厂商指导价, c.Year, c.车型名称, c.If_Make, c.Create_Time });
            var count = entity.Count();
            StringBuilder strDataHtml = new StringBuilder();
            if (count > 0)
            {
                strDataHtml.Append("[");
                // The list is cut and a page count is computed only when there is more than one
                // page. Otherwise every row is written and "count" is fixed at "1".
                if (count > 15)
                {
                    var entity_limt = entity.Skip(take).Take(15);

                    // Rounds the page count up. For 31 rows, 31/15 = 2.07 converts to 2, which is
                    // below 2.07, so the count becomes 3. For 25 rows, 1.67 rounds to 2 and stays
                    // 2.
                    var page_count_temp = Convert.ToDouble(count) / 15;
                    var page_count = Convert.ToInt32(page_count_temp);
                    if (page_count_temp > page_count)
                        page_count = page_count + 1;
                    foreach (var carhtml in entity_limt)
                    {
                        // The output flag is inverted: an in-production model writes 0 and a
                        // discontinued one writes 1.
                        int if_make = 0;
                        if (!carhtml.If_Make)
                        {
                            if_make = 1;
                        }
                        // Runs one brand query per row. First requires a brand row to exist for
                        // the model's Brand_ID.
                        var ss = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == carhtml.Brand_ID).OrderBy(c => c.Brand_ID).Select(c => new { c.Brand_Name });
                        // Every object repeats the page count and the total, so a client can read
                        // them from any element.
                        strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                              "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                              "\"Brand_Name\":\"" + ss.First().Brand_Name + "\"," +
                                              "\"Year\":\"" + carhtml.Year + "\"," +
                                              "\"If_Make\":\"" + if_make + "\"," +
                                              "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                              "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                              "\"count\":\"" + page_count + "\"," +
                                              "\"allcount\":\"" + count + "\"},");

                    }
                }
                else
                {
                    foreach (var carhtml in entity)
                    {
                        int if_make = 0;
                        if (!carhtml.If_Make)
                        {
                            if_make = 1;
                        }
                        var ss = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == carhtml.Brand_ID).OrderBy(c => c.Brand_ID).Select(c => new { c.Brand_Name });
                        strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                             "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                             "\"Brand_Name\":\"" + ss.First().Brand_Name + "\"," +
                                             "\"Year\":\"" + carhtml.Year + "\"," +
                                             "\"If_Make\":\"" + if_make + "\"," +
                                             "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                             "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                             "\"count\":\"1\"," +
                                             "\"allcount\":\"" + count + "\"},");

                    }
                }
                // Drops the comma left after the last object so the array closes cleanly.
                if (strDataHtml[strDataHtml.Length - 1] == ',') { strDataHtml.Remove(strDataHtml.Length - 1, 1); }
                strDataHtml.Append("]");
            }
            else
            {
                // An empty result is still an array, holding one object with both counts at zero.
                strDataHtml.Append("[{\"count\":\"0\",\"allcount\":\"0\"}]");
            }
            return strDataHtml.ToString();
        }


        /// <summary>
        /// 显示总列表
        /// </summary>
        /// <returns></returns>
        public string Sele_Car_Admin(int pageindex)
        {
            // Same paging rule as the brand-filtered list: page n skips (n - 1) * 15 rows.
            int take = 0;
            if (pageindex != 1)
            {
                take = (pageindex - 1) * 15;
            }
            StringBuilder strDataHtml = new StringBuilder();
            // The opening bracket is written before the count check, so both the data and empty
            // branches close the same array.
            strDataHtml.Append("[");
            // The later OrderByDescending on Create_Time becomes the primary order, so rows come
            // newest-created first.
            var entity = objDB.Auto_CanShus.OrderByDescending(c => c.Car_ID).Select(c => new { c.Car_ID, c.Create_Time, c.Brand_ID, c.Year, c.车型名称, c.厂商指导价, c.If_Make }).OrderByDescending(c => c.Create_Time);
            var count = entity.Count();
            if (count > 0)
            {
                if (count > 15)
                {
                    var entity_limt = entity.Skip(take).Take(15);

                    var page_count_temp = Convert.ToDouble(count) / 15;
                    var page_count = Convert.ToInt32(page_count_temp);
                    if (page_count_temp > page_count)
                        page_count = page_count + 1;
                    foreach (var carhtml in entity_limt)
                    {
                        // FirstOrDefault lets a model without a matching brand row still be
                        // listed, with a fixed placeholder text as its brand name.
                        var ss = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == carhtml.Brand_ID).FirstOrDefault();

                        // Same inverted flag as the brand-filtered list: 0 means in production.
                        int if_make = 0;
                        if (!carhtml.If_Make)
                        {
                            if_make = 1;
                        }
                        if (ss != null)
                        {
                            strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                                  "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                                  "\"Brand_Name\":\"" + ss.Brand_Name + "\"," +
                                                  "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                                  "\"Year\":\"" + carhtml.Year + "\"," +
                                                  "\"If_Make\":\"" + if_make + "\"," +
                                                  "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                                  "\"count\":\"" + page_count + "\"," +
                                                  "\"allcount\":\"" + count + "\"},");
                        }
                        else
                        {
                            strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                                  "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                                  "\"Brand_Name\":\"暂无\"," +
                                                  "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                                  "\"Year\":\"" + carhtml.Year + "\"," +
                                                  "\"If_Make\":\"" + if_make + "\"," +
                                                  "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                                  "\"count\":\"" + page_count + "\"," +
                                                  "\"allcount\":\"" + count + "\"},");
                        }
                    }
                }
                else
                {
                    // With 15 rows or fewer, every row is written and "count" is "1".
                    foreach (var carhtml in entity)
                    {
                        var ss = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == carhtml.Brand_ID).FirstOrDefault();
                        int if_make = 0;
                        if (!carhtml.If_Make)
                        {
                            if_make = 1;
                        }
                        if (ss != null)
                        {
                            strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                                "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                                "\"Brand_Name\":\"" + ss.Brand_Name + "\"," +
                                                "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                                "\"Year\":\"" + carhtml.Year + "\"," +
                                                "\"If_Make\":\"" + if_make + "\"," +
                                                "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                                "\"count\":\"1\"," +
                                                "\"allcount\":\"" + count + "\"},");
                        }
                        else
                        {
                            strDataHtml.Append("{\"Car_ID\":\"" + carhtml.Car_ID + "\"," +
                                                "\"Car_Name\":\"" + carhtml.车型名称 + "\"," +
                                                "\"Brand_Name\":\"暂无\"," +
                                                "\"Create_Time\":\"" + carhtml.Create_Time + "\"," +
                                                "\"Year\":\"" + carhtml.Year + "\"," +
                                                "\"If_Make\":\"" + if_make + "\"," +
                                                "\"price\":\"" + carhtml.厂商指导价 + "\"," +
                                                "\"count\":\"1\"," +
                                                "\"allcount\":\"" + count + "\"},");
                        }
                    }
                }
                // Removes the trailing comma before closing the array.
                if (strDataHtml[strDataHtml.Length - 1] == ',') { strDataHtml.Remove(strDataHtml.Length - 1, 1); }
                strDataHtml.Append("]");
            }
            else
            {
                // Only the object and the closing bracket are added here, completing the bracket
                // opened before the count check.
                strDataHtml.Append("{\"count\":\"0\",\"allcount\":\"0\"}]");
            }
            return strDataHtml.ToString();
        }
        /// <summary>
        /// 设置车型的停产或在产状态
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Ting_Chan(string[] ID, bool ting_chan)
        {
            if (ting_chan)
            {
                // Every array element is visited; empty entries (a trailing comma) and the select-all
                // "on" entry are skipped.
                for (int i = 0; i < ID.Length; i++)
                {
                    if (ID[i] != "" && ID[i] != "on")
                    {
                        var idd = Convert.ToInt32(ID[i]);
                        // Each usable ID must match an existing model, because the result is
                        // dereferenced directly.
                        Auto_Can_Shu ss = objDB.Auto_CanShus.FirstOrDefault(row => row.Car_ID == idd);
                        // Only models not already in the target state are touched. This makes the
                        // return value report whether anything actually changed.
                        if (ss.If_Make == true)
                        {
                            ss.If_Make = false;
                            // Add would stage the entity as new. Setting its state to Modified
                            // immediately afterwards turns this into an update of the existing
                            // row.
                            objDB.Auto_CanShus.Add(ss);
                            objDB.Entry<Auto_Can_Shu>(ss).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                }
                // One save covers the whole batch. It returns false when every listed model was
                // already discontinued or no usable ID was given.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                for (int i = 0; i < ID.Length; i++)
                {
                    if (ID[i] != "" && ID[i] != "on")
                    {
                        var idd = Convert.ToInt32(ID[i]);
                        Auto_Can_Shu ss = objDB.Auto_CanShus.FirstOrDefault(row => row.Car_ID == idd);
                        // Mirror of the branch above: only discontinued models are switched back
                        // to in production.
                        if (ss.If_Make == false)
                        {
                            ss.If_Make = true;
                            objDB.Auto_CanShus.Add(ss);
                            objDB.Entry<Auto_Can_Shu>(ss).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                }
                // Returns false when every listed model was already in production.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 用车型ID找到整个实体信息
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public Auto_Can_Shu Get_Entity(int car_ID)
        {
            // Returns null when no model has this Car_ID.
            Auto_Can_Shu ss = objDB.Auto_CanShus.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return ss;
        }
        /// <summary>
        /// 获取厂商指导价
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public string Get_Factory_Price(int pid)
        {
            // Only in-production models of the brand contribute prices.
            var list_CanShus = objDB.Auto_CanShus.Where(c => c.Brand_ID == pid && c.If_Make == true).ToList();
            var price_list_temp = new double[list_CanShus.Count];
            for (int i = 0; i < price_list_temp.Length; i++)
            {
                price_list_temp[i] = list_CanShus[i].厂商指导价;
            }
            // A brand with no in-production models gives "0-0" instead of indexing an empty array.
            if (price_list_temp.Length == 0)
            {
                return "0-0";
            }
            // After an ascending sort, the first and last elements are the minimum and maximum.
            // Prices 12.5, 9.8 and 15 give "9.8-15".
            Array.Sort(price_list_temp);
            return price_list_temp[0].ToString() + "-" + price_list_temp[price_list_temp.Length - 1].ToString();
        }
        #endregion


        /// <summary>
        /// Builds a summary string for one brand: 级别, 车身结构 and 驱动方式 of its first model, then the
        /// brand's distinct engine labels.
        /// </summary>
        public string Sele_Dealer_Entity(int brand_ID)
        {
            // All models of the brand are included, in production or not. With no ordering, the
            // "first" model is whichever the database returns first.
            var all_canshu = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID).ToList();
            if (all_canshu.Count > 0)
            {
                var car_ID = all_canshu[0].Car_ID;
                var di_pan = objDB.Auto_DiPans.Where(c => c.Car_ID == car_ID).FirstOrDefault();

                var chesheng_xijie = objDB.Auto_CheShengs.Where(c => c.Car_ID == car_ID).FirstOrDefault();

                // Both detail rows for the first model must exist, since their fields are read
                // without a null check.
                var first_pinzhi = all_canshu[0].级别 + "," + chesheng_xijie.车身结构 + "," + di_pan.驱动方式;

                var engin_array = new string[all_canshu.Count];
                for (int i = 0; i < all_canshu.Count; i++)
                {
                    // Keeps the first space-separated token of 发动机. For example, "2.0T 150hp"
                    // contributes "2.0T".
                    engin_array[i] = all_canshu[i].发动机.Split(' ')[0];
                }
                List<string> list = new List<string>();

                // Removes duplicates while keeping first-seen order. For example, 1.5L, 2.0T, 1.5L
                // becomes 1.5L, 2.0T.
                for (int i = 0; i < engin_array.Length; i++)
                {
                    if (!list.Contains(engin_array[i]))
                    {
                        list.Add(engin_array[i]);
                    }
                }
                var second_pinzhi = new StringBuilder();
                for (int i = 0; i < list.Count; i++)
                {
                    // Only the seventh distinct label, at index 6, is preceded by an HTML line
                    // break. The first six therefore share one line, and all later labels follow
                    // on the next.
                    if (i != 6)
                    {
                        second_pinzhi.Append(list[i] + " ");
                    }
                    else
                    {
                        second_pinzhi.Append("</br>" + list[i] + " ");
                    }
                }
                // For example, the result could be "A,B,C,1.5L 2.0T ", where the engine part ends
                // with a space.
                return first_pinzhi + "," + second_pinzhi.ToString();
            }
            // With no models, this returns four empty comma-separated fields, the same field count
            // as the success result.
            return ",,,";
        }

        /// <summary>
        /// 获取车型参数的汇总
        /// </summary>
        /// <returns></returns>
        public Auto_Can_Shu Sele_Entity(int car_ID)
        {
            // Same lookup as Get_Entity, returning null when the ID is absent.
            var entity = objDB.Auto_CanShus.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return entity;
        }

        /// <summary>
        /// 用品牌查询一个车型
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public Auto_Can_Shu Sele_Canshu_Entity(int brand_ID)
        {
            // Same unordered first-match lookup as Sele_top1.
            var entity = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID).FirstOrDefault();
            return entity;
        }
        /// <summary>
        /// Produces the engine-label part of Sele_Dealer_Entity, but only for in-production models.
        /// It returns an empty string when there are none.
        /// </summary>
        public string Sele_Pai_Liang(int brand_ID)
        {
            var entity = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).ToList();
            var strHtml = new StringBuilder();
            if (entity.Count > 0)
            {
                string[] engin_array = new string[entity.Count];
                for (int i = 0; i < entity.Count; i++)
                {
                    // The same first-token, first-seen, line-break-before-the-seventh rules apply
                    // as above.
                    engin_array[i] = entity[i].发动机.Split(' ')[0];
                }
                List<string> list = new List<string>();

                for (int i = 0; i < engin_array.Length; i++)
                {
                    if (!list.Contains(engin_array[i]))
                    {
                        list.Add(engin_array[i]);
                    }
                }
                for (int i = 0; i < list.Count; i++)
                {
                    if (i != 6)
                    {
                        strHtml.Append(list[i] + " ");
                    }
                    else
                    {
                        strHtml.Append("</br>" + list[i] + " ");
                    }

                }
            }

            return strHtml.ToString();
        }



        public List<Auto_Can_Shu> Sele_Car_Can_Shu_No(int brand_ID)
        {
            // In-production models of the brand, newest Year first.
            var canshu_list_temp = objDB.Auto_CanShus.Where(c => c.Brand_ID == brand_ID && c.If_Make == true).OrderByDescending(c => c.Year).ToList();

            List<Auto_Can_Shu> list_can = new List<Auto_Can_Shu>();
            if (canshu_list_temp != null)
            {
            foreach (var canshu in canshu_list_temp)
            {
                // One photo query per model, so the number of queries grows with the model count.
                var photo_list = objDB.Auto_Photos.Where(c => c.Car_ID == canshu.Car_ID).ToList();
                if (photo_list.Count > 0)
                {
                    // Brand_ID on each returned entity is overwritten with its photo count.
                    // Callers read the count from that property, and the entities stay attached to
                    // the shared context.
                    canshu.Brand_ID = photo_list.Count;
                    // Models with no photos are left out, so the returned list can be shorter than
                    // the brand's model list.
                    list_can.Add(canshu);
                }
            }
            }
            
            return list_can;

        }


        //参数图片
        public List<int> Sele_Photo_By_Type_No(int Brand_ID)
        {
            // The six Postion_Type values fix the order of the result: index 0 is the count for
            // "waiguan", index 5 for "huodong".
            List<string> list_type_name = new List<string>() { "waiguan", "zhongkong", "zuoyi", "xijie", "guanfang", "huodong" };
            List<int> list_photo = new List<int>();
            int count;
            List<Auto_Photo> photo_list;

            // Covers every model of the brand, regardless of production state.
            var list_can = objDB.Auto_CanShus.Where(c => c.Brand_ID == Brand_ID).ToList();

            foreach (var s in list_type_name)
            {
                count = 0;
                foreach (var can in list_can)
                {
                    // One query per type per model. For example, 3 models need 18 queries, and
                    // their counts are summed per type.
                    photo_list = objDB.Auto_Photos.Where(c => c.Car_ID == can.Car_ID && c.Postion_Type == s).ToList();
                    count = count + photo_list.Count;
                }
                list_photo.Add(count);
            }

            return list_photo;

        }


        /// <summary>
        /// Returns models in the same order and number as the input IDs. An ID with no row adds a
        /// null entry, and a non-numeric entry throws from Convert.ToInt32.
        /// </summary>
        public List<Auto_Can_Shu> Sele_Can_Shu_By_List(string[] car_IDs)
        {
            List<Auto_Can_Shu> can_list = new List<Auto_Can_Shu>();
            foreach (var s in car_IDs)
            {
                var id = Convert.ToInt32(s);
                var canshu = objDB.Auto_CanShus.Where(c => c.Car_ID == id).FirstOrDefault();
                can_list.Add(canshu);
            }
            return can_list;
        }

        /// <summary>
        /// 检查参数表号码唯一
        /// </summary>
        /// <returns></returns>
        public bool Check_Car_No_IS_Same()
        {
            // Compares only row counts across the main set and the sixteen detail sets, not
            // whether their Car_ID values match one another.
            var a = objDB.Auto_CanShus.Count();
            var b = objDB.Auto_BianSuXiangs.Count();
            var c = objDB.Auto_BoLis.Count();
            var d = objDB.Auto_AnQuans.Count();
            var e = objDB.Auto_CaoKongs.Count();
            var f = objDB.Auto_CheLuns.Count();
            var g = objDB.Auto_CheShengs.Count();
            var h = objDB.Auto_DengGuangs.Count();
            var i = objDB.Auto_DiPans.Count();
            var j = objDB.Auto_Dian_Dong_Ji.Count();
            var k = objDB.Auto_DuoMeiTis.Count();
            var l = objDB.Auto_FaDongJis.Count();
            var m = objDB.Auto_GaoKeJis.Count();
            var n = objDB.Auto_KongTiaos.Count();
            var o = objDB.Auto_NeiPeiZhis.Count();
            var p = objDB.Auto_WaiPeiZhis.Count();
            var q = objDB.Auto_ZuoYis.Count();
            // True only when all sixteen detail counts equal the main count.
            if (a == b && a == c && a == d && a == e && a == f && a == g && a == h && a == i && a == j && a == k && a == l && a == m && a == n && a == o && a == p && a == q)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 车型删除操作中的删除分类
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public bool Caiji_Dele(int car_ID)
        {
            // Looks up rows by their Car_ID property rather than by key. The first row found in
            // each of the seventeen sets is staged for removal.
            var S1 = objDB.Auto_CanShus.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S2 = objDB.Auto_AnQuans.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S3 = objDB.Auto_BianSuXiangs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S4 = objDB.Auto_BoLis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S5 = objDB.Auto_CaoKongs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S6 = objDB.Auto_CheLuns.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S7 = objDB.Auto_CheShengs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S8 = objDB.Auto_DengGuangs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S9 = objDB.Auto_DiPans.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S10 = objDB.Auto_Dian_Dong_Ji.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S11 = objDB.Auto_DuoMeiTis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S12 = objDB.Auto_FaDongJis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S13 = objDB.Auto_GaoKeJis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S14 = objDB.Auto_KongTiaos.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S15 = objDB.Auto_NeiPeiZhis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S16 = objDB.Auto_WaiPeiZhis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            var S17 = objDB.Auto_ZuoYis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            if (S1 != null) { objDB.Auto_CanShus.Remove(S1); } if (S2 != null) { objDB.Auto_AnQuans.Remove(S2); } if (S3 != null) { objDB.Auto_BianSuXiangs.Remove(S3); }
            if (S4 != null) { objDB.Auto_BoLis.Remove(S4); } if (S5 != null) { objDB.Auto_CaoKongs.Remove(S5); } if (S6 != null) { objDB.Auto_CheLuns.Remove(S6); } if (S7 != null) { objDB.Auto_CheShengs.Remove(S7); }
            if (S8 != null) { objDB.Auto_DengGuangs.Remove(S8); } if (S9 != null) { objDB.Auto_DiPans.Remove(S9); } if (S10 != null) { objDB.Auto_Dian_Dong_Ji.Remove(S10); } if (S11 != null) { objDB.Auto_DuoMeiTis.Remove(S11); }
            if (S12 != null) { objDB.Auto_FaDongJis.Remove(S12); } if (S13 != null) { objDB.Auto_GaoKeJis.Remove(S13); } if (S14 != null) { objDB.Auto_KongTiaos.Remove(S14); } if (S15 != null) { objDB.Auto_NeiPeiZhis.Remove(S15); }
            if (S16 != null) { objDB.Auto_WaiPeiZhis.Remove(S16); } if (S17 != null) { objDB.Auto_ZuoYis.Remove(S17); }
            // All removals commit in one save. If nothing matched, the save writes zero rows and
            // the method still returns true.
            objDB.SaveChanges();
            // The return value does not reflect how many rows were deleted. Only an exception from
            // SaveChanges keeps it from returning true.
            return true;
        }
    }
}
