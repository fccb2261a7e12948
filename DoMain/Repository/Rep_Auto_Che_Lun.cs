/*
 * Repository for Auto_Che_Lun rows keyed by Car_ID, sharing one Soltato_DB context per instance
 * across its add, delete and lookup calls.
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
    public class Rep_Auto_Che_Lun : IRepository.IRep_Auto_Che_Lun
    {
        private Soltato_DB objDB = new Soltato_DB();
        //添加
        public bool Add(Auto_Che_Lun entity)
        {
            objDB.Auto_CheLuns.Add(entity);
            objDB.Entry<Auto_Che_Lun>(entity).State = System.Data.Entity.EntityState.Added;
            // A positive SaveChanges count means the new row was written.
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        #region 批量查找
        public List<Auto_Che_Lun> Sele_che_lun_By_List(string[] car_IDs)
        {
            List<Auto_Che_Lun> list = new List<Auto_Che_Lun>();
            foreach (var item in car_IDs)
            {
                int id = Convert.ToInt32(item);
                var luntai = objDB.Auto_CheLuns.Where(c => c.Car_ID == id).FirstOrDefault();
                // FirstOrDefault yields null for an unknown ID, which is still added so each
                // result position matches its input string.
                list.Add(luntai);
            }
            return list;
        }
        #endregion
        //删除
        public bool Dele(int id)
        {
            // With no matching row First throws, so deleting an unknown Car_ID raises
            // InvalidOperationException rather than returning false.
            Auto_Che_Lun luntai = objDB.Auto_CheLuns.Where(c => c.Car_ID == id).First();
            objDB.Auto_CheLuns.Add(luntai);
            objDB.Entry<Auto_Che_Lun>(luntai).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        #region 根据查询条件查找车轮信息
        public List<Auto_Che_Lun> Sele_list(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Che_Lun> list = new List<Auto_Che_Lun>();
            foreach (var canshu in list_canshu)
            {
                Auto_Che_Lun che_lun = objDB.Auto_CheLuns.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
                // One query per parameter; the list has one entry per element of list_canshu, null
                // where no wheel row exists.
                list.Add(che_lun);
            }
            return list;
        }
        #endregion
    }
}
