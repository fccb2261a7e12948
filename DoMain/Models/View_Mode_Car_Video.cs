/*
 * Gathers what a car model's video page shows: names, forum fields, ads, several brand lists, a
 * list of Auto_News_Car items, the Pid and PPid integers and a site configuration record. It only
 * stores values set by its caller, and every list stays null until assigned.
 */
using System.Collections.Generic;
namespace DoMain.Models
{
    public class View_Mode_Car_Video
    {
        public List<Auto_Company_Message> Auto_Company_Message
        {
            set;
            get;
        }
        public string Site_Name
        {
            set;
            get;
        }
        /// <summary>
        /// Car_ID is kept as a string while Pid and PPid below are integers, so any comparison
        /// between them needs a conversion.
        /// </summary>
        public string Car_ID
        {
            set;
            get;
        }
        public string Pid_Name
        {
            set;
            get;
        }
        public string Brand_Name
        {
            set;
            get;
        }
        public string bbsurl
        {
            set;
            get;
        }
        public string bbs_html
        {
            set;
            get;
        }
        public string qq
        {
            set;
            get;
    }
        public string company
        {
            set;
            get;
        }
        //热销品牌/更多车系 
        public List<Auto_Car_Brand> Auto_Car_Brands
        {
            set;
            get;
        }
        //更多品牌/其他车系
        public List<Auto_Car_Brand> Other_Car_Brands
        {
            set;
            get;
        }
               /// <summary>
        /// 推荐车型
        /// </summary>
        public List<Auto_Car_Brand> tuijian_brand { set; get; }
        public List<Auto_Car_Brand> hot_brand { set; get; }
        public string logo_url
        {
            set;
            get;
        }
        public List<Auto_Car_Brand> Pai_Hang
        {
            set;
            get;
        }
        /// <summary>
        /// Auto_News holds Auto_News_Car items, not the News_List items the index model uses.
        /// </summary>
        public List<Auto_News_Car> Auto_News
        {
            set;
            get;
        }

        public int Pid
        {
            set;
            get;
        }
        public int PPid
        {
            set;
            get;
        }
        public Auto_Sys_Config Auto_Sys_Config { set; get; }
    }
}
