/*
 * Bundles everything one car-spec page needs into a single object: manufacturer messages, brand
 * lists for several page sections, one row from each spec table, the area list with the chosen
 * area, 4S and dealer companies, and site config. Nothing here loads data; a caller fills each
 * property.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Model_Car_Spec
    {
        /// <summary>
        /// 厂商信息
        /// </summary>
        public List<Auto_Company_Message> Auto_Company_Message { get; set; }
        public string Site_Name { get; set; }
        /// <summary>
        /// Car_ID is a string here, while the spec rows below are keyed by an integer Car_ID.
        /// </summary>
        public string Car_ID { get; set; }
        public string Pid_Name { get; set; }
        public string Brand_Name { get; set; }
        public string bbsurl { get; set; }
        public string bbs_html { get; set; }
        public string qq { get; set; }
        public string company { get; set; }
        public List<Auto_Car_Brand> Auto_Car_Brands { get; set; }
        public List<Auto_Car_Brand> Other_Car_Brands { get; set; }
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        public List<Auto_Car_Brand> hot_brand { get; set; }
        public string logo_url { get; set; }
        public List<Auto_Car_Brand> Pai_Hang { get; set; }
        /// <summary>
        /// 基本参数
        /// </summary>
        public Auto_Can_Shu Auto_Can_Shu { get; set; }
        /// <summary>
        /// Each spec row shares the car's Car_ID key; the repository Get_Entity methods return null
        /// when a table has no row for that car, so any of these may be null.
        /// </summary>
        public Auto_Di_Pan Auto_Di_Pan { get; set; }
        public Auto_Che_Sheng Auto_Che_Sheng { get; set; }
        public Auto_Fa_Dong_Ji Auto_Fa_Dong_Ji { get; set; }
        public Auto_Cao_Kong Auto_Cao_Kong { get; set; }
        public Auto_Gao_Ke_Ji Auto_Gao_Ke_Ji { get; set; }
        public Auto_Zuo_Yi Auto_Zuo_Yi { get; set; }
        public Auto_Bo_Li Auto_Bo_Li { get; set; }
        public Auto_Wai_Pei_Zhi Auto_Wai_Pei_Zhi { get; set; }
        public Auto_Nei_Pei_Zhi Auto_Nei_Pei_Zhi { get; set; }
        public Auto_Duo_Mei_Ti Auto_Duo_Mei_Ti { get; set; }
        public Auto_Deng_Guang Auto_Deng_Guang { get; set; }
        public Auto_Kong_Tiao Auto_Kong_Tiao { get; set; }
        /// <summary>
        /// 查询区域
        /// </summary>
        public List<Auto_Area> Auto_Area { get; set; }
        /// <summary>
        /// 区域ID
        /// </summary>
        public string area_ID { get; set; }
        /// <summary>
        /// 4s店
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_4s { get; set; }
        /// <summary>
        /// 经销商
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_dealer { get; set; }
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        /// <summary>
        /// Pid, brand_ID and PPid are integers, unlike the string Car_ID and area_ID.
        /// </summary>
        public int Pid { get; set; }
        public int brand_ID { get; set; }
        public int PPid { get; set; }
    }
}
