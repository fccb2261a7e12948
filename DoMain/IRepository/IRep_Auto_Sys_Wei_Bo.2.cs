using DoMain.Models;


namespace DoMain.IRepository
{
    /// <summary>
    /// A single social media settings record.
    /// </summary>
    public interface IRep_Auto_Sys_Wei_Bo
    {
        bool Update(Auto_Sys_Wei_Bo weibo);

        Auto_Sys_Wei_Bo Sele();
    }
}
