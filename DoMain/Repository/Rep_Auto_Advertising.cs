/*
 * Reads and updates the advertising row with ID 1 through one Soltato_DB context that each
 * repository instance creates and keeps. Sele_Advertising looks the row up by key.
 * Update_Sys_Advertising loads the same row, copies every advertising slot from its argument onto
 * it and saves.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Advertising : IRep_Auto_Advertising
    {
        /// <summary>
        /// Both methods share this context, so the entity Sele_Advertising returns is the same
        /// tracked instance Update_Sys_Advertising later changes.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();

        #region IRep_Auto_Advertising 成员

        
        public Auto_Advertising Sele_Advertising()
        {
            Auto_Advertising adverting = objDB.Auto_Advertising.Find(1);
            return adverting;
        }

        public int Update_Sys_Advertising(Auto_Advertising Advertising)
        {
            // If no row has ID 1, i is null and the first assignment throws
            // NullReferenceException.
            Auto_Advertising i = objDB.Auto_Advertising.FirstOrDefault(c => c.ID == 1);
            i.home_Advertising1 = Advertising.home_Advertising1;
            i.home_Advertising2 = Advertising.home_Advertising2;
            i.home_Advertising3 = Advertising.home_Advertising3;
            i.home_Advertising4 = Advertising.home_Advertising4;
            i.home_Advertising5 = Advertising.home_Advertising5;
            i.home_Advertising6 = Advertising.home_Advertising6;
            i.home_Advertising7 = Advertising.home_Advertising7;
            i.home_Advertising8 = Advertising.home_Advertising8;
            i.home_Advertising9 = Advertising.home_Advertising9;
            i.home_Advertising10 = Advertising.home_Advertising10;

            i.car_Advertising1 = Advertising.car_Advertising1;
            i.car_Advertising2 = Advertising.car_Advertising2;
            i.car_Advertising3 = Advertising.car_Advertising3;

            i.news_Advertising1 = Advertising.news_Advertising1;
            i.news_Advertising2 = Advertising.news_Advertising2;
            i.news_Advertising3 = Advertising.news_Advertising3;
            i.news_Advertising4 = Advertising.news_Advertising4;
            
            i.car2_Advertising1 = Advertising.car2_Advertising1;
            i.car2_Advertising2 = Advertising.car2_Advertising2;

            i.photo_Advertising1 = Advertising.photo_Advertising1;
            
            i.all_Advertising1 = Advertising.all_Advertising1;

            i.tg_Advertising1 = Advertising.tg_Advertising1;
            
            // Add marks the tracked row Added, and the next line switches it to Modified, so
            // SaveChanges issues an UPDATE of every mapped column rather than an INSERT.
            objDB.Auto_Advertising.Add(i);
            objDB.Entry(i).State = System.Data.Entity.EntityState.Modified;
            // The count covers every pending change in the shared context, so it is 1 when only
            // this row changed.
            return objDB.SaveChanges();
        }

        #endregion
    }
}
