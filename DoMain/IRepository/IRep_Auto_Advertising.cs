using DoMain.Models;
namespace DoMain.IRepository
{
    /// <summary>
    /// Reads and saves the single advertising settings row.
    /// </summary>
    public interface IRep_Auto_Advertising
    {
        Auto_Advertising Sele_Advertising();

        /// <summary>
        /// Returns the count of rows saved by the context.
        /// </summary>
        int Update_Sys_Advertising(Auto_Advertising Advertising);
    }
}
