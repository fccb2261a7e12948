/*
 * Manages the Auto_BianSuXiangs table of one Soltato_DB context, keyed by Car_ID. It adds and
 * deletes rows, and looks up one row per car from either an array of ID strings or a list of
 * Auto_Can_Shu records. It can also reduce a list of rows to the distinct labels among "手动", "自动",
 * "手自一体" and "双离合" that appear in their 简称 text.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Bian_Su_Xiang : IRep_Auto_Bian_Su_Xiang
    {
        /// <summary>
        /// Every method shares this one context, so rows it loaded stay tracked for the life of the
        /// repository.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();

        public bool Add(Auto_Bian_Su_Xiang entity)
        {
            bool result = false;
            objDB.Auto_BianSuXiangs.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, and any positive count gives true.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return result;
        }

        /// <summary>
        /// Returns one entry per ID in input order, with null where no row matches. For example,
        /// {"5","9"} with only car 5 stored gives [row 5, null]. A non-numeric string makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public List<Auto_Bian_Su_Xiang> Sele_biansuxiang_By_List(string[] car_IDs)
        {
            List<Auto_Bian_Su_Xiang> List_reV = new List<Auto_Bian_Su_Xiang>();
            foreach (string str in car_IDs)
            {
                int id = Convert.ToInt32(str);
                Auto_Bian_Su_Xiang result = objDB.Auto_BianSuXiangs.Where(c => c.Car_ID == id).FirstOrDefault();
                List_reV.Add(result);
            }
            return List_reV;
        }
        /// <summary>
        /// 删除一个实体
        /// </summary>
        public bool Dele(int id)
        {
            // First throws when no row has this Car_ID, and only that first matching row is
            // deleted.
            Auto_Bian_Su_Xiang entity = objDB.Auto_BianSuXiangs.Where(c => c.Car_ID == id).First();
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Each record costs its own query, and repeated Car_IDs add the same row again.
        /// </summary>
        public List<Auto_Bian_Su_Xiang> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Bian_Su_Xiang> List_reV = new List<Auto_Bian_Su_Xiang>();
            foreach (Auto_Can_Shu canshu in list_canshu)
            {
                Auto_Bian_Su_Xiang model = objDB.Auto_BianSuXiangs.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
                List_reV.Add(model);
            }
            return List_reV;
        }
        /// <summary>
        /// Each label is added at most once, in the order it is first found. For example, 简称 values
        /// "5挡手动", "7挡双离合" and "6挡手动" give ["手动", "双离合"]. A null entry, such as one returned by
        /// Sele_List, throws.
        /// </summary>
        public List<string> Sele_Bian_Su_Xiang(List<Auto_Bian_Su_Xiang> list_bian_su_xiang)
        {
            List<string> List_reV = new List<string>();
            foreach (Auto_Bian_Su_Xiang model_biansu in list_bian_su_xiang)
            {
                // The four checks are independent, so a single 简称 can add several labels.
                if (model_biansu.简称.IndexOf("手动") >= 0 && !List_reV.Contains("手动"))
                {
                    List_reV.Add("手动");
                }
                if (model_biansu.简称.IndexOf("自动") >= 0 && !List_reV.Contains("自动"))
                {
                    List_reV.Add("自动");
                }
                if (model_biansu.简称.IndexOf("手自一体") >= 0 && !List_reV.Contains("手自一体"))
                {
                    List_reV.Add("手自一体");
                }
                if (model_biansu.简称.IndexOf("双离合") >= 0 && !List_reV.Contains("双离合"))
                {
                    List_reV.Add("双离合");
                }
            }
            return List_reV;
        }
    }
}
