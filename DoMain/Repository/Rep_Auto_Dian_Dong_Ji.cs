/*
 * Inserts and deletes Auto_Dian_Dong_Ji records through one database context held per repository
 * instance; each call saves at once and returns whether SaveChanges wrote any row.
 */
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Dian_Dong_Ji : IRep_Auto_Dian_Dong_Ji
    {
        Soltato_DB objDB = new Soltato_DB();

        #region IRep_Auto_Dian_Dong_Ji 成员

        public bool Add(Auto_Dian_Dong_Ji entity)
        {
            // flag is never set to true, so any save that writes no row returns false.
            bool flag = false;
            objDB.Auto_Dian_Dong_Ji.Add(entity);
            objDB.Entry<Auto_Dian_Dong_Ji>(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return flag;
        }

        #endregion

        #region IRep_Auto_Dian_Dong_Ji 成员


        /// <summary>
        /// Deletes the record keyed by Car_ID; First throws when none exists instead of returning
        /// false.
        /// </summary>
        public bool Dele(int id)
        {
            var dongji = objDB.Auto_Dian_Dong_Ji.First(c => c.Car_ID == id);
            objDB.Auto_Dian_Dong_Ji.Add(dongji);
            objDB.Entry<Auto_Dian_Dong_Ji>(dongji).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

  
    }
}
