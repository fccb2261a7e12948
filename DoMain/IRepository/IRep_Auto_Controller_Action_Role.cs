/*
 * Declares role records: add and update over many action IDs at once, delete, a bool
 * Get_Is_Allowed, and a single-entity lookup.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Controller_Action_Role
    {
        /// <summary>
        /// Add and Update_Role share one signature: an int array of action IDs with a single flag
        /// and user ID for the whole array.
        /// </summary>
        bool Add(int[] Action_ID, bool Is_Have_Role, int User_ID);
        bool Dele(int Role_ID);
        bool Get_Is_Allowed(int user_ID,int role_ID);
        bool Update_Role(int[] Action_ID, bool Is_Have_Role, int User_ID);
        Auto_Controller_Action_Role Get_Entity(int ID);
        bool Insert_Action_Role();
    }
}
