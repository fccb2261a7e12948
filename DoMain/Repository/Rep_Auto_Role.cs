/*
 * Maintains roles and their permissions on controller actions through one database context shared
 * by every method. Writes mark the entity state explicitly and report success when SaveChanges
 * affects at least one row. Reads turn the Auto_Roles table, ordered by Rank, into dropdown items
 * or into a JSON array built by hand for a role listing. Add_Admin seeds role 1 with an allowed
 * permission for every stored controller action, and Update_Rank rewrites the Rank order that all
 * the reads sort by.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using System.Web.Mvc;
using DoMain.IRepository;
using System.Web.Security;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace DoMain.Repository
{
    /// <summary>
    /// 角色类
    /// </summary>
    public class Rep_Auto_Role : IRep_Auto_Role
    {
        #region "方法"
        /// <summary>
        /// 数据链接
        /// </summary>
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        /// <summary>
        /// 方法：将所有控制器方法的对应Admin的权限开启
        /// </summary>
        /// <returns></returns>
        public bool Add_Admin()
        {
            // All actions are loaded first and one allowed permission row for Role_ID 1 is queued
            // for each. A single SaveChanges writes them together, so with no actions nothing is
            // written and false is returned. Existing rows for role 1 are not checked, so each
            // call adds another row per action.
            List<Auto_Controller_Action> act_list = objDB.Auto_Controller_Actions.ToList();
            foreach (Auto_Controller_Action act in act_list)
            {
                Auto_Controller_Action_Role dbarole = new Auto_Controller_Action_Role();
                dbarole.Controller_Action_ID = act.ID;
                dbarole.Is_Allowed = true;
                dbarole.Role_ID = 1;
                objDB.Auto_Controller_Action_Roles.Add(dbarole);
                objDB.Entry(dbarole).State = System.Data.Entity.EntityState.Added;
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
        /// <summary>
        /// 添加一个角色
        /// </summary>
        /// <param name="entity">role对象</param>
        /// <returns></returns>
        public bool Add(Auto_Role entity)
        {
            objDB.Auto_Roles.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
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
        /// 方法：角色列表
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Role_List()
        {
            List<SelectListItem> role_list = new List<SelectListItem>();
            SelectListItem sele = new SelectListItem();
            // A placeholder item with an empty Value comes first, ahead of the roles sorted by
            // Rank.
            sele.Text = "请选择角色";
            sele.Value = "";
            role_list.Add(sele);
            var role = from c in objDB.Auto_Roles
                       orderby c.Rank
                       select c;
            foreach (Auto_Role c in role)
            {
                sele = new SelectListItem();
                sele.Value = c.ID.ToString();
                sele.Text = c.Name;
                role_list.Add(sele);
            }
            return role_list;
        }
        /// <summary>
        /// 方法：角色列表
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Role_List_Selected(int role_ID)
        {
            List<SelectListItem> role_list = new List<SelectListItem>();
            var role = from c in objDB.Auto_Roles
                       orderby c.Rank
                       select c;
            foreach (Auto_Role c in role)
            {
                SelectListItem sele = new SelectListItem();
                // Only the role whose ID equals role_ID is marked Selected. This list has no
                // placeholder item, so when no ID matches, nothing is selected.
                if (c.ID == role_ID)
                {
                    sele.Value = c.ID.ToString();
                    sele.Text = c.Name;
                    sele.Selected = true;
                    role_list.Add(sele);
                }
                else
                {
                    sele.Value = c.ID.ToString();
                    sele.Text = c.Name;
                    role_list.Add(sele);
                }

            }
            return role_list;
        }
        /// <summary>
        /// 方法：修改角色顺序
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update_Rank(string[] id)
        {
            for (int i = 0; i < id.Length; i++)
            {
                // Each element has the form "rank|roleID", so "3|12" sets role 12's Rank to 3. An
                // element without '|' throws IndexOutOfRangeException, and a part that is not a
                // number throws FormatException.
                string[] role_id = id[i].ToString().Split('|');
                int role_ID = Convert.ToInt32(role_id[1]);
                int rank = Convert.ToInt32(role_id[0]);
                // An ID with no matching role gives null, and the assignment on the next line then
                // throws NullReferenceException.
                Auto_Role arole = objDB.Auto_Roles.Where(c => c.ID == role_ID).FirstOrDefault();
                arole.Rank = rank;
                objDB.Auto_Roles.Add(arole);
                objDB.Entry(arole).State = System.Data.Entity.EntityState.Modified;
            }
            // All rank changes are saved by one SaveChanges after the loop. An empty array leaves
            // nothing to save and returns false.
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
        /// 方法：修改角色
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(Auto_Role entity)
        {
            // Only Name and Rank are copied from the passed entity; every other column keeps its
            // stored value. An unknown ID makes arole null and the next line throws.
            Auto_Role arole = objDB.Auto_Roles.Where(c => c.ID == entity.ID).FirstOrDefault();
            arole.Name = entity.Name;
            arole.Rank = entity.Rank;
            objDB.Auto_Roles.Add(arole);
            objDB.Entry(arole).State = System.Data.Entity.EntityState.Modified;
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
        /// 方法：取一个实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Auto_Role Get_Entity(int ID)
        {
            Auto_Role arole = objDB.Auto_Roles.Where(c => c.ID == ID).FirstOrDefault();
            return arole;
        }
        /// <summary>
        /// 方法：名称是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Check_Name(string name)
        {
            // Returns true when a role with this exact name already exists.
            var model = objDB.Auto_Roles.Where(c => c.Name == name).FirstOrDefault();
            if (model != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 方法：查询角色列表
        /// </summary>
        /// <returns></returns>
        public string Sele_Admin()
        {
            string json = "";
            var list = from c in objDB.Auto_Roles
                       select c;
            list = list.OrderBy(C => C.Rank);
            // pagecount holds the total number of roles and is repeated inside every object of the
            // output.
            int pagecount = list.Count();
            if (pagecount > 0)
            {
                json = "[";
                foreach (var i in list)
                {
                    int if_Dele = 0;
                    if (i.If_Dele)
                    {
                        if_Dele = 1;
                    }
                    // Every field is written as a JSON string, with If_Dele turned into "1" or
                    // "0", for example
                    // {"ID":"2","Name":"Editor","Rank":"1","pagecount":"3","if_Dele":"0"}.
                    json += "{\"ID\":\"" + i.ID + "\",\"Name\":\"" + i.Name + "\",\"Rank\":\"" + i.Rank + "\",\"pagecount\":\"" + pagecount + "\",\"if_Dele\":\"" + if_Dele + "\"},";
                }
                // This removes the comma left after the last object before the array is closed.
                json = json.Substring(0, json.Length - 1);
                json += "]";
            }
            else
            {
                // An empty table still yields an array, holding one object whose only field is
                // pagecount "0".
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }

        /// <summary>
        /// 方法：删除角色
        /// </summary>
        /// <param name="role_ID"></param>
        /// <returns></returns>
        public bool Dele(int role_ID)
        {
            // An unknown role_ID leaves arole null, so the Add call throws before anything is
            // saved. Otherwise the Deleted state removes the row on SaveChanges.
            Auto_Role arole = objDB.Auto_Roles.Where(c => c.ID == role_ID).FirstOrDefault();
            objDB.Auto_Roles.Add(arole);
            objDB.Entry(arole).State = System.Data.Entity.EntityState.Deleted;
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
    }
}
