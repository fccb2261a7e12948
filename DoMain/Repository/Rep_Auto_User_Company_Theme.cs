/*
 * Reads and writes company theme records through an Entity Framework context, and shapes them for
 * MVC views as dropdown lists or JSON strings. Every method uses the one context held in a field.
 * Entities loaded or attached by one call stay tracked for later calls on the same instance. Each
 * write method returns true when SaveChanges reports at least one written row. Sele_Theme_Admin
 * pages themes 15 at a time and builds its JSON by concatenation, while Get_Json_by_Pid serializes
 * with Json.NET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.DB_Context;
using Newtonsoft.Json;

namespace DoMain.Repository
{
  public  class Rep_Auto_User_Company_Theme:IRep_Auto_User_Company_Theme
    {
       /// <summary>
       /// Shared by all methods, so change tracking spans calls made on the same repository
       /// instance.
       /// </summary>
       private Soltato_DB objDB = new Soltato_DB();

         /// <summary>
        ///  增加模板
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(Auto_User_Company_Theme entity)
        {
            objDB.Auto_User_Company_Themes.Add(entity);
            // The entity is marked Added explicitly, and the following SaveChanges inserts it; the
            // result counts written rows.
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {

                return true;
            }
            return false;
        }
         /// <summary>
         ///  根据ID获取当前模板实体
         /// </summary>
         /// <param name="theme_ID"></param>
         /// <returns></returns>
        public Auto_User_Company_Theme Sele_Only_By_ID(int theme_ID)
        {
            // Returns null when no theme has this ID.
            var list = objDB.Auto_User_Company_Themes.FirstOrDefault(ID => ID.Theme_ID == theme_ID);
            return list;
        }

         /// <summary>
         /// 批量更新排序
        /// </summary>
        /// <param name="theme_ID"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public bool Update_Rank(string[] theme_ID, string[] rank)
        {
            // The two arrays are paired by index: rank[i] is the new Rank for the theme whose ID
            // is theme_ID[i].
            for (int i = 0; i < theme_ID.Length; i++)
            {
                // Empty ID entries are skipped together with their rank entry.
                if (theme_ID[i].ToString() != "")
                {
                    int ID = Convert.ToInt32(theme_ID[i]);
                    var list = objDB.Auto_User_Company_Themes.FirstOrDefault(rowid => rowid.Theme_ID == ID);
                    list.Rank = Convert.ToInt32(rank[i]);
                    objDB.Auto_User_Company_Themes.Add(list);
                    // Every changed row is only marked here, and all of them are written by the
                    // single SaveChanges after the loop.
                    objDB.Entry(list).State = System.Data.Entity.EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {

                return true;
            }
            return false;
        }
//更新操作
        public bool Upate(Auto_User_Company_Theme entity)
        {
            // The stored row is loaded and only Pid, Rank, Theme_Name, Theme_Path and Type are
            // copied from the passed entity; any other stored column keeps its value, and the
            // passed object itself is never attached.
            var list = objDB.Auto_User_Company_Themes.FirstOrDefault(ID => ID.Theme_ID == entity.Theme_ID);
            list.Pid=entity.Pid;
            list.Rank=entity.Rank;
            list.Theme_Name=entity.Theme_Name;
            list.Theme_Path=entity.Theme_Path;
            list.Type = entity.Type;
            
            objDB.Auto_User_Company_Themes.Add(list);
            objDB.Entry(list).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {

                return true;
            }
            return false;
        }


       //删除，彻底删除
        public bool Dele(int Theme_ID)
        {
            // The stored row is looked up by ID and marked Deleted, so SaveChanges removes it from
            // the table.
            var entity = objDB.Auto_User_Company_Themes.FirstOrDefault(ID => ID.Theme_ID == Theme_ID);
            objDB.Auto_User_Company_Themes.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {

                return true;
            }
            return false;
        }


        /// <summary>
        ///   获取模板管理的分页查询结果
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Theme_Admin(int pageindex)
        {
            //跳过的行数
            int count = 0;
            // Rows skipped before the requested page, 15 per page: page 1 skips 0 and page 3 skips
            // 30.
            if (pageindex != 1)
            {
                count = (pageindex - 1) * 15;
            }
            // Themes of every parent are listed together, ordered by Rank.
            var list = objDB.Auto_User_Company_Themes.OrderBy(c=>c.Rank);
            // The total count goes into every row so the client can show it beside the page.
            var countall = list.Count();//全部结果
            string str = "";
            if (countall > 0)
            {
                str = "[";
                // Paging only starts above 15 rows.
                if (countall > 15)
                {
                    // Page count is the count over 15 rounded up: 40 rows give 2.67, which
                    // converts to 3 and stays 3; 31 rows give 2.07, which converts to 2 and is
                    // raised to 3.
                    double do_count = Convert.ToDouble(countall) / 15;
                    int db_pagecount = Convert.ToInt32(do_count);
                    if (do_count > db_pagecount)
                    {
                        db_pagecount++;
                    }
                    // Each row looks up its parent class name with its own query.
                    foreach (var item in list.Skip(count).Take(15))
                    {
                        //通过pid查询父栏目
                        var pname = objDB.Auto_Classs.Where(k => k.Class_ID == item.Pid);
                        // The name is null when no class matches the theme's Pid, and is then
                        // written as an empty name.
                        string pid = pname.Select(k => k.Item_Name).FirstOrDefault();
                        // Values are inserted into the JSON text as they stand, each as a quoted
                        // string, and each object ends with a comma.
                        str += "{\"Theme_ID\":\"" + item.Theme_ID + "\",\"Theme_Name\":\"" + item.Theme_Name + "\",\"Theme_Path\":\"" + item.Theme_Path + "\",\"Pid_Name\":\"" + pid
                            + "\",\"Rank\":\"" + item.Rank + "\",\"count\":\"" + countall + "\",\"pagecount\":\"" + db_pagecount + "\"},";
                    }
                }
                else
                {
                    // With 15 rows or fewer the page index is ignored, all rows are returned and
                    // pagecount is fixed at 1.
                    foreach (var item in list)
                    {
                        //通过pid查询父栏目
                        var pname = objDB.Auto_Classs.Where(k => k.Class_ID == item.Pid);
                        string pid = pname.Select(k => k.Item_Name).FirstOrDefault();
                        str += "{\"Theme_ID\":\"" + item.Theme_ID + "\",\"Theme_Name\":\"" + item.Theme_Name + "\",\"Theme_Path\":\"" + item.Theme_Path + "\",\"Pid_Name\":\"" + pid
                            + "\",\"Rank\":\"" + item.Rank + "\",\"count\":\"" + countall + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Drops the trailing comma left by the last row, if any, before closing the
                // array; a page with no rows gives an empty array.
                str = str.TrimEnd(',');
                str += "]";
            }
            else
            {
                // No themes at all gives a one-element array carrying only pagecount 0.
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
 
        }
//取一级菜单下的列表
       public List<SelectListItem> Sele_list(int Pid)
        {
            // The list opens with a selected placeholder whose value is empty, so a form with
            // nothing chosen posts an empty value.
            List<SelectListItem> selectlist = new List<SelectListItem>();
            SelectListItem sl = new SelectListItem();
            sl.Selected = true;
            sl.Text = "≡ 请选择商家模板 ≡";
            sl.Value = "";
            selectlist.Add(sl);
            // Only themes under the given parent ID are offered, ordered by Rank, each with its
            // Theme_ID as value.
            var themes = objDB.Auto_User_Company_Themes.Where(c => c.Pid == Pid).OrderBy(c => c.Rank);
            foreach (var item in themes)
            {
                SelectListItem list = new SelectListItem();
                list.Value = item.Theme_ID.ToString();
                list.Text = item.Theme_Name;
                selectlist.Add(list);
            }
            return selectlist;
        }

        /// <summary>
        /// 通过类别父级ID查询子级的集合数据
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
       public string Get_Json_by_Pid(int pid)
        {
           // Parent IDs 5 and 6 both read the themes filed under 5; any other ID returns an empty
           // string rather than JSON.
           if(pid==5||pid==6)
           {
               pid=5;
               var json = from c in objDB.Auto_User_Company_Themes.Where(c=>c.Pid==pid)
                          select new { Theme_ID=c.Theme_ID, Theme_Name=c.Theme_Name};
               // Gives a JSON array of objects holding only Theme_ID and Theme_Name.
               return JsonConvert.SerializeObject(json);
           }

            return "";
        }
//取出用户类型分类
       public List<SelectListItem> Sele_List_User_Type()
       {
           List<SelectListItem> selectlist = new List<SelectListItem>();
           SelectListItem sl = new SelectListItem();
           sl.Selected = true;
           sl.Text = "≡ 商家类型 ≡";
           sl.Value = "";
           selectlist.Add(sl);
           // Merchant types are the classes whose parent ID is 4, ordered by Rank, each with its
           // Class_ID as value.
           var merchant_types = objDB.Auto_Classs.Where(c => c.Pid == 4).OrderBy(c => c.Rank);
           foreach (var item in merchant_types)
           {
               SelectListItem list = new SelectListItem();
               list.Value = item.Class_ID.ToString();
               list.Text = item.Item_Name;
               selectlist.Add(list);
           }
           return selectlist;
       }


       //获取商户类型列表中选择其一
       public List<SelectListItem> Sele_List_User_Selected(int Pid)
       {
           List<SelectListItem> selectlist = new List<SelectListItem>();
           SelectListItem sl = new SelectListItem();
           sl.Selected = true;
           sl.Text = "≡ 商家类型 ≡";
           sl.Value = "";
           selectlist.Add(sl);
           // Same source as Sele_List_User_Type: classes under parent 4, ordered by Rank.
           var merchant_types = objDB.Auto_Classs.Where(c => c.Pid == 4).OrderBy(c => c.Rank);
           foreach (var item in merchant_types)
           {
               SelectListItem list = new SelectListItem();
               // The class whose ID equals the Pid argument is additionally flagged Selected; the
               // placeholder added above keeps its own Selected flag.
               if (item.Class_ID == Pid)
               {
                   list.Selected = true;
                   list.Value = item.Class_ID.ToString();
                   list.Text = item.Item_Name;
                   selectlist.Add(list);
               }
               else
               {
                   list.Value = item.Class_ID.ToString();
                   list.Text = item.Item_Name;
                   selectlist.Add(list);
               }
               
           }
           return selectlist;
       }

    /// <summary>
    /// 返回用户信息列表中对应的模板列表，并选定所属模板
   /// </summary>
   /// <param name="themeid">用户原模板ID</param>
   /// <returns></returns>
       public List<SelectListItem> Sele_list_Company_Theme(int themeid)
       {
           List<SelectListItem> selectlist = new List<SelectListItem>();
           // The value -1 stands for the merchant default template and gives a single selected
           // entry with value "-1" and no database query.
           if (themeid == -1)//则默认商家默认模板
           {
               SelectListItem list = new SelectListItem();
               list.Selected = true;
               list.Value = "-1";
               list.Text = "≡ 商家默认模板 ≡";
               selectlist.Add(list);
               return selectlist;
           }
               // The current theme gives the Pid whose sibling templates are listed; an unknown
               // themeid returns the list empty.
               var theme = objDB.Auto_User_Company_Themes.FirstOrDefault(ID => ID.Theme_ID == themeid);
               if (theme == null)
               {
                   return selectlist;
               }
               // Lists the sibling templates sharing the current theme's parent, ordered by Rank.
               var allthemes = objDB.Auto_User_Company_Themes.Where(c => c.Pid == theme.Pid).OrderBy(c => c.Rank);
               var query = from ct in allthemes select new { Theme_ID = ct.Theme_ID, Theme_Name = ct.Theme_Name};
               foreach (var item in query)
               {
                   SelectListItem sl = new SelectListItem();
                   // Only the entry matching the user's current theme is flagged Selected.
                   if (item.Theme_ID == themeid)
                   {
                       sl.Selected = true;
                       sl.Text = item.Theme_Name;
                       sl.Value = item.Theme_ID.ToString();
                   }
                   else
                   {
                       sl.Text = item.Theme_Name;
                       sl.Value = item.Theme_ID.ToString();
                   }

                   selectlist.Add(sl);

               }
               return selectlist;

           }
           
       }

 
}
