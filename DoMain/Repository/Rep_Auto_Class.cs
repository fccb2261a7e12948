/*
 * Reads and writes the Auto_Classs table of a Soltato_DB context, a tree of category rows in which
 * Pid names the parent row and Pid 0 marks a top-level row. Siblings are usually ordered by Rank.
 * Write methods insert, re-rank, edit and delete rows, each ending in SaveChanges. Read methods
 * return entities or build view data: MVC SelectListItem lists for dropdowns, hand-built JSON
 * array strings for an admin grid, and an HTML option string. All methods go through the one
 * context field, so rows loaded by one call stay tracked for later calls on the same repository
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Data.Entity;
using DoMain.DB_Context;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public class Rep_Auto_Class:IRepository.IRep_Auto_Class
    {
        //获得对应的数据库连接对象
        Soltato_DB objDB = new Soltato_DB();
        #region 增//按某字段增加一条记录
        public int Add(Auto_Class entity)
        {
            // Returns the SaveChanges count, so a plain single insert yields 1.
            objDB.Auto_Classs.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            return objDB.SaveChanges();
        } 
        #endregion
        #region 改
        /// <summary>
        /// class_ID and class_value are parallel arrays: class_value[i] is the new Rank for the row
        /// whose ID is class_ID[i], so class_value must be at least as long as class_ID. Example:
        /// IDs {"5","","7"} with values {"2","x","1"} sets row 5 to rank 2 and row 7 to rank 1. The
        /// blank ID is skipped, so its "x" is never parsed.
        /// </summary>
        public bool Update_Rank(string[] class_ID, string[] class_value)
        {
            for (int i = 0; i < class_ID.Length; i++)
            {
                Auto_Class rowid=new Auto_Class();
                if (class_ID[i].ToString() != "")
                {
                    int ID = Convert.ToInt32(class_ID[i]);
                     // FirstOrDefault yields null when no row has this ID, and the next line then
                     // throws, so every non-blank ID must exist.
                     rowid = objDB.Auto_Classs.FirstOrDefault(row => row.Class_ID == ID);
                    rowid.Rank = Convert.ToInt32(class_value[i]);
                    // Add marks the tracked row as Added. The following line overrides that to
                    // Modified, so SaveChanges issues an UPDATE and not an INSERT; without it a
                    // duplicate row would be inserted.
                    objDB.Auto_Classs.Add(rowid);
                    objDB.Entry(rowid).State = System.Data.Entity.EntityState.Modified;

                }
            }
            // Every non-blank ID is forced to Modified, so this is true whenever at least one ID
            // was given, even if no value changed. It is false when all IDs are blank.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            

        }

        //加入了修改class_name

        public bool Update_Rank_list(string[] class_ID, string[] class_Rank,string[] class_name,string[] class_value)
        {
            // Same flow as Update_Rank, but with four parallel arrays indexed alike: rank,
            // Item_Name and Value are all written for each non-blank ID. Each array must be at
            // least as long as class_ID.
            for (int i = 0; i < class_ID.Length; i++)
            {
                Auto_Class rowid = new Auto_Class();
                if (class_ID[i].ToString() != "")
                {
                    int ID = Convert.ToInt32(class_ID[i]);
                    rowid = objDB.Auto_Classs.FirstOrDefault(row => row.Class_ID == ID);
                    rowid.Rank = Convert.ToInt32(class_Rank[i]);
                    rowid.Item_Name = class_name[i];
                    rowid.Value = class_value[i];
                    objDB.Auto_Classs.Add(rowid);
                    objDB.Entry(rowid).State = System.Data.Entity.EntityState.Modified;

                }
            }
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
        #region 查//按某字段查询
        /// <summary>
        /// Returns only direct children of pid, not deeper descendants. pid 0 gives the top-level
        /// rows, and an unknown pid gives an empty list.
        /// </summary>
        public List<Auto_Class> Select_By_Pid(int pid)//按类别查询
        {
            List<Auto_Class> class_list = objDB.Auto_Classs.Where(c => c.Pid == pid).ToList();
            return class_list;

        }

        /// <summary>
        /// /根据用途要求选课程列表
        /// </summary>
        /// <returns></returns>
        public List<Auto_Class> Select_By_List()
        {
            List<int> id = new List<int> 
            {
               //服务业
                5,6,7,
               //交通业
                10,11,12,13
            };
            List<Auto_Class> Classlist = new List<Auto_Class>();       
            foreach (int item in id)
            {
                // A missing ID adds a null entry instead of being skipped, so the result always
                // holds seven items in the order listed above.
                Auto_Class coursename = objDB.Auto_Classs.Where(c => c.Class_ID==item).FirstOrDefault();
                Classlist.Add(coursename);

            }
            return Classlist;
        }

        public Auto_Class Get_Entity(int class_ID)//返回实体对象
        {
            // First throws InvalidOperationException when no row matches, instead of returning
            // null.
            Auto_Class entity = objDB.Auto_Classs.First(C => C.Class_ID == class_ID);
            return entity;
        }
        #endregion
        #region 删
        public int Dele(int class_ID)
        {
            Auto_Class entity = objDB.Auto_Classs.FirstOrDefault(ID => ID.Class_ID == class_ID);
            // Add followed by setting the state to Deleted makes SaveChanges issue a DELETE for
            // this row. The returned count is the number of rows removed.
            objDB.Auto_Classs.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            return objDB.SaveChanges();
        }
        
        #endregion

        #region 修改分类
        public int Update(Auto_Class entity)
        {
            // Only Class_ID from the incoming entity locates the row. Item_Name, Pid, Rank and
            // Value are then copied onto the tracked copy, so other columns keep their stored
            // values.
            Auto_Class data = objDB.Auto_Classs.FirstOrDefault(ID => ID.Class_ID == entity.Class_ID);
            data.Item_Name = entity.Item_Name;
            data.Pid = entity.Pid;
            data.Rank = entity.Rank;
            data.Value = entity.Value;
            objDB.Entry(data).State = System.Data.Entity.EntityState.Modified;
            return objDB.SaveChanges();
           
        }
        #endregion


        /// <summary>
        /// Parent picker for a category form. The pre-selected sentinel "0" lets the user make the
        /// row top level. It is followed by the top-level rows in Rank order, so only one level of
        /// parents is offered.
        /// </summary>
        public List<SelectListItem> Sele_Auto_Class_All()
        {
            List<SelectListItem> li = new List<SelectListItem>();
            var  query =objDB.Auto_Classs.Where(c => c.Pid == 0).OrderBy(c=>c.Rank)
                .Select(c => new { Class_ID = c.Class_ID, Item_Name = c.Item_Name });

            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "= 设为一级分类 =";
            li_Item.Value = "0";
            li.Add(li_Item);

            foreach (var c in query)
            { 
                SelectListItem li_R = new SelectListItem();
                li_R.Text = c.Item_Name;
                li_R.Value = c.Class_ID.ToString();
                li.Add(li_R);
            }
            
            return li;
        }
        
        /// <summary>
        /// Same shape as Sele_Auto_Class_All, but offers just the two fixed rows. The sentinel
        /// value "0" here means nothing was chosen.
        /// </summary>
        public List<SelectListItem> Sele_Auto_Class_add()
        {
            List<SelectListItem> li = new List<SelectListItem>();
            //18受让方课程类别和19出让方课程类别
            var query = objDB.Auto_Classs.Where(c => c.Class_ID == 18 || c.Class_ID == 19).OrderBy(c=>c.Rank)
                .Select(c => new { Class_ID = c.Class_ID, Item_Name = c.Item_Name });

            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "= 请选择分类 =";
            li_Item.Value = "0";
            li.Add(li_Item);

            foreach (var c in query)
            {
                SelectListItem li_R = new SelectListItem();
                li_R.Text = c.Item_Name;
                li_R.Value = c.Class_ID.ToString();
                li.Add(li_R);
            }

            return li;
        }
        /// <summary>
        /// Builds the same list as Sele_Auto_Class_All but pre-selects the current parent. With Pid
        /// 0 it is identical to that method. Example: Pid 12 marks top-level row 12 as Selected and
        /// leaves the sentinel unselected. A Pid that is not a top-level ID leaves nothing
        /// selected.
        /// </summary>
        public List<SelectListItem> Sele_Auto_Class_Selected(int Pid)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            var query = objDB.Auto_Classs.Where(c => c.Pid == 0).OrderBy(c=>c.Rank)
                .Select(c => new { Class_ID = c.Class_ID, Pid = c.Pid, Item_Name = c.Item_Name });

            SelectListItem li_Item = new SelectListItem();

            if (Pid == 0)
            {
                
                li_Item.Selected = true;
                li_Item.Text = "= 设为一级分类 =";
                li_Item.Value = "0";
                li.Add(li_Item);

                foreach (var c in query)
                {
                    SelectListItem li_R = new SelectListItem();
                    li_R.Text = c.Item_Name;
                    li_R.Value = c.Class_ID.ToString();
                    li.Add(li_R);
                }

            }
            else
            {
                li_Item.Text = "= 设为一级分类 =";
                li_Item.Value = "0";
                li.Add(li_Item);

                foreach (var c in query)
                {
                    SelectListItem li_R = new SelectListItem();

                    if (c.Class_ID == Pid)
                    {
                        li_R.Selected = true;
                        li_R.Text = c.Item_Name;
                        li_R.Value = c.Class_ID.ToString();
                    }
                    else {
                        li_R.Text = c.Item_Name;
                        li_R.Value = c.Class_ID.ToString();
                    }
                    li.Add(li_R);
                }
            
            }

            return li;
        }
        public Auto_Class Sele_auto_class_by_ClassID(int classid)
        {
            IQueryable<Auto_Class> auto_class = objDB.Auto_Classs.Where(c => c.Class_ID == classid);
            // Throws when no row has this ID, like Get_Entity.
            return auto_class.First();
        }
        /// <summary>
        /// Returns a JSON array string for the admin grid of top-level rows, 30 per page. Every
        /// field is a quoted string. Each object repeats the total row count, its own child count
        /// as "NO", the page count, and the caller's check value echoed as Have_child.
        /// </summary>
        public string Sele_Auto_Class_Admin(int check, int pageindex)
        {
            int i = 0;
            if (pageindex != 1) {
                // Offset of the requested page: pageindex 3 skips (3-1)*30 = 60 rows.
                i = (pageindex - 1) * 30;
            }
            var query = objDB.Auto_Classs.Where(c => c.Pid == 0).OrderBy(c=>c.Rank);
            int conut = query.Count();
            string str_o = "";
            if (conut > 0)
            {
                str_o = "[";
                if (conut > 30)
                {
                    // Computes the page count as a ceiling. With 61 rows, 61/30 = 2.03, which
                    // Convert.ToInt32 rounds to 2; since 2.03 > 2 this bumps it to 3. With 75
                    // rows, 2.5 rounds to even (2) and is bumped to 3. With 89 rows, 2.97 rounds
                    // to 3 and stays 3.
                    double total = Convert.ToDouble(conut) / 30;
                    int totalpages = Convert.ToInt32(total);
                    if (total > totalpages)
                    {
                        totalpages++;
                    }
                    foreach (Auto_Class c in query.Skip(i).Take(30))
                    {
                        // Runs one extra COUNT query per row to report how many children it has.
                        var ss = objDB.Auto_Classs.Where(g => g.Pid == c.Class_ID);
                        str_o += "{\"Class_ID\":\"" + c.Class_ID + "\",\"Item_Name\":\"" + HttpUtility.JavaScriptStringEncode(c.Item_Name) + "\",\"Value\":\"" + HttpUtility.JavaScriptStringEncode(c.Value) + "\",\"Rank\":\"" + c.Rank + "\",\"count\":\"" + conut + "\",\"NO\":\"" + ss.Count() + "\",\"pagecount\":\"" + totalpages + "\",\"Have_child\":\"" + check + "\"},";
                    
                    }
                }
                else {
                    // With 30 rows or fewer, paging is not applied: every row is returned,
                    // pageindex is ignored, and pagecount is "1".
                    foreach (Auto_Class c in query)
                    {
                        var ss = objDB.Auto_Classs.Where(g => g.Pid == c.Class_ID);
                        str_o += "{\"Class_ID\":\"" + c.Class_ID + "\",\"Item_Name\":\"" + HttpUtility.JavaScriptStringEncode(c.Item_Name) + "\",\"Value\":\"" + HttpUtility.JavaScriptStringEncode(c.Value) + "\",\"Rank\":\"" + c.Rank + "\",\"count\":\"" + conut + "\",\"NO\":\"" + ss.Count() + "\",\"pagecount\":\"1\",\"Have_child\":\"" + check + "\"},";

                    }
                }
                // Both branches leave a trailing comma after the last object; dropping the final
                // character turns "{...},{...}," into a valid array. A page past the last one
                // wrote no object and so no comma.
                if (str_o.EndsWith(",")) { str_o = str_o.Substring(0, str_o.Length - 1); }
                str_o += "]";
            }
            else {
                // An empty table yields a single placeholder object, so the client can always read
                // pagecount from the first element.
                str_o = "[{\"pagecount\":\"0\"}]";
            }
            return str_o;
        }
        /// <summary>
        /// Builds the same JSON shape as Sele_Auto_Class_Admin, but for the direct children of
        /// class_ID. It never pages and has no Have_child field.
        /// </summary>
        public string Sele_Auto_Class_by_Class_ID(int class_ID)
        {
            var query = objDB.Auto_Classs.Where(c => c.Pid == class_ID).OrderBy(c=>c.Rank);
            int conut = query.Count();
            string str_o = "";
            if (conut > 0)
            {
                str_o = "[";

                foreach (Auto_Class c in query)
                {
                    var ss = objDB.Auto_Classs.Where(g => g.Pid == c.Class_ID);
                    str_o += "{\"Class_ID\":\"" + c.Class_ID + "\",\"Item_Name\":\"" + HttpUtility.JavaScriptStringEncode(c.Item_Name) + "\",\"Value\":\"" + HttpUtility.JavaScriptStringEncode(c.Value) + "\",\"Rank\":\"" + c.Rank + "\",\"count\":\"" + conut + "\",\"NO\":\"" + ss.Count() + "\",\"pagecount\":\"1\"},";

                }



                // Drops the trailing comma left by the last object. The count above was positive,
                // so at least one object was written.
                str_o = str_o.Substring(0, str_o.Length - 1);
                str_o += "]";
            }
            else
            {
                str_o = "[{\"pagecount\":\"0\"}]";
            }
            return str_o;

        }
        public bool Check_Children(int class_ID)
        {
            // True as soon as any row names class_ID as its Pid.
            var query = objDB.Auto_Classs.Where(c => c.Pid == class_ID);
            if (query.Count() > 0)
            {
                return true;
            }
            else { 
                return false; 
            }
        }
        public Auto_Class Get_Entity_By_Value(string value)
        {
            // Throws when no row has this Value. If several rows share a Value, the query has no
            // ordering, so which one comes back is not fixed.
            Auto_Class autoclass = objDB.Auto_Classs.First(C => C.Value == value);
            return autoclass;

        }

        public List<SelectListItem> Sele_Author()
        {
            List<SelectListItem> li = new List<SelectListItem>();
            //18受让方课程类别和19出让方课程类别
            var query = objDB.Auto_Classs.Where(c => c.Pid == 19).OrderBy(c=>c.Rank)
                .Select(c => new { Item_Name = c.Item_Name, Value = c.Value });

            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "= 请选择作者 =";
            li_Item.Value = "";
            li.Add(li_Item);

            foreach (var c in query)
            {
                SelectListItem li_R = new SelectListItem();
                li_R.Text = c.Item_Name;
                li_R.Value = c.Item_Name;
                li.Add(li_R);
            }

            return li;
        }
        public List<SelectListItem> Sele_Souce()
        {
            List<SelectListItem> li = new List<SelectListItem>();
            //18受让方课程类别和19出让方课程类别
            var query = objDB.Auto_Classs.Where(c => c.Pid == 18).OrderBy(c=>c.Rank)
                .Select(c => new { Item_Name = c.Item_Name, Value = c.Value });

            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "= 请选择来源 =";
            li_Item.Value = "";
            li.Add(li_Item);

            foreach (var c in query)
            {
                SelectListItem li_R = new SelectListItem();
                li_R.Text = c.Item_Name;
                li_R.Value = c.Item_Name;
                li.Add(li_R);
            }

            return li;
        }
        /// <summary>
        /// 根据父id，获得子分类，绑定到列表中
        /// </summary>
        /// <param name="pid"></param>
        /// <returns>返回子分类列表</returns>
        public List<SelectListItem> Sele_Auto_Class_List(int pid)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            // Unlike Sele_Author, each option here posts the row's Class_ID. The placeholder posts
            // an empty string.
            var query = objDB.Auto_Classs.Where(C => C.Pid == pid).OrderBy(C => C.Rank);
            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "请选择课程类型";
            li_Item.Value = "";
            li.Add(li_Item);
            foreach (Auto_Class item in query)
            {
                SelectListItem li_R = new SelectListItem();
                li_R.Text = item.Item_Name;
                li_R.Value = item.Class_ID.ToString();
                li.Add(li_R);
            
            }
            return li;
        }



        /// <summary>
        /// 2014/11/17
        /// 根据父ID，获得子分类，绑定到下拉列表中
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Auto_Class_To_List(int pid)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            // Behaves exactly like Sele_Auto_Class_List; only the placeholder text differs.
            var query = objDB.Auto_Classs.Where(C => C.Pid == pid).OrderBy(C => C.Rank);
            SelectListItem li_Item = new SelectListItem();
            li_Item.Selected = true;
            li_Item.Text = "请选择类型";
            li_Item.Value = "";
            li.Add(li_Item);
            foreach (Auto_Class item in query)
            {
                SelectListItem li_R = new SelectListItem();
                li_R.Text = item.Item_Name;
                li_R.Value = item.Class_ID.ToString();
                li.Add(li_R);

            }
            return li;
        }

        public List<SelectListItem> Sele_Entity_list(int pid, bool if_select, string t, string id)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            // if_select decides only whether the placeholder text t starts out selected. The id
            // match below runs either way, so with if_select false a matching row is also marked
            // Selected.
            if (!if_select)
            {
                SelectListItem li_Item = new SelectListItem();
                li_Item.Selected = true;
                li_Item.Text = t;
                li_Item.Value = "";
                li.Add(li_Item);
            }
            else
            {
                SelectListItem li_Item = new SelectListItem();
                li_Item.Text = t;
                li_Item.Value = "";
                li.Add(li_Item);
            }

            var query = objDB.Auto_Classs.Where(C => C.Pid == pid).OrderBy(C => C.Rank);
            foreach (Auto_Class item in query)
            {
                // Rows are matched on Class_ID as a string, but each option posts the row's Value
                // column. Example: id "12" selects the row with Class_ID 12, and the form submits
                // that row's Value.
                if (item.Class_ID.ToString() == id)
                {
                    SelectListItem li_R = new SelectListItem();
                    li_R.Value = item.Value.ToString();
                    li_R.Text = item.Item_Name;
                    li_R.Selected = true;
                    li.Add(li_R);
                }
                else
                {
                    SelectListItem li_R = new SelectListItem();
                    li_R.Value = item.Value.ToString();
                    li_R.Text = item.Item_Name;
                    li.Add(li_R);
                }

            }
            return li;
        }

        public List<SelectListItem> sele_month_Selected(int m)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            // Always produces twelve options labelled "1月份" to "12月份" with values "1" to "12". An
            // m outside 1–12 leaves none selected.
            for (int i = 1; i <= 12; i++)
            {
                SelectListItem li_item = new SelectListItem();
                if (i == m)
                {
                    li_item.Selected = true;
                    li_item.Text = i.ToString()+"月份";
                    li_item.Value = i.ToString();
                    li.Add(li_item);
                }
                else
                {
                    li_item.Text = i.ToString()+"月份";
                    li_item.Value = i.ToString();
                    li.Add(li_item);
                }

            }
            return li;

        }

        /// <summary>
        /// 根据父ID获取颜色下拉选项
        /// </summary>
        /// <returns>HTML</returns>
        public string Sele_Color_Select(int Pid)
        {

            // Returns raw HTML option markup instead of SelectListItems. Rows are ordered by
            // Class_ID, not Rank. Item_Name is HTML-encoded in both the title and the text, and
            // the value is the numeric Class_ID, unquoted.
            string li = "<option value=\"\" selected=\"selected\">请选择颜色</option>";
            var query = objDB.Auto_Classs.Where(c => c.Pid == Pid).OrderBy(c => c.Class_ID);
            foreach (Auto_Class item in query)
            {
                li += "<option title='" + HttpUtility.HtmlEncode(item.Item_Name) + "'  value=" + item.Class_ID + ">" + HttpUtility.HtmlEncode(item.Item_Name) + "</option>";
            }
            return li;
        }
        
    }
}
