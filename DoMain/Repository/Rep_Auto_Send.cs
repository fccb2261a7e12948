/*
 * Inserts a user's Auto_Send comment through a Soltato_DB context that the repository keeps for
 * its lifetime.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    public class Rep_Auto_Send : IRep_Auto_Send
    {
        Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 用户发布评论
        /// </summary>
        /// <param name="send"></param>
        /// <returns></returns>
        public bool Add(Auto_Send send)
        {

            objDB.Auto_Sends.Add(send);
            objDB.Entry(send).State = System.Data.Entity.EntityState.Added;
          
            // The result is true when at least one row was written; a failing insert throws rather
            // than returning false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
    }
}
