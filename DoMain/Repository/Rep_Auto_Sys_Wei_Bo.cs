/*
 * Updates and reads the social settings row through a context that each repository instance owns.
 * Update copies six fields onto the row with ID 1 and reports whether SaveChanges wrote anything.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Sys_Wei_Bo : IRep_Auto_Sys_Wei_Bo
    {
        Soltato_DB objDB = new Soltato_DB();

        #region IRep_Auto_Sys_Wei_Bo 成员

        public bool Update(Auto_Sys_Wei_Bo weibo)
        {
            // First throws InvalidOperationException when no row has ID 1.
            Auto_Sys_Wei_Bo model = objDB.Auto_Sys_Wei_Bos.First(ID => ID.ID == 1);
            model.Disuss = weibo.Disuss;
            model.Guan_Zhu = weibo.Guan_Zhu;
            model.Wei_Hang_Qing = weibo.Wei_Hang_Qing;
            model.Wei_Zi_Xun = weibo.Wei_Zi_Xun;
            model.share = weibo.share;
            model.share_right = weibo.share_right;
            
            objDB.Auto_Sys_Wei_Bos.Add(model);
            // Setting Modified after Add makes SaveChanges update every column instead of
            // inserting.
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        public Auto_Sys_Wei_Bo Sele()
        {
            // Returns the first row the query yields, with no filter on ID 1 as Update uses, or
            // null when the table is empty.
            Auto_Sys_Wei_Bo model = objDB.Auto_Sys_Wei_Bos.FirstOrDefault();
            return model;
        }
    }
}
