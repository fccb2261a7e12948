/*
 * Declares add, update and delete for user-role links, each returning an int.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_User_Role
    {
        int Add(Auto_User_Role entity);

        int Update(Auto_User_Role entity);

        /// <summary>
        /// The single parameter is named carid.
        /// </summary>
        int Dele(int carid);
    }
}
