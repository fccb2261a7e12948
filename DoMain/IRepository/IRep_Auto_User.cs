/*
 * Declares the admin user contract: credential checks, add, update, delete, ranking, a string
 * listing, and password and name lookups.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_User
    {
        /// <summary>
        /// 验证用户
        /// </summary>
        /// <param name="user">实体</param>
        /// <returns>成功与否</returns>
        bool Check_User(Auto_User user);

        /// <summary>
        /// 添加管理员
        /// </summary>
        /// <param name="user">实体</param>
        /// <returns>成功与否</returns>
        bool Add(Auto_User user);

        /// <summary>
        /// 显示管理员
        /// </summary>
        /// <returns>字符串</returns>
        string Sele_Admin();

        bool Update_Rank(string[] id);

        Auto_User Get_Entity(int user_ID);

        bool Update(Auto_User u);

        bool Dele(int user_ID);

        /// <summary>
        /// Returns an int for a user ID, alongside Get_User_ID, which resolves a name to an ID.
        /// </summary>
        int Get_Count(int user_ID);

        /// <summary>
        /// Check_Password and Change_Password both pair a user ID with a password string.
        /// </summary>
        bool Check_Password(int user_ID,string password);

        int Get_User_ID(string user_name);

        bool Change_Password(int user_ID, string password);

        /// <summary>
        /// Returns a bool for a user name; sits beside Add, so a name can be checked before a user
        /// is added.
        /// </summary>
        bool Check_User_Name(string user_name);
    }
}
