using DoMain.Models;

namespace DoMain.IRepository
{
    /// <summary>
    /// Reads and saves the social sharing settings row.
    /// A single social media settings record.
    /// </summary>
    public interface IRep_Auto_Sys_Wei_Bo
    {
        bool Update(Auto_Sys_Wei_Bo weibo);

        /// <summary>
        /// May return null when no row exists.
        /// </summary>
        Auto_Sys_Wei_Bo Sele();
    }
}
