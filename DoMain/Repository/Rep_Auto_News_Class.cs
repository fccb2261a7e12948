/*
 * Reads and writes news category rows through one Entity Framework context, where a Pid of 0 marks
 * a top-level category and any other Pid names the parent row. Each write method applies its
 * change to the shared context and returns true only when SaveChanges reports at least one
 * affected row. Each read method shapes the same two-level tree for a different consumer: a
 * hand-built JSON array for the admin grid, SelectListItem lists for MVC dropdowns, or raw
 * select/optgroup HTML strings rendered with HtmlTextWriter. Only two levels are walked anywhere,
 * a parent and its direct children, so deeper rows never appear.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DoMain.Repository
{
    /// <summary>
    /// Implements IRep_Auto_News_Class over the Auto_News_Classs set; every method, write or read,
    /// goes through the single context field below.
    /// </summary>
    public class Rep_Auto_News_Class : IRep_Auto_News_Class
    {
        /// <summary>
        /// One context lives as long as the repository instance, and every method shares it, so
        /// rows loaded by one call stay tracked for later calls on the same instance, and a
        /// SaveChanges in any write method commits whatever else is pending in the context.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 跟新排序
        /// </summary>
        /// <param name="news_class_id">分类ID</param>
        /// <param name="rank">排序</param>
        public bool Update_Rank(string[] news_class_id, string[] rank)
        {
            // The two arrays are paired by index, so rank must have at least as many entries as
            // news_class_id; rank[i] is the new Rank for the row whose id is news_class_id[i].
            for (int i = 0; i < news_class_id.Length; i++)
            {
                // Empty id entries are skipped, along with their rank entries; every non-empty
                // entry must parse as an int and name an existing row.
                if (news_class_id[i].ToString() != "")
                {
                    int ID = Convert.ToInt32(news_class_id[i]);
                    Auto_News_Class objAN = objDB.Auto_News_Classs.FirstOrDefault(rowid => rowid.News_Class_ID == ID);
                    objAN.Rank = Convert.ToInt32(rank[i]);
                    // Add on its own would mark the row for insert; the state set on the next line
                    // overrides that, so SaveChanges issues an UPDATE of the loaded row instead.
                    objDB.Auto_News_Classs.Add(objAN);
                    objDB.Entry(objAN).State = System.Data.Entity.EntityState.Modified;
                }
            }
            // All rank changes go out in one SaveChanges. If every id was empty nothing is
            // pending, SaveChanges returns 0 and the method returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Check_Children(int news_class_ID)
        {
            // Counts direct children only, meaning rows whose Pid equals the given id;
            // grandchildren are not looked at.
            var count = objDB.Auto_News_Classs.Where(c => c.Pid == news_class_ID);
            if (count.Count() > 0)
            {
               return true;
            }
            return false;
        }


        /// <summary>
        /// 加载新闻分类管理首页
        /// </summary>
        /// <returns>新闻分类列表</returns>
        public string Sele_News_Class_Admin()
        {
            // Top-level rows sorted by Rank; each one is written out and then immediately followed
            // by its own children, so the flat array reads as a tree in display order.
            var Data_News_Classs = objDB.Auto_News_Classs.Where(c => c.Pid == 0).OrderBy(c => c.Rank);
            int Count = Data_News_Classs.Count();
            string ct = "";
            ct = "[";
            foreach (var item in Data_News_Classs)
            {
                string Template_Type;

                // The label comes from the parent's Template_Type and is written only into that
                // parent's child objects, not into the parent's own object. Any value other than
                // article, video or photo, including page or null, gets the single-page label.
                if (item.Template_Type == "article") { Template_Type = "文章模型"; }
                else if (item.Template_Type == "video") { Template_Type = "视频模型"; }
                else if (item.Template_Type == "photo") { Template_Type = "图片模型"; }
                else { Template_Type = "单页模型"; }

                // pagecount is the number of top-level rows and is repeated in every object, child
                // rows included. With 3 top-level rows and 5 children, all 8 objects carry
                // "pagecount":"3". Names are escaped as JSON string text.
                ct += "{\"News_Class_ID\":\"" + item.News_Class_ID + "\",\"News_Class_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.News_Class_Name) + "\",\"News_Class_Short_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.News_Class_Short_Name) + "\",\"Pid\":\"" + item.Pid + "\",\"pagecount\":\"" + Count + "\",\"Rank\":\"" + item.Rank + "\"},";
                // Children are fetched per parent and sorted by Rank; their names get a corner
                // prefix so the flat grid shows nesting. Example: parent A (rank 1) with children
                // B, C, then parent D gives A, └ B, └ C, D.
                var Data_News_Classs2 = objDB.Auto_News_Classs.Where(k => k.Pid == item.News_Class_ID).OrderBy(k => k.Rank);
                foreach (var item2 in Data_News_Classs2)
                {
                    // Child objects also carry Template_Type and a fixed News_NO of "0", keys that
                    // parent objects lack. Every value, ids and ranks included, is written as a
                    // JSON string.
                    ct += "{\"News_Class_ID\":\"" + item2.News_Class_ID + "\",\"News_Class_Name\":\"└ " + HttpUtility.JavaScriptStringEncode(item2.News_Class_Name) + "\",\"News_Class_Short_Name\":\"" + HttpUtility.JavaScriptStringEncode(item2.News_Class_Short_Name) + "\",\"Pid\":\"" + item2.Pid + "\",\"Template_Type\":\"" + Template_Type + "\",\"News_NO\":\"0\",\"pagecount\":\"" + Count + "\",\"Rank\":\"" + item2.Rank + "\"},";
                }

            }
            // Each object is appended with a trailing comma, so the last one is trimmed here; with
            // no top-level rows the loop adds nothing and the result is "[]".
            if (ct.EndsWith(","))
            {
                ct = ct.Substring(0, ct.Length - 1);
            }
            ct += "]";
            return ct;
        }

        /// <summary>
        /// 添加新闻分类
        /// </summary>
        public bool Add(Auto_News_Class n)
        {
            // Marks the passed object for insert; its key is expected to come back from the
            // database when SaveChanges runs.
            objDB.Auto_News_Classs.Add(n);
            objDB.Entry(n).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改新闻分类
        /// </summary>
        public bool Update(Auto_News_Class n)
        {
            // The stored row is loaded and its fields are overwritten from n; a row with
            // n.News_Class_ID must exist. Columns not copied below keep their stored values,
            // whatever n holds for them.
            Auto_News_Class objAN = objDB.Auto_News_Classs.FirstOrDefault(row_ID => row_ID.News_Class_ID == n.News_Class_ID);
            objAN.META_Description = n.META_Description;
            objAN.META_Keywords = n.META_Keywords;
            objAN.News_Class_Name = n.News_Class_Name;
            objAN.News_Class_Short_Name = n.News_Class_Short_Name;
            objAN.News_Path = n.News_Path;
            // Changing Pid moves the category under another parent, or to the top level when it is
            // 0.
            objAN.Pid = n.Pid;
            objAN.Rank = n.Rank;
            objAN.Template_Type = n.Template_Type;
            objAN.Title = n.Title;
            // As in Update_Rank, the Modified state set next replaces the Added state that Add
            // gives, so this becomes an UPDATE.
            objDB.Auto_News_Classs.Add(objAN);
            objDB.Entry(objAN).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 删除新闻分类
        /// </summary>
        public bool Dele(int news_class_ID)
        {
            // Deletes only the single row with this id; child rows are not touched here, and
            // Check_Children is the separate way to see whether any exist.
            Auto_News_Class objAN = objDB.Auto_News_Classs.FirstOrDefault(ID => ID.News_Class_ID == news_class_ID);
            objDB.Auto_News_Classs.Add(objAN);
            objDB.Entry(objAN).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询栏目分类通过ID
        /// </summary>
        public Auto_News_Class Sele_News_Class_By_ID(int news_class_ID)
        {
            // Returns null when no row has this id.
            Auto_News_Class objAN = objDB.Auto_News_Classs.FirstOrDefault(ID => ID.News_Class_ID == news_class_ID);
            return objAN;
        }

        /// <summary>
        /// 添加新闻栏目列表
        /// </summary>
        public List<SelectListItem> Sele_New_Class_Select()
        {
            List<SelectListItem> selectlsit = new List<SelectListItem>();

            // Only top-level rows are offered as parents, so a category can be placed at most one
            // level deep. The query has no OrderBy, so list order is whatever the database
            // returns.
            var result = objDB.Auto_News_Classs.Where(c => c.Pid == 0);
            SelectListItem item2;
            // The first item, value "0", means "no parent"; it is preselected, so a new category
            // defaults to the top level.
            item2 = new SelectListItem();
            item2.Value = "0";
            item2.Text = "≡ 作为一级栏目 ≡";
            item2.Selected = true;
            selectlsit.Add(item2);
            foreach (var a in result)
            {
                item2 = new SelectListItem();
                item2.Value = a.News_Class_ID.ToString();
                item2.Text = a.News_Class_Name;
                selectlsit.Add(item2);
            }
            return selectlsit;
        }

        /// <summary>
        /// 添加新闻栏目列表
        /// </summary>
        public List<SelectListItem> Sele_New_Class_Selected(int Pid)
        {
            List<SelectListItem> selectlsit = new List<SelectListItem>();

            // Same list as Sele_New_Class_Select, but the preselection follows the stored Pid
            // instead of defaulting to the top level.
            var result = objDB.Auto_News_Classs.Where(c => c.Pid == 0);
            
            SelectListItem item2;
            item2 = new SelectListItem();
            item2.Value = "0";
            item2.Text = "≡ 作为一级栏目 ≡";
            selectlsit.Add(item2);
            foreach (var a in result)
            {
                item2 = new SelectListItem();
                // Marks the top-level row whose id equals Pid. When Pid is 0 or matches no row, no
                // item is flagged, the "0" item included.
                if (a.News_Class_ID == Pid)
                {
                    item2.Value = a.News_Class_ID.ToString();
                    item2.Text = a.News_Class_Name;
                    item2.Selected = true;
                    selectlsit.Add(item2);
                }
                else
                {
                    item2.Value = a.News_Class_ID.ToString();
                    item2.Text = a.News_Class_Name;
                    selectlsit.Add(item2);
                }
            }
            return selectlsit;
        }

        /// <summary>
        /// 获取栏目分类
        /// </summary>
        public List<Auto_News_Class> Sele_Auto_News_Class_Pid(int Pid)
        {
            // Direct children of Pid with category 17 left out of the result; no ordering is
            // applied.
            var resu = objDB.Auto_News_Classs.Where(c => c.Pid == Pid && c.News_Class_ID != 17);
            return resu.ToList();
        }

        /// <summary>
        /// 排序
        /// </summary>
        public List<Auto_News_Class> Sele_Auto_News_Class_Rank(int Pid)
        {
            // Direct children sorted ascending by Rank, the same value Update_Rank writes.
            var resu = objDB.Auto_News_Classs.Where(c => c.Pid == Pid).OrderBy(c => c.Rank);
            List<Auto_News_Class> result = resu.ToList();
            return result;
        }

        /// <summary>
        /// 添加栏目类型
        /// </summary>
        public List<SelectListItem> Sele_Template_Type_Selected(string Template_Type)
        {
            // Builds a fixed list of four template types. Their values are distinct, so at most
            // one item is preselected; a null or unmatched Template_Type leaves all four
            // unselected.
            List<SelectListItem> list = new List<SelectListItem>();

            SelectListItem item = new SelectListItem();
            item.Text = "文章模型";
            item.Value = "article";
            if (item.Value == Template_Type)
            {
                item.Selected = true;
            }
            list.Add(item);

            SelectListItem item2 = new SelectListItem();
            item2.Text = "图片模型";
            item2.Value = "photo";
            if (item2.Value == Template_Type)
            {
                item2.Selected = true;
            }
            list.Add(item2);

            SelectListItem item3 = new SelectListItem();
            item3.Text = "视频模型";
            // A saved Template_Type is pre-selected only when it equals this exact string.
            item3.Value = "video";
            if (item3.Value == Template_Type)
            {
                item3.Selected = true;
            }
            list.Add(item3);

            SelectListItem item4 = new SelectListItem();
            item4.Text = "单页模型";
            // The admin JSON in Sele_News_Class_Admin has no branch for "page"; it reaches the
            // single-page label through that method's fallback.
            item4.Value = "page";
            if (item4.Value == Template_Type)
            {
                item4.Selected = true;
            }
            list.Add(item4);
            return list;
        }

        //获取栏目分类下拉菜单
        public string Sele_News_Class()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // The HtmlTextWriter writes into sw, and InnerWriter at the end is that same
            // StringWriter, so the returned string is everything written here.
            System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(sw);

            // WriteBeginTag leaves the tag open for attributes, and TagRightChar closes it by
            // hand, which is why the closing ">" is written separately.
            writer.WriteBeginTag("select");
            writer.WriteAttribute("Id", "News_Class_ID");
            writer.WriteAttribute("Name", "News_Class_ID");
            writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);


            // AddAttribute queues attributes for the next RenderBeginTag call, so both calls have
            // to come before RenderBeginTag for them to land on this placeholder option, which has
            // an empty value.
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "Selected");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            writer.WriteEncodedText("请选择新闻分类");
            writer.RenderEndTag();

            // Each top-level row becomes an optgroup labelled with its short name. Only the
            // children become options, so a top-level category itself can never be chosen from
            // this dropdown.
            var dt = objDB.Auto_News_Classs.Where(c => c.Pid == 0).OrderBy(c => c.Rank);
            foreach (var item in dt.Select(c => new { c.News_Class_ID, c.News_Class_Short_Name }))
            {
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", item.News_Class_Short_Name);
                writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);
                var dt2 = objDB.Auto_News_Classs.Where(c => c.Pid == item.News_Class_ID).OrderBy(c => c.Rank);
                foreach (var item2 in dt2.Select(c => new { c.News_Class_ID, c.News_Class_Short_Name }))
                {
                    // The queued value attribute is used by the RenderBeginTag right after it;
                    // RenderEndTag closes that option.
                    writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                    writer.WriteEncodedText(item2.News_Class_Short_Name);
                    writer.RenderEndTag();
                }
                // The optgroup was opened with WriteBeginTag rather than RenderBeginTag, so it is
                // closed with the matching WriteEndTag and not RenderEndTag.
                writer.WriteEndTag("optgroup");
            }
            writer.WriteEndTag("select");
            return writer.InnerWriter.ToString();
        }

        /// <summary>
        /// 按类型获取栏目分类下拉菜单
        /// </summary>
        public string Sele_News_Class_type(string type)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(sw);

            writer.WriteBeginTag("select");
            writer.WriteAttribute("Id", "News_Class_ID");
            writer.WriteAttribute("Name", "News_Class_ID");
            writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);


            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "Selected");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            writer.WriteEncodedText("请选择新闻分类");
            writer.RenderEndTag();

            // Same shape as Sele_News_Class, but only top-level rows whose Template_Type equals
            // type are included, category 14 is left out, and full names are used instead of short
            // names.
            var dt = objDB.Auto_News_Classs.Where(c => c.Pid == 0 && c.Template_Type == type && c.News_Class_ID != 14).OrderBy(c => c.Rank);
            // ToList runs the parent query to completion before the loop, so the child query
            // inside the loop does not start while the parent query is still being read.
            foreach (var item in dt.Select(c => new { c.News_Class_ID, c.News_Class_Name }).ToList())
            {
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", item.News_Class_Name);
                writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);
                var dt2 = objDB.Auto_News_Classs.Where(c => c.Pid == item.News_Class_ID).OrderBy(c => c.Rank);
                foreach (var item2 in dt2.Select(c => new { c.News_Class_ID, c.News_Class_Name }).ToList())
                {
                    writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                    writer.WriteEncodedText(item2.News_Class_Name);
                    writer.RenderEndTag();
                }
                writer.WriteEndTag("optgroup");
            }
            writer.WriteEndTag("select");
            return writer.InnerWriter.ToString();
        }

        //企业发布栏目
        public string Sele_Company_News_Class_type(string type)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(sw);

            writer.WriteBeginTag("select");
            writer.WriteAttribute("Id", "News_Class_ID");
            writer.WriteAttribute("Name", "News_Class_ID");
            writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);


            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "Selected");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            writer.WriteEncodedText("请选择新闻分类");
            writer.RenderEndTag();

            // The only group emitted is category 14 and its children, the category that
            // Sele_News_Class_type leaves out.
            var dt = objDB.Auto_News_Classs.Where(c => c.News_Class_ID == 14).OrderBy(c => c.Rank);
            foreach (var item in dt.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
            {
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", item.News_Class_Name);
                writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);
                var dt2 = objDB.Auto_News_Classs.Where(c => c.Pid == item.News_Class_ID).OrderBy(c => c.Rank);
                foreach (var item2 in dt2.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
                {
                    writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                    writer.WriteEncodedText(item2.News_Class_Name);
                    writer.RenderEndTag();
                }
                writer.WriteEndTag("optgroup");
            }
            writer.WriteEndTag("select");
            return writer.InnerWriter.ToString();
        }


        //按类型获取栏目分类下拉菜单(所有分类)
        public string Sele_News_Class_type_All(string type)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(sw);

            writer.WriteBeginTag("select");
            writer.WriteAttribute("Id", "News_Class_ID");
            writer.WriteAttribute("Name", "News_Class_ID");
            writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);


            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "Selected");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            // Same as Sele_News_Class_type except category 14 is kept, and the empty-valued
            // placeholder reads as "all categories" rather than a prompt.
            writer.WriteEncodedText("全部分类");
            writer.RenderEndTag();

            var dt = objDB.Auto_News_Classs.Where(c => c.Pid == 0 && c.Template_Type == type).OrderBy(c => c.Rank);
            foreach (var item in dt.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
            {
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", item.News_Class_Name);
                writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);
                var dt2 = objDB.Auto_News_Classs.Where(c => c.Pid == item.News_Class_ID).OrderBy(c => c.Rank);
                foreach (var item2 in dt2.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
                {
                    writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                    writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                    writer.WriteEncodedText(item2.News_Class_Name);
                    writer.RenderEndTag();
                }
                writer.WriteEndTag("optgroup");
            }
            writer.WriteEndTag("select");
            return writer.InnerWriter.ToString();
        }


        /// <summary>
        /// 按类型获取栏目分类下拉菜单(选中指定分类)
        /// </summary>
        public string Sele_News_Class_type_Selected(string type, int news_class_ID)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter writer = new System.Web.UI.HtmlTextWriter(sw);

            writer.WriteBeginTag("select");
            writer.WriteAttribute("Id", "News_Class_ID");
            writer.WriteAttribute("Name", "News_Class_ID");
            writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);


            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, "");
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "Selected");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
            writer.WriteEncodedText("请选择新闻分类");
            writer.RenderEndTag();

            var dt = objDB.Auto_News_Classs.Where(c => c.Pid == 0 && c.Template_Type == type).OrderBy(c => c.Rank);
            foreach (var item in dt.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
            {
                writer.WriteBeginTag("optgroup");
                writer.WriteAttribute("label", item.News_Class_Name);
                writer.Write(System.Web.UI.HtmlTextWriter.TagRightChar);
                var dt2 = objDB.Auto_News_Classs.Where(c => c.Pid == item.News_Class_ID).OrderBy(c => c.Rank);
                foreach (var item2 in dt2.Select(c => new { c.News_Class_ID, c.News_Class_Name }))
                {
                    // The child whose id equals news_class_ID also gets a selected attribute. The
                    // placeholder carries one too; in a single-choice select the HTML rules keep
                    // the last selected option, so the matching child wins.
                    if (item2.News_Class_ID == news_class_ID)
                    {
                        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Selected, "true");
                        writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                        writer.WriteEncodedText(item2.News_Class_Name);
                        writer.RenderEndTag();
                    }
                    else
                    {
                        writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, item2.News_Class_ID.ToString());
                        writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Option);
                        writer.WriteEncodedText(item2.News_Class_Name);
                        writer.RenderEndTag();
                    }

                }
                writer.WriteEndTag("optgroup");
            }
            writer.WriteEndTag("select");
            return writer.InnerWriter.ToString();
        }

        //根据PID查询栏目信息
        public List<SelectListItem> Sele_Dealer_News_Class(int pid)
        {
            // Direct children of pid, in no particular order, behind a preselected placeholder
            // with an empty value.
            List<Auto_News_Class> list = objDB.Auto_News_Classs.Where(C => C.Pid == pid).ToList();
            List<SelectListItem> result = new List<SelectListItem>();
            SelectListItem item = new SelectListItem();
            item.Selected = true;
            item.Value = "";
            item.Text = "请选择新闻分类";
            result.Add(item);
            foreach (Auto_News_Class C in list)
            {
                SelectListItem detail = new SelectListItem();
                detail.Text = C.News_Class_Name;
                detail.Value = C.News_Class_ID.ToString();
                result.Add(detail);
            }
            return result;
        }

        //标签向导的栏目下拉菜单：pid下的栏目，各带其子栏目
        public List<SelectListItem> Sele_News_Class_label_By_ID(int pid)
        {
            List<SelectListItem> result = new List<SelectListItem>();
            result.Add(new SelectListItem { Value = "", Text = "请选择新闻分类", Selected = true });
            // Children of pid sorted by Rank, each followed by its own children sorted by Rank.
            // Example: pid 5 with child A having B and C gives placeholder, A, ├ B, ├ C.
            foreach (Auto_News_Class c in objDB.Auto_News_Classs.Where(c => c.Pid == pid).OrderBy(c => c.Rank).ToList())
            {
                result.Add(new SelectListItem { Value = c.News_Class_ID.ToString(), Text = c.News_Class_Name });
                foreach (Auto_News_Class c2 in objDB.Auto_News_Classs.Where(x => x.Pid == c.News_Class_ID).OrderBy(x => x.Rank).ToList())
                {
                    result.Add(new SelectListItem { Value = c2.News_Class_ID.ToString(), Text = "├ " + c2.News_Class_Name });
                }
            }
            return result;
        }

        //经销商后台根据PID查询栏目 运用于已选择的数据重新加载赋值
        public List<SelectListItem> Sele_Dealer_News_Class_Selected(int pid, int news_class_ID)
        {
            // Same list as Sele_Dealer_News_Class, but the placeholder is not preselected; the row
            // matching news_class_ID is marked instead, and if none matches, no item is marked.
            List<Auto_News_Class> list = objDB.Auto_News_Classs.Where(C => C.Pid == pid).ToList();
            List<SelectListItem> result = new List<SelectListItem>();
            SelectListItem item = new SelectListItem();
            item.Value = "";
            item.Text = "请选择新闻分类";
            result.Add(item);
            foreach (Auto_News_Class C in list)
            {
                SelectListItem detail = new SelectListItem();
                detail.Text = C.News_Class_Name;
                detail.Value = C.News_Class_ID.ToString();
                if (C.News_Class_ID == news_class_ID)
                {
                    detail.Selected = true;
                }
                result.Add(detail);
            }
            return result;
        }

        //车商日报
        public List<SelectListItem> Sele_Biz_News_Class_Selected(int pid, int news_class_ID)
        {
            List<Auto_News_Class> list = objDB.Auto_News_Classs.Where(C => C.Pid == pid).ToList();
            List<SelectListItem> result = new List<SelectListItem>();
            SelectListItem item = new SelectListItem();
            item.Value = "";
            item.Text = "请选择新闻分类";
            result.Add(item);
            foreach (Auto_News_Class C in list)
            {
                // Category 17 is left out here, as in Sele_Auto_News_Class_Pid; otherwise this
                // matches Sele_Dealer_News_Class_Selected.
                if (C.News_Class_ID != 17)
                {
                    SelectListItem detail = new SelectListItem();
                    detail.Text = C.News_Class_Name;
                    detail.Value = C.News_Class_ID.ToString();
                    if (C.News_Class_ID == news_class_ID)
                    {
                        detail.Selected = true;
                    }
                    result.Add(detail);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据栏目ID集合查询栏目
        /// </summary>
        public List<Auto_News_Class> Sele_News_Class_By_ID()
        {
            // The ids are looked up one query each, in the order listed, and the result keeps that
            // order rather than Rank.
            List<int> list = new List<int> { 23, 29, 30, 31 };
            List<Auto_News_Class> result = new List<Auto_News_Class>();
            foreach (int i in list)
            {
                Auto_News_Class objAN = objDB.Auto_News_Classs.Where(c => c.News_Class_ID == i).FirstOrDefault();
                // A missing id adds null rather than being skipped, so the result always has four
                // entries, in step with the id list.
                result.Add(objAN);
            }
            return result;
        }
    }
}
