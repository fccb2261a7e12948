/*
 * View model for the Pk page, holding one list per car specification table plus the site
 * configuration. It has no constructor, so every list is null until the code that builds the page
 * assigns it.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Model_Pk_Index
    {
        public List<Auto_Can_Shu> Auto_Can_Shu { get; set; }
        public List<Auto_Photo> Auto_Photo { get; set; }
        public List<Auto_Che_Sheng> Auto_Che_Sheng { get; set; }
        public List<Auto_Fa_Dong_Ji> Auto_Fa_Dong_Ji { get; set; }
        public List<Auto_Bian_Su_Xiang> Auto_Bian_Su_Xiang { get; set; }
        public List<Auto_Di_Pan> Auto_Di_Pan { get; set; }
        public List<Auto_Che_Lun> Auto_Che_Lun { get; set; }
        public List<Auto_An_Quan> Auto_An_Quan { get; set; }
        public List<Auto_Cao_Kong> Auto_Cao_Kong { get; set; }
        public List<Auto_Wai_Pei_Zhi> Auto_Wai_Pei_Zhi { get; set; }
        public List<Auto_Nei_Pei_Zhi> Auto_Nei_Pei_Zhi { get; set; }
        public List<Auto_Zuo_Yi> Auto_Zuo_Yi { get; set; }
        /// <summary>
        /// Auto_Duo_Mei_Ti rows are keyed by a caller-assigned Car_ID, so each entry is one car's
        /// multimedia equipment.
        /// </summary>
        public List<Auto_Duo_Mei_Ti> Auto_Duo_Mei_Ti { get; set; }
        public List<Auto_Deng_Guang> Auto_Deng_Guang { get; set; }
        public List<Auto_Bo_Li> Auto_Bo_Li { get; set; }
        public List<Auto_Kong_Tiao> Auto_Kong_Tiao { get; set; }
        public List<Auto_Gao_Ke_Ji> Auto_Gao_Ke_Ji { get; set; }
        /// <summary>
        /// Unlike the lists, this is a single settings object shared by the whole page.
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
    }
}
