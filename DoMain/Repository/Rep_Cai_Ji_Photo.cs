/*
 * Records scraped photos and tracks whether each has been processed. Each method opens its own
 * short-lived Entity Framework context and disposes it before returning. Add skips photos whose
 * Photo_ID is already in the database, and Update sets If_execute on a single row.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Cai_Ji_Photo : IRep_Cai_Ji_Photo {
        public bool Add(List<DoMain.Models.Cai_Ji_Photo> photos)
        {
            using (Soltato_DB objVWDB = new Soltato_DB())
            {
                foreach (var item in photos)
                {
                    // The check queries the database only, so two items in the same list with one
                    // Photo_ID are both added.
                    var model1 = (from c in objVWDB.Cai_Ji_Photos where c.Photo_ID == item.Photo_ID select c).FirstOrDefault();
                    if (model1==null)
                    {
                        objVWDB.Entry(item).State = System.Data.Entity.EntityState.Added;
                        objVWDB.Cai_Ji_Photos.Add(item);
                    }
                }
                // Returns false when nothing was written, for example when the list is empty or
                // every photo already exists.
                if (objVWDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool Update(int ID)
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                // Sets IDENTITY_INSERT for Auto_Photo off first. It is set back on only when the
                // save writes no rows.
                db.Database.ExecuteSqlCommand("set IDENTITY_INSERT Auto_Photo off");
                var model = (from c in db.Cai_Ji_Photos where c.ID == ID select c).FirstOrDefault();
                if (model!=null)
                {
                    model.If_execute = true;
                    db.Cai_Ji_Photos.Add(model);
                    db.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    if (db.SaveChanges() > 0)
                    {
                        return true;
                    }
                    db.Database.ExecuteSqlCommand("set IDENTITY_INSERT Auto_Photo on");
                    return false;
                }
                // Returns true when no row has this ID.
                return true;
                
            }
        }

        public Cai_Ji_Photo Get_Last_entity()
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                // Returns the row with the highest ID, or null when the table is empty.
                var aa=db.Cai_Ji_Photos.OrderByDescending(c => c.ID).FirstOrDefault();
                return aa;
            }
        }

        public List<Cai_Ji_Photo> Get_NO_Excute()
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                // ToList loads the rows before the context is disposed at the end of the using
                // block.
                var aa = db.Cai_Ji_Photos.Where(c => c.If_execute == false).ToList(); 
                return aa;
            }
        }
    }
}
