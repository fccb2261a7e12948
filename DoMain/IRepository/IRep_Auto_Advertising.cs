using DoMain.Models;
namespace DoMain.IRepository
{
    /// <summary>
    /// Reads and saves the single advertising settings row.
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
        /// Returns the count of rows saved by the context.
        /// </summary>
        int Update_Sys_Advertising(Auto_Advertising Advertising);
    }
}
