/*
 * Keeps the configuration row with ID 1 in the ASP.NET application cache under the key "config".
 * Get_Config queries the database only when that entry is missing. Update_Config always re-reads
 * the row and overwrites the entry, so readers see a changed row only after it runs.
 */
using DoMain.Models;
using System.Linq;

namespace DoMain.DB_Context
{
    public class DbSessionFactory
    {
        public static Auto_Sys_Config Get_Config()
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {
                System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;
                Auto_Sys_Config i = (Auto_Sys_Config)objCache["config"];
                if (i == null)
                {
                    // If no row has ID 1, i stays null and Cache.Insert throws
                    // ArgumentNullException.
                    i = objDB.Auto_Sys_Configs.Where(c => c.ID == 1).FirstOrDefault();
                    objCache.Insert("config", i);
                }
                return i;
            }
        }
        public static bool Update_Config()
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {
                System.Web.Caching.Cache objCache = System.Web.HttpRuntime.Cache;
                Auto_Sys_Config i = objDB.Auto_Sys_Configs.Where(c => c.ID == 1).FirstOrDefault();
                 objCache.Insert("config", i);
                return true;
            }
        }
    }

}
