/*
 * Manages the Auto_BoLis table of one Soltato_DB context, keyed by Car_ID. It adds rows, deletes
 * the first row for a car, fetches one row for a car, and builds per-car lists from ID strings or
 * Auto_Can_Shu records.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Bo_Li : IRep_Auto_Bo_Li
    {
        /// <summary>
        /// Every method shares this one context, so tracked rows persist between calls.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="entity">要增加的实体</param>
        public bool Add(Auto_Bo_Li entity)
        {
            bool result = false;
            objDB.Auto_BoLis.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            // Only a positive count of written rows gives true.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return result;
        }
        /// <summary>
        /// 根据汽车ID的集合查找它们的波裂等级
        /// </summary>
        public List<Auto_Bo_Li> Sele_bo_li_By_List(string[] car_IDs)
        {
            // The list keeps one slot per input ID, in input order, and a slot is null when that
            // car has no row. Convert.ToInt32 throws on a non-numeric string.
            List<Auto_Bo_Li> List_reV = new List<Auto_Bo_Li>();
            foreach (string str in car_IDs)
            {
                int id = Convert.ToInt32(str);
                Auto_Bo_Li result = objDB.Auto_BoLis.Where(c => c.Car_ID == id).FirstOrDefault();
                List_reV.Add(result);
            }
            return List_reV;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public bool Dele(int id)
        {
            // Throws when no row matches, because First is used.
            Auto_Bo_Li entity = objDB.Auto_BoLis.Where(c => c.Car_ID == id).First();
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public Auto_Bo_Li Get_Entity(int car_ID)
        {
            // Returns null when the car has no row.
            return objDB.Auto_BoLis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
        }
        public List<Auto_Bo_Li> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Bo_Li> List_reV = new List<Auto_Bo_Li>();
            foreach (Auto_Can_Shu can in list_canshu)
            {
                // Runs one query per record, and duplicates repeat the same row.
                Auto_Bo_Li bo_li = objDB.Auto_BoLis.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault();
                List_reV.Add(bo_li);
            }
            return List_reV;
        }
    }
}
