using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    /// <summary>
    /// No database is used. Every method here always returns 1 whatever the input, and nothing is
    /// stored or changed.
    /// </summary>
    public class Rep_Auto_User_Role : IRep_Auto_User_Role
    {
        /// <summary>
        /// 完成用户登录用户／角色
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Add(Auto_User_Role entity)
        {
            return 1;
        }
        /// <summary>
        /// 修改用户／角色
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(DoMain.Models.Auto_User_Role entity)
        {
            return 1;
        }
        /// <summary>
        /// 删除 用户／角色
        /// </summary>
        /// <param name="carid"></param>
        /// <returns></returns>
        public int Dele(int carid)
        {
            return 1;
        }
    }
}
