/*
 * Reads and writes special-topic templates through one Soltato_DB context held as a field. It
 * adds, updates, deletes and reorders templates by Rank, fetches one, renders the full list as a
 * hand-built JSON string, and builds drop-down items. Every write method ends with one SaveChanges
 * call and returns true only when it reports at least one affected row. Update, Dele and
 * Update_Rank first load the row by Template_ID, then call Add and set the entry state before
 * saving. Because the context lives as long as the repository, entities it returns stay tracked
 * for that time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.IRepository;
using System.Data.Entity;
using System.Data.Common;
using System.Data;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public class Rep_Auto_Template_Special : IRep_Auto_Template_Special
    {
        Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 添加专题模板表
        /// </summary>
        /// <param name="entity">专题模板表实体(Auto_Template_Special)</param>
        /// <returns>bool值 [成功:true 失败:false]</returns>
        public bool Add(Auto_Template_Special entity)
        {
            this.objDB.Auto_Template_Specials.Add(entity);
            objDB.Entry(entity).State = EntityState.Added;
            // SaveChanges returns the number of affected rows, so true means the insert reached
            // the database.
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
        /// 修改专题模板表
        /// </summary>
        /// <param name="entity">专题模板表实体(Auto_Template_Special)</param>
        /// <returns>bool值 [成功:true 失败:false]</returns>
        public bool Update(Auto_Template_Special entity)
        {
            // FirstOrDefault gives null when no template has this Template_ID, and the property
            // copies below then throw NullReferenceException.
            Auto_Template_Special item = objDB.Auto_Template_Specials.Where(c => c.Template_ID == entity.Template_ID).FirstOrDefault<Auto_Template_Special>();
            // Only Rank, Template_Name, Template_Path and Class_ID are copied from the incoming
            // entity; other stored columns keep their values.
            item.Rank = entity.Rank;
            item.Template_Name= entity.Template_Name;
            item.Template_Path = entity.Template_Path;
            item.Class_ID = entity.Class_ID;
            this.objDB.Auto_Template_Specials.Add(item);
            // Setting Modified after Add overrides the Added state, so SaveChanges issues an
            // UPDATE of all columns instead of an INSERT.
            objDB.Entry(item).State = EntityState.Modified;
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
        /// 删除专题模板表
        /// </summary>
        /// <param name="Template_ID">专题模板ID</param>
        /// <returns>bool值 [成功:true 失败:false]</returns>
        public bool Dele(int Template_ID)
        {
            Auto_Template_Special item = this.objDB.Auto_Template_Specials.Where(c => c.Template_ID == Template_ID).FirstOrDefault<Auto_Template_Special>();
            // This follows the same load-then-mark pattern: after Add, the Deleted state makes
            // SaveChanges issue a DELETE. A missing ID gives null here, and DbSet.Add throws
            // ArgumentNullException on null.
            objDB.Auto_Template_Specials.Add(item);
            objDB.Entry(item).State = EntityState.Deleted;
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
        /// 查询专题模板表
        /// </summary>
        /// <returns>专题模板表列表(JSON字符串)</returns>
        public string Sele_Admin()
        {
            DbSet<Auto_Template_Special> list = objDB.Auto_Template_Specials;
            var Catewhere = from c in list select c;
            Catewhere = Catewhere.OrderBy(C => C.Rank);
            // Count runs its own COUNT query. Each JSON object repeats this total as "count", and
            // "pagecount" is always "1".
            int count = Catewhere.Count();
            string str = "";
            if (count > 0)
            {
                str = "[";
                foreach (Auto_Template_Special item in Catewhere)
                {
                    // This runs one extra query per template to find its Auto_Class; if none
                    // matches, c is null and c.Item_Name throws. The class name goes out under the
                    // key "Clss_Name".
                    Auto_Class c = this.objDB.Auto_Classs.Where(b => b.Class_ID == item.Class_ID).FirstOrDefault<Auto_Class>();
                    str = str + "{\"Template_ID\":\"" + item.Template_ID + "\",\"Clss_Name\":\"" + c.Item_Name + "\",\"Template_Name\":\"" + item.Template_Name + "\",\"Template_Path\":\"" + item.Template_Path + "\",\"Rank\":\"" + item.Rank + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                }
                // This drops the comma after the last object, e.g. "[{..},{..}," becomes
                // "[{..},{..}" before "]" is appended. Because count > 0, at least one object was
                // written, so there is always a comma to remove.
                str = str.Substring(0, str.Length - 1);
                str += "]";
            }
            else
            {
                // With no templates the result is a one-element array holding only pagecount 0,
                // not an empty array.
                str = "[{\"pagecount\":\"0\"}]";
            }

            return str;
        }
        /// <summary>
        /// 获取专题模板表
        /// </summary>
        /// <param name="id">路由id</param>
        /// <returns>专题模板表实体(Auto_Template_Special)</returns>
        public Auto_Template_Special Get_Entity(int id)
        {
            // Returns null when no template has this id.
            Auto_Template_Special item = this.objDB.Auto_Template_Specials.Where(c => c.Template_ID == id).FirstOrDefault<Auto_Template_Special>();
            return item;
        }
        /// <summary>
        /// 修改专题模板表Rank值
        /// </summary>
        /// <param name="str">id关键字</param>
        /// <param name="strvalue">值</param>
        /// <returns>bool值 [成功:true 失败:false]</returns>
        public bool Update_Rank(string[] str, string[] strvalue)
        {
            // str and strvalue are parallel: strvalue[i] is the new Rank for the template whose id
            // is str[i], so strvalue must be at least as long as str.
            for (int i = 0; i < str.Length; i++)
            {
                // Empty entries and "on" are skipped. For example, str {"on","3","5"} with
                // strvalue {"","10","20"} sets template 3 to Rank 10 and template 5 to Rank 20.
                if (str[i].ToString() != "" && str[i].ToString() != "on")
                {
                    // Convert.ToInt32 throws FormatException for any other non-numeric entry.
                    int id = Convert.ToInt32(str[i]);
                    Auto_Template_Special item = objDB.Auto_Template_Specials.Where(c => c.Template_ID == id).FirstOrDefault<Auto_Template_Special>();
                    item.Rank = Convert.ToInt32(strvalue[i]);
                    this.objDB.Auto_Template_Specials.Add(item);
                    objDB.Entry(item).State = EntityState.Modified;
                }
            }
            // All changes are saved once after the loop; if every entry was skipped, nothing
            // changes and the method returns false.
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
        /// 类别DropDownList值
        /// </summary>
        /// <param name="class_ID">类别ID</param>
        /// <returns>专题模板下拉列表(SelectListItem)</returns>
        public List<SelectListItem> Sele_Entity_List(int class_ID)
        {
            List<SelectListItem> list = new List<SelectListItem>();//本身DropDownList,使用SelectListItem替代
            // The query is deferred and runs when the foreach below enumerates it. No OrderBy is
            // applied, so item order is whatever the database returns.
            var m = (from c in objDB.Auto_Template_Specials where c.Class_ID == class_ID select c).AsQueryable();
            // 构建DropDownList

            SelectListItem first = new SelectListItem();   //DropDownList第一行显示,还有一种方式是DropDownList提供了一个属性
            first.Text = "请选择专题模板";
            first.Selected = true;
            first.Value = ""; //DropDownList.OptionLable,这里new出来一个SelectListItem使用这种方式，Value不能省略
            list.Add(first);

            SelectListItem slt;
            // Each template of this class follows the placeholder. For example, templates 4 "A"
            // and 7 "B" give three items: the placeholder, ("4","A") and ("7","B").
            foreach (var item in m)
            {
                slt = new SelectListItem();
                slt.Value = item.Template_ID.ToString();
                slt.Text = item.Template_Name;
                list.Add(slt);
            }

            return list;
        }

        /// <summary>
        /// 全部专题模板DropDownList值
        /// </summary>
        /// <returns>专题模板下拉列表(SelectListItem)</returns>
        public List<SelectListItem> Sele_All_Entity_List()
        {
            List<SelectListItem> list = new List<SelectListItem>();//本身DropDownList,使用SelectListItem替代
            // ToList loads every template regardless of Class_ID, so this builds the same list as
            // Sele_Entity_List without the class filter.
            var m = objDB.Auto_Template_Specials.ToList();
            // 构建DropDownList

            SelectListItem first = new SelectListItem();   //DropDownList第一行显示,还有一种方式是DropDownList提供了一个属性
            first.Text = "请选择专题模板";
            first.Selected = true;
            first.Value = ""; //DropDownList.OptionLable,这里new出来一个SelectListItem使用这种方式，Value不能省略
            list.Add(first);

            SelectListItem slt;
            foreach (var item in m)
            {
                slt = new SelectListItem();
                slt.Value = item.Template_ID.ToString();
                slt.Text = item.Template_Name;
                list.Add(slt);
            }

            return list;
        }
    }
}
