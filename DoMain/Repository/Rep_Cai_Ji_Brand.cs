/*
 * Stores collected brand rows and tracks which have been processed through the If_execute flag.
 * Add inserts only brands whose Brand_ID is not yet stored, Get_NO_Excute lists pending rows,
 * Update marks one row done, and Get_Last_Entity returns the row with the highest ID. Each method
 * opens and disposes its own context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Infrastructure;
using DoMain.Models;
using DoMain.DB_Context;
using DoMain.IRepository;

namespace DoMain.Repository
{
    public class Rep_Cai_Ji_Brand : IRep_Cai_Ji_Brand
    {
        public bool Add(List<Cai_Ji_Brand> brand)
        {
            using (var context = new Soltato_DB())
            {
                foreach (var item in brand)
                {
                    // The lookup queries the database, not pending additions, so two items sharing
                    // a Brand_ID in one call are both added.
                    Cai_Ji_Brand brand1 = context.Cai_Ji_Brands.Where(c => c.Brand_ID == item.Brand_ID).FirstOrDefault();
                    if (brand1 == null)
                    {
                        context.Entry(item).State = System.Data.Entity.EntityState.Added;
                        context.Cai_Ji_Brands.Add(item);
                    }
                    
                }
                // Returns false when nothing was inserted, for example when the list is empty or
                // every brand already exists.
                if (context.SaveChanges() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool Update(int ID)
        {
            using (var contx = new Soltato_DB())
            {
                Cai_Ji_Brand entry = contx.Cai_Ji_Brands.Where(c => c.ID == ID).FirstOrDefault();
                // FirstOrDefault yields null for an unknown ID, so this assignment then throws.
                entry.If_execute = true;
                contx.Cai_Ji_Brands.Add(entry);
                // Setting Modified after Add turns the pending insert into an update, so
                // SaveChanges writes this row with every column marked changed.
                contx.Entry(entry).State = System.Data.Entity.EntityState.Modified;
                if (contx.SaveChanges() > 0)
                {
                    return true;
                }
                else
                { return false; }
            }
        }

        public Cai_Ji_Brand Get_Last_Entity()
        {
            using (var context = new Soltato_DB())
            {
                // Returns null on an empty table.
                Cai_Ji_Brand entry = context.Cai_Ji_Brands.OrderByDescending(c => c.ID).FirstOrDefault();
                return entry;
            }
        }
        public List<Cai_Ji_Brand> Get_NO_Excute()
        {
            using (var contx = new Soltato_DB())
            {
                // ToList runs the query before the using block disposes the context.
                List<Cai_Ji_Brand> list = contx.Cai_Ji_Brands.Where(c => c.If_execute == false).ToList();
                return list;
            }
        }
    }
}
