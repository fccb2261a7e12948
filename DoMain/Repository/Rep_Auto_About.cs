/*
 * Reads and writes the site-wide Auto_About settings through one Soltato_DB context that each
 * repository object creates and keeps for its lifetime. Update always edits the row with ID 1: it
 * picks the column named by the type string, writes the new text into it and saves. Sele_By_ID
 * reads any row by its ID. Because both methods share the context, a row loaded once stays
 * tracked, and later reads on the same repository get that same instance back.
 */
using DoMain.IRepository;
using DoMain.Models;
using System.Web;
using System.Linq;
namespace DoMain.Repository
{
    public class Rep_Auto_About : IRep_Auto_About
    {
        /// <summary>
        /// This context belongs to the repository object and is never disposed here, so tracked
        /// entities build up for as long as the object is used.
        /// </summary>
        DoMain.DB_Context.Soltato_DB objDB = new DB_Context.Soltato_DB();
        //更新网站设置
        public bool Update(string type, string str)
        {
            // First throws InvalidOperationException when no row with ID 1 exists, so that
            // settings row must already be present before any update.
            Auto_About a = objDB.Auto_Abouts.First(ID => ID.ID == 1);
            // Type must match a column name exactly and is case-sensitive. For example,
            // Update("Page_Terms", text) writes text into Page_Terms on row 1, while "page_terms"
            // matches no branch.
            if (type == "Page_About")
            {
                a.Page_About = str;
                // The row is already tracked from the query above. Add marks it Added, and the
                // next line sets it back to Modified, so SaveChanges issues an UPDATE rather than
                // an INSERT.
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                // Setting the state to Modified marks every column as changed, so the row is
                // written and SaveChanges returns 1 even when str equals the stored value.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Advertising")
            {
                a.Page_Advertising = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Contact")
            {
                a.Page_Contact = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Certificates")
            {
                a.Page_Certificates = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Copyright")
            {
                a.Page_Copyright = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Huoban")
            {
                a.Page_Huoban = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Jobs")
            {
                a.Page_Jobs = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Joinus")
            {
                a.Page_Joinus = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Payment")
            {
                a.Page_Payment = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_SiteMaps")
            {
                a.Page_SiteMaps = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Terms")
            {
                a.Page_Terms = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_Service")
            {
                a.Page_Service = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_BM_huodong")
            {
                a.Page_BM_huodong = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_BM_tishi")
            {
                a.Page_BM_tishi = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else if (type == "Page_BM_wenti")
            {
                a.Page_BM_wenti = str;
                objDB.Auto_Abouts.Add(a);
                objDB.Entry(a).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            // This is reached when type matches no known page column, in which case nothing is
            // changed, or when a save reports zero rows.
            return false;
        }
        /// <summary>
        /// 获得网站设置
        /// </summary>
        /// <returns></returns>
        public Auto_About Sele_By_ID(int id)
        {
            // First throws InvalidOperationException for an unknown id instead of returning null.
            Auto_About a = objDB.Auto_Abouts.First(ID => ID.ID == id);
            return a;
        }
    }
}
