/*
 * View model that carries what the company showcase page needs: company messages, several brand
 * lists, areas, 4S shops and dealers, the site config and some display strings. It has no logic.
 * Whoever builds the page fills only the lists it needs, and the rest stay null.
 */
using System;
using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// 商家展示页视图模型
    /// </summary>
    public class View_Mode_Car_Company
    {
        public List<Auto_Company_Message> Auto_Company_Message { get; set; }
        public String Site_Name { get; set; }
        /// <summary>
        /// Car_ID is a string here, while the spec entities such as Auto_Duo_Mei_Ti use an integer
        /// Car_ID.
        /// </summary>
        public String Car_ID { get; set; }
        public String Pid_Name { get; set; }
        public String Brand_Name { get; set; }
        public String bbsurl { get; set; }
        public String bbs_html { get; set; }
        public String qq { get; set; }
        public String company { get; set; }
        /// <summary>
        /// These two lists have the same type as the recommended, hot and Pai_Hang lists, so only
        /// the property a list is put in tells them apart.
        /// </summary>
        public List<Auto_Car_Brand> Auto_Car_Brands { get; set; }
        public List<Auto_Car_Brand> Other_Car_Brands { get; set; }
        /// <summary>
        /// 推荐的车品牌
        /// </summary>
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        /// <summary>
        /// 热门的车品牌
        /// </summary>
        public List<Auto_Car_Brand> hot_brand { get; set; }
        public String logo_url { get; set; }
        public List<Auto_Car_Brand> Pai_Hang { get; set; }
        public List<Auto_Area> Auto_Area { get; set; }
        /// <summary>
        /// area_ID is a string and sits next to the Auto_Area list and Area_Name.
        /// </summary>
        public String area_ID { get; set; }
        /// <summary>
        /// 4s店
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_4s { get; set; }
        /// <summary>
        /// 经销商
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_dealer { get; set; }
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        public String Area_Name { get; set; }

        public int Pid { get; set; }
        public int PPid { get; set; }

    }
}
