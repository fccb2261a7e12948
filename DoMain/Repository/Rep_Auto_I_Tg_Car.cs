/*
 * Reads and writes Auto_I_Tg_Cars rows through a single Soltato_DB context held by each repository
 * instance, and joins each row's Brand_ID to Auto_Car_Brands to get display names. Add, Update,
 * Update_All and Dele save to the database at once and report success as "SaveChanges wrote at
 * least one row". The read methods mostly order by Rank. Their results come back as entities, as a
 * hand-built JSON string for a 15-row admin page, or as dropdown data (SelectListItem lists or raw
 * option/select markup).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.DB_Context;
using DoMain.Models;

namespace DoMain.Repository
{
    public class Rep_Auto_I_Tg_Car : IRep_Auto_I_Tg_Car
    {
        /// <summary>
        /// Every method of one instance shares this context, so entities loaded by one call stay
        /// tracked and are reused by later calls on the same instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        #region 添加车款信息
        public bool Add(Auto_I_Tg_Car car)
        {
            objDB.Auto_I_Tg_Cars.Add(car);
            objDB.Entry(car).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, so any positive count is reported as
            // success.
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

        #region 更新车款信息
        public bool Update(Auto_I_Tg_Car car)
        {
            // First throws InvalidOperationException when no row has this Tg_ID. Only the four
            // fields below are copied, so other columns such as Count keep their stored values.
            Auto_I_Tg_Car addcar = objDB.Auto_I_Tg_Cars.First(ID => ID.Tg_ID == car.Tg_ID);
            addcar.Brand_ID = car.Brand_ID;
            addcar.Pid = car.Pid;
            addcar.Pid2 = car.Pid2;
            addcar.Rank = car.Rank;

            objDB.Auto_I_Tg_Cars.Add(addcar);
            // Setting the state to Modified after the Add call makes SaveChanges issue an UPDATE
            // for the loaded row instead of an INSERT.
            objDB.Entry(addcar).State = System.Data.Entity.EntityState.Modified;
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

        #region 查询该页(后台)
        /// <summary>
        /// 查询该页(后台)
        /// </summary>
        /// <param name="pageindex">控制器传过来的页码</param>
        /// <returns>json格式字符串</returns>
        public string Sele_Admin(int pageindex)
        {
            //设定显示初始索引位置
            int index_c = 0;
            if (pageindex != 1)
            {
                // Skip offset for 15 rows per page; for example page 3 skips 30 rows.
                index_c = (pageindex - 1) * 15;
            }

            //查询结果 
            var lst = from c in objDB.Auto_I_Tg_Cars
                      orderby c.Rank
                      select c;

            #region 读取出数据相关信息
            //获取总记录数
            var str = lst.Count();

            var str_json = "";
            if (str > 0)
            {
                str_json = "[";

                if (str > 15)
                {
                    #region 分割界限 第一组
                    //计算页数
                    double aa_c = Convert.ToDouble(str) / 15;
                    // Convert.ToInt32 rounds to nearest, so the check below turns it into a
                    // ceiling. With 47 rows, 3.13 rounds to 3 and is bumped to 4; with 55 rows,
                    // 3.67 already rounds to 4.
                    int count_c = Convert.ToInt32(aa_c);
                    if (aa_c > count_c)
                    {
                        count_c = count_c + 1;
                    }

                    // Each object repeats the total row count and page count, so the caller can
                    // read paging data from any element.
                    foreach (var item in lst.Skip(index_c).Take(15))
                    {
                        //通过品牌ID查询名称
                        var item_brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                        var Brand_Name = item_brand.Brand_Name;
                        str_json += "{\"Tg_ID\":\"" + item.Tg_ID + "\",\"Brand_Name\":\"" + Brand_Name + "\"," +
                                     "\"Count_c\":\""+item.Count+"\",\"Rank\":\""+item.Rank+ "\",\"count\":\""+str+"\"," +
                                     "\"pagecount\":\"" + count_c + "\"},";
                    }
                    #endregion
                }
                else
                {
                    #region 只有一页数据的情况
                    // With 15 rows or fewer, pageindex is ignored and every row is returned with
                    // pagecount 1.
                    foreach (var item in lst)
                    {
                        //获取父ID关联的品牌名称
                        var item_pid = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                        var Brand_Name = item_pid.Brand_Name;
                        str_json += "{\"Tg_ID\":\"" + item.Tg_ID + "\",\"Brand_Name\":\"" + Brand_Name + "\"," +
                                      "\"Count_c\":\"" + item.Count + "\",\"Rank\":\"" + item.Rank + "\",\"count\":\"" + str + "\"," +
                                      "\"pagecount\":\"1\"},";
                    }
                    #endregion
                }

                // Removes the comma left after the last object; a page past the last one wrote
                // none.
                if (str_json.EndsWith(",")) { str_json = str_json.Substring(0, str_json.Length - 1); }
                str_json += "]";
            }
            else
            {
                // With no rows, the array holds a single object carrying only pagecount 0.
                str_json = "[{\"pagecount\":\"0\"}]";
            }

            #endregion

            return str_json;
        }
        #endregion

        #region 删除车款信息
        public bool Dele(int Tg_ID)
        {
            // Throws InvalidOperationException if the ID is absent. Marking the entity Deleted
            // makes SaveChanges issue a DELETE.
            Auto_I_Tg_Car car = objDB.Auto_I_Tg_Cars.First(ID => ID.Tg_ID == Tg_ID);
            objDB.Auto_I_Tg_Cars.Add(car);
            objDB.Entry(car).State = System.Data.Entity.EntityState.Deleted;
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

        #region 批量更新(选择显示)

        /// <summary>
        /// 批量更新(选择显示) 
        /// </summary>
        /// <param name="str_ID">字符串数组（数组中包含 ID）</param>
        public bool Update_All(string[] str_ID)
        {
            // True if at least one entry saved a change; false if every entry was skipped or saved
            // nothing.
            bool result = false;
            for (int i = 0; i < str_ID.Length; i++)
            {
                // Each entry is "id|rank"; for example "12|3" sets Rank of Tg_ID 12 to 3. An entry
                // without '|' throws IndexOutOfRangeException at strs[1].
                string[] strs = str_ID[i].Split('|');
                // Entries whose first part is empty or "on" are skipped.
                if (strs[0] != "" && strs[0] != "on")
                {
                    int tg_ID = Convert.ToInt32(strs[0]);
                    int istrue_c = Convert.ToInt32(strs[1]);
                    //查询是否存在
                    Auto_I_Tg_Car adincar  = objDB.Auto_I_Tg_Cars.First(ID => ID.Tg_ID == tg_ID);
                    adincar.Rank = istrue_c;
                    objDB.Auto_I_Tg_Cars.Add(adincar);
                    objDB.Entry(adincar).State = System.Data.Entity.EntityState.Modified;

                    // Saving per entry means entries already processed stay saved if a later entry
                    // throws.
                    if (objDB.SaveChanges() > 0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        #endregion

        #region 根据tg_ID查询车型信息
        public Auto_I_Tg_Car Sele_By_ID(int tg_ID)
        {
            // Throws InvalidOperationException when no row has this Tg_ID.
            Auto_I_Tg_Car addcar = objDB.Auto_I_Tg_Cars.First(ID => ID.Tg_ID == tg_ID);
            return addcar;
        }
        #endregion

        #region 查询车款达到多少条
        public int Get_Count(int brand_ID)
        {
            var lst = from c in objDB.Auto_I_Tg_Cars
                      where c.Brand_ID == brand_ID
                      select c;
            // Returns 0 when the brand has no rows.
            return lst.Count();
        }
        #endregion

        #region 查询所有品牌
        public List<SelectListItem> Sele_Tg_Car()
        {
            List<SelectListItem> lst_s = new List<SelectListItem>();
            var lst = objDB.Auto_I_Tg_Cars.OrderBy(c => c.Rank).ToList();
            // The first item is a preselected placeholder with an empty value.
            SelectListItem sl_all = new SelectListItem() { Selected = true, Value = "", Text = "≡ 请选择车系 ≡" };
            lst_s.Add(sl_all);

            foreach (var item in lst)
            {
                SelectListItem sl = new SelectListItem();
                // FirstOrDefault yields null for a missing brand, and the next line then throws
                // NullReferenceException.
                var item_brand = objDB.Auto_Car_Brands.Where(c=>c.Brand_ID == item.Brand_ID).FirstOrDefault();
                sl.Text = item_brand.Brand_Name;
                // The option value is the brand ID, not Tg_ID.
                sl.Value = item_brand.Brand_ID.ToString();
                sl.Selected = false;
                lst_s.Add(sl);
            }
            return lst_s;
        }
        #endregion

        #region 查新关联品牌

        public string Sele_Tg_Car_By_Pid(int Pid)
        {
            var lst = objDB.Auto_I_Tg_Cars.Where(c=>c.Pid == Pid).OrderBy(c=>c.Rank).ToList();
            StringBuilder sb = new StringBuilder();
            // Returns only option elements, starting with an empty-valued placeholder, for the
            // caller to place inside its own select.
            sb.Append("<option value=\"\">≡  请选择车型 ≡ </option>");
            foreach (var item in lst)
            {
                var item_brand = objDB.Auto_Car_Brands.Where(c=>c.Brand_ID == item.Brand_ID).FirstOrDefault();
                // Text here is appended as-is, unlike Sele_Brand, which writes option text through
                // WriteEncodedText.
                sb.Append("<option value=" + item.Brand_ID + ">" + item_brand.Brand_Name + "</option>");
            }
            return sb.ToString();
        }
        #endregion

        #region 查询latest_brand中车系用到的品牌
        /// <summary>
        /// Renders a complete select named Pid_bm listing the parent brands (the brand whose
        /// Brand_ID equals each row's brand Pid), without duplicates, in first-seen Rank order.
        /// </summary>
        public string Sele_Brand()
        {
            List<string> lst_brand = new List<string>();
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter htw = new System.Web.UI.HtmlTextWriter(sw);
            //查询数据库
            var lst = from c in objDB.Auto_I_Tg_Cars
                      orderby c.Rank
                      select c;

            htw.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Id, "Pid_bm");
            htw.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Name, "Pid_bm");
            htw.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Select);

            //初始化
            htw.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            htw.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            htw.WriteEncodedText("≡ 请选择品牌 ≡");
            htw.RenderEndTag();


            foreach (var item in lst)
            {
                //获取品牌
                var brand = objDB.Auto_Car_Brands.Where(d => d.Brand_ID == item.Brand_ID).FirstOrDefault();
                //通过父节点查询
                var brand1 = objDB.Auto_Car_Brands.Where(d => d.Brand_ID == brand.Pid).FirstOrDefault();
                // Deduplicates on the combined "id,name" string, which keeps the first-seen order.
                if (!lst_brand.Contains(brand1.Brand_ID.ToString() + "," + brand1.Brand_Name))
                {
                    lst_brand.Add(brand1.Brand_ID.ToString() + "," + brand1.Brand_Name);
                }
            }

            //输出品牌选项
            for (int i = 0; i < lst_brand.Count; i++)
            {
                //抓取数据
                string[] strstr = lst_brand[i].Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
                htw.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, strstr[0].ToString());
                htw.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                htw.WriteEncodedText(strstr[1].ToString());
                htw.RenderEndTag();
            }

            // Closes the select opened above; the RenderBeginTag/RenderEndTag calls must stay
            // paired.
            htw.RenderEndTag();

            // InnerWriter is the StringWriter created at the start, which holds the rendered
            // markup.
            return htw.InnerWriter.ToString();
        }
        #endregion

        #region 查询所有的latest_brand中的车系
        public List<Auto_I_Tg_Car> Auto_I_Tg_Car_list()
        {
            // Returns every row ordered by Rank; the list is empty when the table is.
            var lst = objDB.Auto_I_Tg_Cars.OrderBy(c => c.Rank).ToList();
            return lst;
        }
        #endregion

        #region 通过父ID查询对应的latest_brand中的车系
        public List<Auto_I_Tg_Car> Auto_I_Tg_Car_pid2(int pid2)
        {
            // Returns an empty list when no row has this Pid2.
            var lst = objDB.Auto_I_Tg_Cars.Where(c=>c.Pid2 == pid2).OrderBy(c => c.Rank).ToList();
            return lst;
        }
        #endregion

        #region 查询父ID查询对应的latest_brand中的车系
        public List<Auto_I_Tg_Car> Auto_I_Tg_Car_Pid(int pid)
        {
            // Returns an empty list when no row has this Pid.
            var lst = objDB.Auto_I_Tg_Cars.Where(c => c.Pid == pid).OrderBy(c => c.Rank).ToList();
            return lst;
        }
        #endregion

        #region 通过品牌ID查询品牌信息（前台需要）
        public Auto_I_Tg_Car Sele_By_Brand_ID(int Brand_ID)
        {
            // With no ordering, which of several rows sharing a Brand_ID is returned is up to the
            // database; First throws when none match.
            Auto_I_Tg_Car addcar = objDB.Auto_I_Tg_Cars.First(ID => ID.Brand_ID == Brand_ID);
            return addcar;
        }
        #endregion
    }
}
