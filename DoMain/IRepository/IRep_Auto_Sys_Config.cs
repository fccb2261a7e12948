/*
 * Declares reading and updating site configuration; update methods take the whole Auto_Sys_Config.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Sys_Config
    {
        string Sele_Area_Config();

		Auto_Sys_Config Sele_Config();

		/// <summary>
		/// Returns an int, while Update_Sms returns a bool.
		/// </summary>
		int Update_Sys_config(Auto_Sys_Config config);

        bool Update_Sms(Auto_Sys_Config config);

        int Update_Site_ershou_Brand(Auto_Sys_Config config);
    }
}
