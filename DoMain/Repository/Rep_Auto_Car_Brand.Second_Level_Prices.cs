/*
 * Reads the brand tree in Auto_Car_Brands, where each row points to its parent through Pid, and
 * the model rows in Auto_CanShus, all through the shared objDB context. It turns the results into
 * form pieces: SelectListItem lists, HTML option or select markup, and JSON-style array text built
 * by string concatenation. Each method runs its own query and keeps no state between calls, so
 * they can be called in any order. FirstLetter is a pure lookup that touches no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public partial class Rep_Auto_Car_Brand : IRepository.IRep_Auto_Car_Brand
    {
        /// <summary>
        /// 获得区位码对应的拼音首字母
        /// </summary>
        /// <param name="nCode">区位码</param>
        /// <returns>首字母</returns>
        public string FirstLetter(int nCode)
        {
            // The checks run in ascending order over adjacent half-open ranges, so exactly one
            // range can match; for example, 1700 fails the first test and falls in [1637,1833),
            // giving "B". No range returns I, U or V.
            if (nCode >= 1601 && nCode < 1637) return "A";
            if (nCode >= 1637 && nCode < 1833) return "B";
            if (nCode >= 1833 && nCode < 2078) return "C";
            if (nCode >= 2078 && nCode < 2274) return "D";
            if (nCode >= 2274 && nCode < 2302) return "E";
            if (nCode >= 2302 && nCode < 2433) return "F";
            if (nCode >= 2433 && nCode < 2594) return "G";
            if (nCode >= 2594 && nCode < 2787) return "H";
            if (nCode >= 2787 && nCode < 3106) return "J";
            if (nCode >= 3106 && nCode < 3212) return "K";
            if (nCode >= 3212 && nCode < 3472) return "L";
            if (nCode >= 3472 && nCode < 3635) return "M";
            if (nCode >= 3635 && nCode < 3722) return "N";
            if (nCode >= 3722 && nCode < 3730) return "O";
            if (nCode >= 3730 && nCode < 3858) return "P";
            if (nCode >= 3858 && nCode < 4027) return "Q";
            if (nCode >= 4027 && nCode < 4086) return "R";
            if (nCode >= 4086 && nCode < 4390) return "S";
            if (nCode >= 4390 && nCode < 4558) return "T";
            if (nCode >= 4558 && nCode < 4684) return "W";
            if (nCode >= 4684 && nCode < 4925) return "X";
            if (nCode >= 4925 && nCode < 5249) return "Y";
            if (nCode >= 5249 && nCode < 5590) return "Z";
            // Codes below 1601 or at or above 5590 match no range and get an empty string, so
            // callers must handle an empty result.
            return "";
        }
        /// <summary>
        /// 绑定品牌下拉框
        /// </summary>
        /// <returns>下拉项列表</returns>
        public List<SelectListItem> Sele_Brand_List_Third(int brand_ID)
        {
            //品牌详情
            var Brand_List_one = (
                from c in this.objDB.Auto_Car_Brands
                where c.Pid == brand_ID
                orderby c.Brand_Pin_Yin
                select new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID }
                );
            // Walks two levels down from brand_ID: children are sorted by Brand_Pin_Yin, and only
            // their own children, sorted by Rank, become items. The middle level never appears in
            // the list.
            List<SelectListItem> list_one = new List<SelectListItem>();
            foreach (var item_one in Brand_List_one)
            {
                // This inner query runs once for each child of brand_ID, so grandchildren stay
                // grouped under their parent's pinyin order.
                var Brand_List_two = (
               from c in this.objDB.Auto_Car_Brands
               where c.Pid == item_one.Brand_ID
               orderby c.Rank
               select new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID }
               );

                // A child with no children of its own adds nothing; if brand_ID has no children,
                // or none of them do, the list is empty.
                foreach (var item_two in Brand_List_two)
                {
                    SelectListItem select = new SelectListItem();
                    select.Text = item_two.Brand_Name;
                    select.Value = item_two.Brand_ID.ToString();
                    list_one.Add(select);
                }
            }
            return list_one;
        }
        /// <summary>
        /// 统计指定类型的品牌数量
        /// </summary>
        /// <param name="brand_type">品牌类型</param>
        /// <returns>数量</returns>
        public int Brand_count(int brand_type)
        {
            // Count() is translated into one counting query, so no rows are loaded; a type with no
            // brands gives 0.
            int Brand_count = (
                from c in this.objDB.Auto_Car_Brands
                where c.Brand_Type == brand_type
                select c
                ).Count();
            return Brand_count;
        }

        /// <summary>
        /// option
        /// </summary>
        public string Sele_Brand_Seconde_bya_brand_ID(int brand_id)
        {
            StringBuilder sb = new StringBuilder();
            // The placeholder option has an empty value, so submitting it sends an empty string.
            // Only children with IfMake equal to 0 follow it, in Rank order.
            sb.Append("<option value=\"\">≡ 请选择车系 ≡</option>");
            //车系
            IQueryable<Auto_Car_Brand> Brand_List_Second = this.objDB.Auto_Car_Brands.Where(c => c.IfMake == 0).OrderBy(c => c.Rank).Where(c => c.Pid == brand_id);
            foreach (var second_item in Brand_List_Second)
            {
                sb.Append("<option value=" + second_item.Brand_ID + ">" + second_item.Brand_Name + "</option>");
            }
            return sb.ToString();
        }

        public string Sele_Brand_Seconde_bya_brand_ID_pp(int brand_id)
        {
            // Same query and markup as Sele_Brand_Seconde_bya_brand_ID but with no placeholder, so
            // a brand without matching children yields an empty string.
            StringBuilder sb = new StringBuilder();
            //车系
            IQueryable<Auto_Car_Brand> Brand_List_Second = this.objDB.Auto_Car_Brands.Where(c => c.IfMake == 0).OrderBy(c => c.Rank).Where(c => c.Pid == brand_id);
            foreach (var second_item in Brand_List_Second)
            {
                sb.Append("<option value=" + second_item.Brand_ID + ">" + second_item.Brand_Name + "</option>");
            }
            return sb.ToString();
        }

        public string Sele_Brand_Seconde_bya_brand_ID_Make(int brand_id)
        {
            // Unlike the two methods above, this has no IfMake filter, so every child of brand_id
            // is listed in Rank order after the placeholder.
            StringBuilder sb = new StringBuilder();
            sb.Append("<option value=\"\">≡ 请选择车系 ≡</option>");
            //车系
            var Brand_List_Second = this.objDB.Auto_Car_Brands.Where(c => c.Pid == brand_id).OrderBy(c => c.Rank);
            foreach (var second_item in Brand_List_Second)
            {
                sb.Append("<option value=" + second_item.Brand_ID + ">" + second_item.Brand_Name + "</option>");
            }
            return sb.ToString();
        }

        public string Sele_Brand_Seconde_bya_brand_ID_Selected(int brand_id, int Pid)
        {
            StringBuilder sb = new StringBuilder();
            // Builds a whole select element named "brand" rather than bare options. Its children
            // come from Pid, and brand_id only marks which one is pre-selected.
            sb.Append("<select id=\"brand\" name=\"brand\" datatype=\"*\" nullmsg=\"车系不能为空\" ><option value=\"\">≡ 请选择车系 ≡</option>");
            //车系
            IQueryable<Auto_Car_Brand> Brand_List_Second = this.objDB.Auto_Car_Brands.Where(c => c.IfMake == 0).OrderBy(c => c.Rank).Where(c => c.Pid == Pid);
            foreach (var second_item in Brand_List_Second)
            {
                // If no child's Brand_ID equals brand_id, nothing carries the selected attribute,
                // and the browser shows the first option, which is the placeholder.
                if (second_item.Brand_ID == brand_id)
                {
                    sb.Append("<option selected=\"selected\" value=" + second_item.Brand_ID + ">" + second_item.Brand_Name + "</option>");
                }
                else
                {
                    sb.Append("<option value=" + second_item.Brand_ID + ">" + second_item.Brand_Name + "</option>");
                }
            }
            sb.Append("</select>");
            return sb.ToString();
        }

        /// <summary>
        /// 转换输出指导价
        /// </summary>
        public string Sele_Car_Price(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            // Output is an array of objects, newest Year first and then highest 厂商指导价, limited to
            // rows of brand_ID with If_Make set.
            sb.Append("[");
            var model_list = (
                from c in this.objDB.Auto_CanShus where c.Brand_ID == brand_ID && c.If_Make == true orderby c.Year descending, c.厂商指导价 descending
                select new { price = c.厂商指导价, Brand_Name = c.车型名称, ID = c.Car_ID }
                );
            // Count() runs its own query before the loop runs the select again; the total is then
            // repeated as "pagecount" in every object.
            int count = model_list.Count();
            // With no rows the result is [{"pagecount":"0"}]: the opening bracket is already in
            // sb, so only the object and the closing bracket are added.
            if (count > 0)
            {
                foreach (var mm in model_list)
                {
                    sb.Append("{\"pagecount\":\"" + count.ToString() + "\",\"Car_ID\":\"" + mm.ID + "\",\"Brand_Name\":\"" + mm.Brand_Name + "\",\"brand_price\":\"" + mm.price + "\"},");
                }
                // Drops the comma after the last object. This is only reached when count > 0, so
                // at least one object and one comma exist.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
            }
            else { sb.Append("{\"pagecount\":\"0\"}]"); }
            return sb.ToString();
        }

        /// <summary>
        /// 转换输出指导价
        /// </summary>
        public string Sele_Car_Price_All(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            var model_list = (
                from c in this.objDB.Auto_CanShus
                where c.Brand_ID == brand_ID && c.If_Make == true
                orderby c.Year descending, c.厂商指导价 descending
                select new { price = c.厂商指导价, Brand_Name = c.车型名称, ID = c.Car_ID }
                );
            // Query, ordering and output are identical to Sele_Car_Price.
            int count = model_list.Count();
            if (count > 0)
            {
                foreach (var mm in model_list)
                {
                    sb.Append("{\"pagecount\":\"" + count.ToString() + "\",\"Car_ID\":\"" + mm.ID + "\",\"Brand_Name\":\"" + mm.Brand_Name + "\",\"brand_price\":\"" + mm.price + "\"},");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
            }
            else { sb.Append("{\"pagecount\":\"0\"}]"); }
            return sb.ToString();
        }

        /// <summary>
        /// 转换输出指导价
        /// </summary>
        public string Sele_Car_Price_All_2car(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            // The only difference from Sele_Car_Price_All is that If_Make is not filtered, so
            // every model row of the brand is included.
            var model_list = (
                from c in this.objDB.Auto_CanShus
                where c.Brand_ID == brand_ID
                orderby c.Year descending, c.厂商指导价 descending
                select new { price = c.厂商指导价, Brand_Name = c.车型名称, ID = c.Car_ID }
                );
            int count = model_list.Count();
            if (count > 0)
            {
                foreach (var mm in model_list)
                {
                    sb.Append("{\"pagecount\":\"" + count.ToString() + "\",\"Car_ID\":\"" + mm.ID + "\",\"Brand_Name\":\"" + mm.Brand_Name + "\",\"brand_price\":\"" + mm.price + "\"},");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]");
            }
            else { sb.Append("{\"pagecount\":\"0\"}]"); }
            return sb.ToString();
        }

        /// <summary>
        /// 转换输出指导价
        /// </summary>
        public string Sele_Dealer_Car_Price(int pageindex, int brand_ID)
        {
            // Pages hold 15 rows. Page 1 starts at 0 and page 3 starts at (3 - 1) * 15 = 30.
            int startindex = 0;
            if (pageindex != 1)
            {
                startindex = (pageindex - 1) * 15;
            }
            var model_list = (
                from c in this.objDB.Auto_CanShus
                where c.Brand_ID == brand_ID && c.If_Make == true
                orderby c.Year descending, c.厂商指导价 descending
                select new { price = c.厂商指导价, Brand_Name = c.车型名称, ID = c.Car_ID }
                );
            int count = model_list.Count();
            StringBuilder sb = new StringBuilder();
            if (count > 0)
            {
                sb.Append("[");
                // With 15 or fewer rows, all of them are returned with pagecount 1 and pageindex
                // is ignored.
                if (count > 15)
                {
                    // This computes the ceiling of count / 15. For 31 rows, 2.07 converts to 2
                    // and, being larger, is bumped to 3. For 38 rows, 2.53 already rounds to 3 and
                    // stays 3. For 30 rows, it stays exactly 2.
                    double page = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(page);
                    if (page > pagecount) { pagecount++; }
                    // Skip and Take are applied to the ordered query, so the page is cut after the
                    // Year and price sort.
                    var new_list = model_list.Skip(startindex).Take(15);
                    foreach (var mm in new_list)
                    {
                        sb.Append("{\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\",\"Car_ID\":\"" + mm.ID + "\",\"Brand_Name\":\"" + mm.Brand_Name + "\",\"brand_price\":\"" + mm.price + "\"},");
                    }
                }
                else
                {
                    foreach (var mm in model_list)
                    {
                        sb.Append("{\"count\":\"" + count + "\",\"pagecount\":\"1\",\"Car_ID\":\"" + mm.ID + "\",\"Brand_Name\":\"" + mm.Brand_Name + "\",\"brand_price\":\"" + mm.price + "\"},");
                    }
                }
                // A page index past the last page makes new_list empty, so sb holds only "[". This
                // check then leaves it alone, and the result is "[]".
                if (sb[sb.Length - 1] == ',') { sb.Remove(sb.Length - 1, 1); }
                sb.Append("]");
            }
            else { sb.Append("[{\"pagecount\":\"0\"}]"); }
            return sb.ToString();
        }

        ///<summary>
        ///获得对象
        ///</summary>
        ///<param name="brand_ID">品牌ID</param>
        ///<returns>对象</returns>
        public Auto_Car_Brand Get_Entity(int brand_ID)
        {
            // FirstOrDefault returns null when no brand has this Brand_ID, so callers must check
            // for null before using the result.
            var Auto_Car_Brand = (
                from u in objDB.Auto_Car_Brands
                where u.Brand_ID == brand_ID
                select u).FirstOrDefault();
            return Auto_Car_Brand;
        }
    }
}
