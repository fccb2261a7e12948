/*
 * Repository for Auto_Fa_Dong_Ji engine rows keyed by Car_ID, using one Soltato_DB context per
 * instance. Add and Dele save immediately; the lookup methods query once per ID or parameter and
 * return lists aligned with their input, with null wherever no engine row matches. Sele_List and
 * Sele_By_Brand_ID run the same per-Car_ID lookup.
 */
using DoMain.Repository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Fa_Dong_Ji : IRepository.IRep_Auto_Fa_Dong_Ji
    {
        private Soltato_DB objDB = new Soltato_DB();
        //添加
        public bool Add(Auto_Fa_Dong_Ji entity)
        {
            objDB.Auto_FaDongJis.Add(entity);
            objDB.Entry<Auto_Fa_Dong_Ji>(entity).State = System.Data.Entity.EntityState.Added;
            // Returns true only when SaveChanges reports at least one written row.
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        #region 批量查找
        public List<Auto_Fa_Dong_Ji> Sele_fadongji_By_List(string[] car_IDs)
        {
            List<Auto_Fa_Dong_Ji> list = new List<Auto_Fa_Dong_Ji>();
            foreach (var item in car_IDs)
            {
                // A null string converts to 0 and non-numeric text throws FormatException.
                int id = Convert.ToInt32(item);
                var fadongji = objDB.Auto_FaDongJis.Where(c => c.Car_ID == id).FirstOrDefault();
                list.Add(fadongji);
            }
            return list;
        }
        #endregion
        //删除
        public bool Dele(int id)
        {
            // First throws InvalidOperationException when no engine row has this Car_ID.
            Auto_Fa_Dong_Ji dongji = objDB.Auto_FaDongJis.Where(c => c.Car_ID == id).First();
            objDB.Auto_FaDongJis.Add(dongji);
            objDB.Entry<Auto_Fa_Dong_Ji>(dongji).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        //根据ID查找
        public Auto_Fa_Dong_Ji Get_Entity(int car_ID)
        {
            // Null means the car has no engine row.
            Auto_Fa_Dong_Ji dongji = objDB.Auto_FaDongJis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return dongji;
        }
        #region 根据参数集合查询发动机
        public List<Auto_Fa_Dong_Ji> Sele_List(List<Auto_Can_Shu> list)
        {
            List<Auto_Fa_Dong_Ji> dongji_list = new List<Auto_Fa_Dong_Ji>();
            foreach (var canshu in list)
            {
                // An empty parameter list yields an empty result without querying.
                Auto_Fa_Dong_Ji dongji = objDB.Auto_FaDongJis.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
                dongji_list.Add(dongji);
            }
            return dongji_list;
        }
        #endregion
        #region 根据参数集合查询发动机
        public List<Auto_Fa_Dong_Ji> Sele_By_Brand_ID(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Fa_Dong_Ji> list = new List<Auto_Fa_Dong_Ji>();
            foreach (var s in list_canshu)
            {
                // Matching is by each parameter's Car_ID, one query per entry, whatever the method
                // name suggests.
                Auto_Fa_Dong_Ji dongji = objDB.Auto_FaDongJis.Where(c => c.Car_ID == s.Car_ID).FirstOrDefault();
                list.Add(dongji);
            }
            return list;
        }
        #endregion
    }
}
