/*
 * View model that bundles one company's info, a person and a login record, the site configuration
 * and two lists of Auto_2car rows for one page. The constructor sets all six properties in one
 * call, and their public setters let callers replace any of them later.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// 二手车下载视图类层对象
    /// </summary>
    public class View_Mode_Ershou_Company
    {
        /// <summary>
        /// 登陆名
        /// </summary>
        public Auto_Login Auto_Login { get; set; }

        /// <summary>
        /// 网站配置
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }

        /// <summary>
        /// 个人信息
        /// </summary>
        public Auto_Person Auto_Person { get; set; }

        /// <summary>
        /// 公司信息
        /// </summary>
        public Auto_Company_Info Auto_Company_Info { get; set; }

        /// <summary>
        /// 该公司的二手车
        /// </summary>
        public List<Auto_2car> Auto_2car { get; set; }

        /// <summary>
        /// 更多该公司的二手车
        /// </summary>
        public List<Auto_2car> Auto_2car_gd { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public View_Mode_Ershou_Company(Auto_Company_Info in_Auto_Company_Info, Auto_Person in_Auto_Person, Auto_Login in_Auto_Login, Auto_Sys_Config in_Auto_Sys_Config, List<Auto_2car> in_Auto_2car,List<Auto_2car> in_Auto_2car_gd)
        {
            // Each argument is stored as passed, with no null check, and the lists are referenced
            // rather than copied, so later changes to the caller's lists show up here.
            this.Auto_Company_Info = in_Auto_Company_Info;
            this.Auto_Person = in_Auto_Person;
            this.Auto_Login = in_Auto_Login;
            this.Auto_Sys_Config = in_Auto_Sys_Config;
            this.Auto_2car = in_Auto_2car;
            this.Auto_2car_gd = in_Auto_2car_gd;
            
        }
    }
}
