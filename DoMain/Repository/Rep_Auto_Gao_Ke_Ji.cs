/*
 * Adds, looks up and deletes Auto_Gao_Ke_Ji rows through Entity Framework, matching rows by
 * Car_ID. All methods share the Soltato_DB context created with the repository instance, so
 * tracked entities persist across calls on that object.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Entity;
 

namespace DoMain.Repository
{
    public class Rep_Auto_Gao_Ke_Ji : IRep_Auto_Gao_Ke_Ji
    {
        Soltato_DB objDB = new Soltato_DB();


        public bool Add(Auto_Gao_Ke_Ji entity)
        {
            objDB.Auto_GaoKeJis.Add(entity);
            objDB.Entry(entity).State = EntityState.Added;
            // True only when SaveChanges reports at least one row written.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public List<Auto_Gao_Ke_Ji> Sele_gao_ke_ji_By_List(string[] car_IDs)
        {
            List<Auto_Gao_Ke_Ji> list = new List<Auto_Gao_Ke_Ji>();
            // Each id becomes its own query, so with car_IDs {"3","3","9"} and no row for 9 the
            // result is {row 3, row 3, null}.
            foreach (var item in car_IDs)
            {
                // Throws FormatException for non-numeric text; a null string becomes 0.
                int id = Convert.ToInt32(item);
                var cont = objDB.Auto_GaoKeJis.Where(c => c.Car_ID == id).FirstOrDefault();
                list.Add(cont);
            }
            return list;
        }


        /// <summary>
        /// 删除车辆
        /// </summary>
        /// <param name="id">车辆ID</param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // First throws if the Car_ID is absent, so deleting an unknown car ends in an
            // exception, not false.
            var statu = objDB.Auto_GaoKeJis.First(c => c.Car_ID == id);
            objDB.Auto_GaoKeJis.Add(statu);
            // The Deleted state overrides the Added state from the previous line, so SaveChanges
            // removes the row.
            objDB.Entry(statu).State = System.Data.Entity.EntityState.Deleted;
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
        /// 得到实体
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public Auto_Gao_Ke_Ji Get_Entity(int car_ID)
        {
            // Null when no row carries this Car_ID.
            var cont = objDB.Auto_GaoKeJis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return cont;
        }


        public List<Auto_Gao_Ke_Ji> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Gao_Ke_Ji> list = new List<Auto_Gao_Ke_Ji>();
            // Output lines up index for index with list_canshu, holding null where a Car_ID has no
            // row.
            foreach (var can in list_canshu)
            {
                var cont = objDB.Auto_GaoKeJis.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault();
                list.Add(cont);
            }
            return list;
        }
    }
}
