using DoMain.Models;
namespace DoMain.IRepository
{
    /// <summary>
    /// Single advertising record; the update returns an int.
    /// </summary>
    public interface IRep_Auto_Advertising
    {
        /// <summary>
        /// 查询
        /// </summary>
        Auto_Advertising Sele_Advertising();

        /// <summary>
        /// 修改
        /// </summary>
        int Update_Sys_Advertising(Auto_Advertising Advertising);
    }
}
