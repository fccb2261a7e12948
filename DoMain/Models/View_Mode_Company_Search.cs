using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// 厂商列表
    /// </summary>
    public class View_Mode_Company_Search
    {
        /// <summary>
        /// 厂商列表
        /// </summary>
        public IList<Auto_Company_Info> Auto_Company_Infos { get; set; }
        /// <summary>
        /// 厂商类型
        /// </summary>
        public IList<Auto_Class> Auto_Classs { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string area_name { get; set; }
        /// <summary>
        /// 基本信息
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        /// <summary>
        /// 顶级类型
        /// </summary>
        public string Company_Type1 { get; set; }
        /// <summary>
        /// 子类型
        /// </summary>
        public string Company_Type2 { get; set; }

        /// <summary>
        /// Set separately from Company_Type1 and Company_Type2, which hold the type as text.
        /// </summary>
        public int company_type { get; set; }
    }
}
