/*
 * Reads and writes Auto_Special records through one Entity Framework context. Create, update,
 * delete and view-count calls change the tracked entity and then call SaveChanges, returning true
 * when at least one row was written. The front-end list methods return typed lists. The back-end
 * list methods return hand-built JSON array strings with 15-row paging, an edit URL per record,
 * and a class name found through the record's template. JsonEscape makes every free-text value
 * safe inside those strings and inside the photo-list HTML fragment. Every method shares the
 * context field, so entities loaded by one call stay tracked for later calls on the same
 * repository instance.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Text;
using System.Data;
using System.Data.Entity;
namespace DoMain.Repository
{
    public class Rep_Auto_Special : IRep_Auto_Special
    {
        /// <summary>
        /// One context per repository instance, created with the object and used by every method;
        /// entities it loads stay tracked for the life of this instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 添加专题
        /// </summary>
        /// <param name="entity">传入实体参数</param>
        /// <returns>bool</returns>
        public bool Add(Models.Auto_Special entity)
        {
            objDB.Auto_Specials.Add(entity);
            // Marks the entity Added explicitly, so SaveChanges issues an insert; SaveChanges
            // returns the number of rows written, which becomes the bool result.
            objDB.Entry(entity).State = EntityState.Added;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        /// <summary>
        /// 按推荐状态查询最新专题
        /// </summary>
        /// <param name="count">查询数量</param>
        /// <param name="if_good">是否推荐</param>
        /// <returns>对象集合</returns>
        public List<Auto_Special> Sele_Special_By_ID(int count, bool if_good)
        {
            // Filtering, newest-first ordering and Take run in the database; count limits the
            // rows, and a count of 0 yields an empty list.
            var query = objDB.Auto_Specials.Where(c => c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Take(count);
              // The projection selects only five columns; the loop below copies them into new
              // Auto_Special objects, so every other property of the returned models keeps its
              // default value.
              var  obj = query.Select( m=> new {m.Template_ID,m.Special_ID,m.Special_Name,m.Special_Pic,m.Special_Short_Name}).AsQueryable();
            // obj.Count() runs its own count query before the foreach runs the select; the result
            // only sets the list's initial capacity.
            List<Auto_Special> entitys= new List<Auto_Special>(obj.Count());
               foreach (var item in obj)
                {
                    Auto_Special model = new Auto_Special();
                    model.Special_ID = item.Special_ID;
                    model.Special_Name = item.Special_Name;
                    model.Special_Pic = item.Special_Pic;
                    model.Special_Short_Name = item.Special_Short_Name;
                    model.Template_ID = item.Template_ID;
                    entitys.Add(model);
                }
            return entitys;
        }

        /// <summary>
        /// 查询专题数据
        /// </summary>
        /// <param name="Template_ID">传入模板ID</param>
        /// <param name="total">传入总数据量</param>
        /// <param name="pageindex">传入页码数</param>
        /// <param name="count">传入每页数据量</param>
        /// <returns>列表</returns>
        public List<Auto_Special> Sele_Special_list(string Template_ID, out int total, int pageindex, int count)
        {
            // Rows to skip before the requested page: pageindex 3 with count 10 gives (3-1)*10 =
            // 20, and pageindex 1 gives 0.
            int Skip = 0;//间隔数
            if (pageindex != 1)
            { Skip = (pageindex - 1) * count; }
            // Loads every record into memory, newest first, so the template filter, the total and
            // the paging below all run in memory.
            List<Auto_Special> c = objDB.Auto_Specials.OrderByDescending(k => k.Create_Time).ToList();
            // An empty Template_ID means no filter; "1" matches templates 1 and 4; any other
            // string is parsed as a number and Convert.ToInt32 throws FormatException if it is not
            // numeric.
            if (Template_ID != "")
            {
                if (Template_ID != "1")
                {
                    int intTemplate_ID = Convert.ToInt32(Template_ID);
                    c = c.Where(ID => ID.Template_ID == intTemplate_ID).ToList();
                }
                else
                {
                    c = c.Where(ID => ID.Template_ID == 1 || ID.Template_ID == 4).ToList();
                }
            }
            // total is the filtered count before paging, so callers can compute page numbers from
            // it.
            total = c.Count;
            c = c.Skip(Skip).Take(count).ToList();
            return c;
        }
        /// <summary>
        /// 修改专题
        /// </summary>
        /// <param name="entity">传入专题实体</param>
        /// <returns>bool</returns>
        public bool Update(Auto_Special entity)
        {
            // Loads the tracked row by Special_ID; if none exists, entitys is null and the next
            // assignment throws NullReferenceException.
            Auto_Special entitys = objDB.Auto_Specials.FirstOrDefault(c => c.Special_ID == entity.Special_ID);
            entitys.Car_ID = entity.Car_ID;
            entitys.Company_ID = entity.Company_ID;
            entitys.Main_Pic = entity.Main_Pic;
            entitys.Special_Flv_Path = entity.Special_Flv_Path;
            entitys.Special_Head_Pic = entity.Special_Head_Pic;
            entitys.Special_Head_Word = entity.Special_Head_Word;
            entitys.Special_META_Description = entity.Special_META_Description;
            entitys.Special_META_Keywords = entity.Special_META_Keywords;
            entitys.Special_Name = entity.Special_Name;
            entitys.Special_Pic = entity.Special_Pic;
            entitys.Special_Short_Name = entity.Special_Short_Name;
            entitys.Special_Title = entity.Special_Title;
            entitys.Template_ID = entity.Template_ID;
            entitys.If_Good = entity.If_Good;
            entitys.Spcial_Ad = entity.Spcial_Ad;
            objDB.Auto_Specials.Add(entitys);
            // Forcing the state to Modified after Add makes SaveChanges write an update to the
            // existing row rather than insert a new one.
            objDB.Entry(entitys).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }
        /// <summary>
        /// 删除专题数据
        /// </summary>
        /// <param name="Special_ID">传入专题ID</param>
        /// <returns>bool</returns>
        public bool Dele(int Special_ID)
        {
            // A Special_ID with no matching row leaves entity null, and the following calls fail
            // with an exception instead of returning false.
            Auto_Special entity = objDB.Auto_Specials.FirstOrDefault(c => c.Special_ID == Special_ID);
            objDB.Auto_Specials.Add(entity);
            // The Deleted state makes SaveChanges issue the delete for this row.
            objDB.Entry(entity).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }

        /// <summary>
        /// 后台获得专题列表
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <returns>列表</returns>
        public string Sele_Admin(int pageindex)
        {

            // Page size is fixed at 15 here: pageindex 2 skips 15 rows.
            int Skip = 0;//间隔数
            if (pageindex != 1)
            { Skip = (pageindex - 1) * 15; }
            // The query stays in the database; Count issues a COUNT query, and each later foreach
            // re-runs the ordered select.
            var c = from C in objDB.Auto_Specials select C;
            c = c.OrderByDescending(C => C.Create_Time);
            int total = c.Count();
            string strdata = "";
            if (total > 0)
            {
                strdata = "[";
                // Paging applies only above 15 rows; with 15 or fewer, every row is returned,
                // pageindex is ignored and pagecount is written as 1.
                if (total > 15)
                {
                    // Page count is total/15 rounded up: Convert.ToInt32 rounds to nearest, so 31
                    // rows give 2.07 → 2, then 2.07 > 2 adds one for 3, while 38 rows give 2.53 →
                    // 3 with no increment.
                    double a = Convert.ToDouble(total) / 15;
                    int b = Convert.ToInt32(a);
                    if (a > b)
                    {
                        b += 1;
                    }
                    foreach (var item in c.Skip(Skip).Take(15))
                    {
                        string NavigateUrl = "";
                        // Template 1 links to the new-car editor, 2 to the company editor, and
                        // every other template, including 4, to the exhibition editor.
                        if (item.Template_ID == 1)
                        {
                            NavigateUrl = "News_Special_Newcar_Edit?ID=" + item.Special_ID;
                        }
                        else if (item.Template_ID == 2)
                        {
                            NavigateUrl = "News_Special_Company_Edit?ID=" + item.Special_ID;
                        }
                        else { NavigateUrl = "News_Special_Exhibition_Edit?ID=" + item.Special_ID; }
                        // Two extra queries per row resolve the class name through the template's
                        // Class_ID; if either lookup finds nothing, reading s.Class_ID or
                        // o.Item_Name throws.
                        Auto_Template_Special s = objDB.Auto_Template_Specials.FirstOrDefault(k => k.Template_ID == item.Template_ID);
                        Auto_Class o = objDB.Auto_Classs.FirstOrDefault(k => k.Class_ID == s.Class_ID);
                        // Each object repeats the overall count and pagecount, and numbers are
                        // written as JSON strings; Create_Time uses ToShortDateString, so its
                        // format follows the current culture.
                        strdata += "{\"Special_ID\":\"" + item.Special_ID + "\",\"url\":\"" + NavigateUrl + "\",\"Special_Name\":\"" + JsonEscape(item.Special_Name) + "\",\"Views\":\"" + item.Views + "\",\"Item_Name\":\"" + JsonEscape(o.Item_Name) + "\",\"User_Name\":\"" + JsonEscape(item.User_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + total + "\",\"Template_ID\":\"" + item.Template_ID + "\",\"pagecount\":\"" + b + "\"},";
                    }
                }
                else
                {
                    foreach (var item in c)
                    {
                        Auto_Template_Special s = objDB.Auto_Template_Specials.FirstOrDefault(k => k.Template_ID == item.Template_ID);
                        Auto_Class o = objDB.Auto_Classs.FirstOrDefault(k => k.Class_ID == s.Class_ID);
                        string NavigateUrl = "";
                        if (item.Template_ID == 1)
                        {
                            NavigateUrl = "News_Special_Newcar_Edit?ID=" + item.Special_ID;
                        }
                        else if (item.Template_ID == 2)
                        {
                            NavigateUrl = "News_Special_Company_Edit?ID=" + item.Special_ID;
                        }
                        else { NavigateUrl = "News_Special_Exhibition_Edit?ID=" + item.Special_ID; }
                        strdata += "{\"Special_ID\":\"" + item.Special_ID + "\",\"url\":\"" + NavigateUrl + "\",\"Special_Name\":\"" + JsonEscape(item.Special_Name) + "\",\"Views\":\"" + item.Views + "\",\"Item_Name\":\"" + JsonEscape(o.Item_Name) + "\",\"User_Name\":\"" + JsonEscape(item.User_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + total + "\",\"Template_ID\":\"" + item.Template_ID + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Drops the comma left after the last object so the array is valid JSON.
                if (strdata.EndsWith(",")) { strdata = strdata.Substring(0, strdata.Length - 1); }
                strdata += "]";
            }
            else
            {
                // An empty result still returns a one-element array whose pagecount is 0, so the
                // client can tell there are no pages.
                strdata = "[{\"pagecount\":\"0\"}]";
            }
            return strdata;
        }
        /// <summary>
        /// 后台专题查询
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <param name="itemname">查询字段title最好为标题名称</param>
        /// <param name="endtime">时间范围结束值</param>
        /// <param name="begintime">时间范围开始值</param>
        /// <param name="template_ID">模板编号</param>
        /// <returns>列表</returns>
        public string Search(int pageindex, string itemname, DateTime endtime, DateTime begintime, int template_ID)
        {
            int Skip = 0;//间隔数
            if (pageindex != 1)
            { Skip = (pageindex - 1) * 15; }
            var c = from C in objDB.Auto_Specials select C;
            // An empty itemname adds no filter; otherwise Special_Title must contain it.
            if (itemname != "")
            {
                c = c.Where(k => k.Special_Title.Contains(itemname));
            }
            if (template_ID != 0)
            {
                // Template 1 also matches template 4, as in Sele_Special_list; a template_ID of 0
                // means no template filter.
                if (template_ID == 1)
                {
                    c = c.Where(k => (k.Template_ID == 1 || k.Template_ID == 4));
                }
                else
                {
                    c = c.Where(k => k.Template_ID == template_ID);
                }
            }
            // The date filter applies only when both dates are set; DateTime.MinValue means unset.
            if (begintime != DateTime.MinValue && endtime != DateTime.MinValue)
            {
                // Adding one day includes the whole end date: begin 3rd and end 5th keep rows
                // created up to and including midnight at the start of the 6th.
                DateTime endtime1 = endtime.AddDays(1);
                c = c.Where(k => k.Create_Time >= begintime && k.Create_Time <= endtime1);
            }
            // Ordering is applied after all filters, so paging and the count work on the filtered,
            // newest-first set.
            c = c.OrderByDescending(C => C.Create_Time);
            int total = c.Count();
            string strdata = "";
            if (total > 0)
            {
                strdata = "[";
                if (total > 15)
                {
                    double a = Convert.ToDouble(total) / 15;
                    int b = Convert.ToInt32(a);
                    if (a > b)
                    {
                        b += 1;
                    }
                    foreach (var item in c.Skip(Skip).Take(15))
                    {
                        string NavigateUrl = "";
                        if (item.Template_ID == 1)
                        {
                            NavigateUrl = "News_Special_Newcar_Edit?ID=" + item.Special_ID;
                        }
                        else if (item.Template_ID == 2)
                        {
                            NavigateUrl = "News_Special_Company_Edit?ID=" + item.Special_ID;
                        }
                        else { NavigateUrl = "News_Special_Exhibition_Edit?ID=" + item.Special_ID; }
                        Auto_Template_Special s = objDB.Auto_Template_Specials.FirstOrDefault(k => k.Template_ID == item.Template_ID);
                        Auto_Class o = objDB.Auto_Classs.FirstOrDefault(k => k.Class_ID == s.Class_ID);
                        strdata += "{\"Special_ID\":\"" + item.Special_ID + "\",\"url\":\"" + NavigateUrl + "\",\"Special_Name\":\"" + JsonEscape(item.Special_Name) + "\",\"Views\":\"" + item.Views + "\",\"Item_Name\":\"" + JsonEscape(o.Item_Name) + "\",\"User_Name\":\"" + JsonEscape(item.User_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + total + "\",\"Template_ID\":\"" + item.Template_ID + "\",\"pagecount\":\"" + b + "\"},";
                    }
                }
                else
                {
                    foreach (var item in c)
                    {
                        Auto_Template_Special s = objDB.Auto_Template_Specials.FirstOrDefault(k => k.Template_ID == item.Template_ID);
                        Auto_Class o = objDB.Auto_Classs.FirstOrDefault(k => k.Class_ID == s.Class_ID);
                        string NavigateUrl = "";
                        if (item.Template_ID == 1)
                        {
                            NavigateUrl = "News_Special_Newcar_Edit?ID=" + item.Special_ID;
                        }
                        else if (item.Template_ID == 2)
                        {
                            NavigateUrl = "News_Special_Company_Edit?ID=" + item.Special_ID;
                        }
                        else { NavigateUrl = "News_Special_Exhibition_Edit?ID=" + item.Special_ID; }
                        strdata += "{\"Special_ID\":\"" + item.Special_ID + "\",\"url\":\"" + NavigateUrl + "\",\"Special_Name\":\"" + JsonEscape(item.Special_Name) + "\",\"Views\":\"" + item.Views + "\",\"Item_Name\":\"" + JsonEscape(o.Item_Name) + "\",\"User_Name\":\"" + JsonEscape(item.User_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + total + "\",\"Template_ID\":\"" + item.Template_ID + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (strdata.EndsWith(",")) { strdata = strdata.Substring(0, strdata.Length - 1); }
                strdata += "]";
            }
            else
            {
                strdata = "[{\"pagecount\":\"0\"}]";
            }
            return strdata;
        }
        /// <summary>
        /// 获得专题实体
        /// </summary>
        /// <param name="id">专题ID</param>
        /// <returns>实体</returns>
        public Auto_Special Get_Entity(int id)
        {
            // Returns null when no record has this ID.
            Auto_Special entity = objDB.Auto_Specials.FirstOrDefault(c => c.Special_ID == id);
            return entity;
        }
        /// <summary>
        /// 相册图片列表读取
        /// </summary>
        /// <param name="Special_ID">专题ID</param>
        /// <returns>相册图片列表</returns>
        public string Pic_list(int Special_ID)
        {
            Auto_Special entity = objDB.Auto_Specials.FirstOrDefault(ID => ID.Special_ID == Special_ID);
            // Main_Pic holds comma-separated image paths; a null Main_Pic, or no record for the
            // ID, throws here.
            string[] a = entity.Main_Pic.Split(',');
            string pics = "";
            for (int i = 0; i < a.Length; i++)
            {
                // Empty segments, such as the one after a trailing comma in "a.jpg,b.jpg,", are
                // skipped, but i still advances, so element ids can have gaps.
                if (a[i] != "")
                {
                    // The path is HTML-encoded for the img src attribute; inside onclick it is
                    // first JSON-escaped for the JavaScript string literal and then HTML-encoded
                    // for the attribute, so quotes cannot end either one.
                    pics += "<li id=m" + i + "><div class=\"photo_center\"><a href=\"#\"><img src=\"" + WebUtility.HtmlEncode(a[i]) + "\" /></a></div><span onclick=\"Clear_photo('" + "m" + i + "','" + WebUtility.HtmlEncode(JsonEscape(a[i])) + "');\"  class=\"l-icon-delete3\"></span></li>";
                }
            }
            return pics;
        }

        /// <summary>
        /// Escapes a value for use inside a double-quoted JSON or JavaScript string; null and empty
        /// are returned unchanged, and null concatenates as an empty string.
        /// </summary>
        private static string JsonEscape(string value)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    // Quote and backslash get backslash escapes, so the value cannot close the
                    // surrounding string literal.
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (ch < 0x20 || ch == '<' || ch == '>' || ch == '&' || ch == '\'' || ch == '\u2028' || ch == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(ch);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns every record newest first with no paging; its pagecount field carries the total
        /// record count, not a page count.
        /// </summary>
        public string Sele_Zhuan_Ti()
        {
            string strdata = "";
            var c = objDB.Auto_Specials.OrderByDescending(C => C.Create_Time);
            c = c.OrderByDescending(C => C.Create_Time);
            int total = c.Count();
            if (total > 0)
            {
                strdata = "[";
                foreach (var item in c)
                {
                    Auto_Template_Special s = objDB.Auto_Template_Specials.FirstOrDefault(k => k.Template_ID == item.Template_ID);
                    // As in the admin lists, a template or class that cannot be found makes this
                    // property access throw.
                    Auto_Class o = objDB.Auto_Classs.FirstOrDefault(k => k.Class_ID == s.Class_ID);
                    strdata += "{\"ID\":\"" + item.Special_ID + "\",\"Special_Name\":\"" + JsonEscape(item.Special_Name) + "\",\"Name\":\"" + JsonEscape(o.Item_Name) + "\",\"pagecount\":\"" + total + "\"},";
                }

                // The final comma is always removed here, because total > 0 guarantees at least
                // one object was written.
                strdata = strdata.Substring(0, strdata.Length - 1);
                strdata += "]";
            }
            else
            {
                strdata = "[{\"pagecount\":\"0\"}]";
            }
            return strdata;
        }
        /// <summary>
        /// 查看数+1
        /// </summary>
        /// <param name="special_ID">专题ID</param>
        /// <returns>bool</returns>
        public bool Update_Views(int special_ID)
        {
            // A missing special_ID leaves entity null, and the increment throws instead of
            // returning false.
            Auto_Special entity = objDB.Auto_Specials.Where(c => c.Special_ID == special_ID).FirstOrDefault();
            entity.Views = entity.Views + 1;
            // The new count is computed in memory and written back as a full update, so increments
            // from concurrent callers on separate contexts can overwrite each other.
            objDB.Entry(entity).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0) { return true; }
            return false;
        }
    }
}
