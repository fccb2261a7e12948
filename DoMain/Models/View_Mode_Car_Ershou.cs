/*
 * View model bundling the data for one page: site name and config, brand names and IDs, several
 * brand lists, an Auto_2car list and company messages. It has no logic, so whatever builds the
 * page must fill each property, and each list stays null until it is set.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Mvc;


namespace DoMain.Models
{
    public class View_Mode_Car_Ershou
    {
        public List<Auto_Company_Message> Auto_Company_Message { get; set; }
        public string Site_Name { get; set; }
        /// <summary>
        /// Car_ID is a string here, unlike the int IDs on the entities.
        /// </summary>
        public string Car_ID { get; set; }

        public string Pid_Name { get; set; }
        public string Brand_Name { get; set; }
        public string bbsurl { get; set; }
        public string bbs_html { get; set; }
        public string qq { get; set; }
        public string company { get; set; }
        /// <summary>
        /// Five separate Auto_Car_Brand lists, each one filled on its own.
        /// </summary>
        public List<Auto_Car_Brand> Auto_Car_Brands { get; set; }
        public List<Auto_Car_Brand> Other_Car_Brands { get; set; }
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        public List<Auto_Car_Brand> hot_brand { get; set; }
        public string logo_url { get; set; }
        public List<Auto_Car_Brand> Pai_Hang { get; set; }
        public List<Auto_2car> Auto_2cars { get; set; }
        public string Area_Name { get; set; }
        public int Pid { get; set; }
        public int PPid { get; set; }
        public Auto_Sys_Config Auto_Sys_Config { get; set; }

    }
}
