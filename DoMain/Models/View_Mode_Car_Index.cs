/*
 * Carries everything a car model's main page needs in one object: the brand record, photo lists
 * split into five categories, ads, hot, other, recommended and ranked brand lists, 4S shop and
 * dealer lists, three news lists, area data and site settings. Every member is an auto-property
 * with no initializer, so each list stays null and each bool stays false until the code that fills
 * the model assigns it. Nothing here computes or checks values, so keeping the numeric Pid and
 * ppid consistent with the string ID fields is up to whoever populates it.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// 车型主页显示类
    /// </summary>
    public class View_Mode_Car_Index
    {
        public Auto_Car_Brand Auto_Car_Brand { set; get; }
        //图片
        public List<Auto_Photo> Auto_Photo_Wai_Guan { set; get; }
        /// <summary>
        /// Each photo category gets its own list rather than one grouped list, so a view reads a
        /// category by property name.
        /// </summary>
        public List<Auto_Photo> Auto_Photo_Zhong_Kong { set; get; }
        public List<Auto_Photo> Auto_Photo_Zuo_Yi { set; get; }
        public List<Auto_Photo> Auto_Photo_Xi_Jie { set; get; }
        public List<Auto_Photo> Auto_Photo_Guan_Fang { set; get; }   
        //广告信息   
        public List<Auto_Company_Message> Auto_Company_Message
        {set;get;}
        //热点车型
        public List<Auto_Car_Brand> Auto_Car_Brands
        {set;get;}
        //其他车型
        public List<Auto_Car_Brand> Other_Car_Brands
        {set;get;}
        //是否推荐 询价页面
        public bool If_Tui_Jian
        { set; get; }

        //车型ID
        public int Pid { set; get; }
        //车型父ID
        public int ppid
        { set; get; }
        //车型父类ID的名称
        public string Pid_Name { set; get; }
        //品牌名字
        public string Brand_Name { set; get; }
        //省份的名称
        public string Area_Name { set; get; }
        //本站名称
        public string Site_Name { set; get; }

        //论坛
        public string bbsurl { get; set; }

        public string bbs_html
        {
            set;
            get;
        }
        // 规则基本信息
        public string fadongji
        {
            set;
            get;
        }
        public string jibie
        {
            set;
            get;
        }
        public string zhibao
        {
            set;
            get;
        }
        /// <summary>
        /// 推荐4S店
        /// </summary>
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
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        public List<Auto_Car_Brand> hot_brand { get; set; }
        public string logo_url
        {
            set;
            get;
        }
        /// <summary>
        /// car_ID here and Car_ID further down differ only in case; C# treats them as two separate
        /// string properties, so setting one leaves the other null.
        /// </summary>
        public string car_ID
        {
            set;
            get;
        }
        public string jiegou
        {
            set;
            get;
        }

        public List<Auto_Area> Auto_Area
        {
            set;
            get;
        }
        public string area_ID
        {
            set;
            get;
        }

        /// <summary>
        /// 车行店信息
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_4s
        {
            set;
            get;
        }
        public List<Auto_Company_Info> Auto_Company_Info_dealer
        {
            set;
            get;
        }
        /// <summary>
        /// 新闻列表
        /// </summary>
        public List<News_List> News_List_News
        {
            set;
            get;
        }
        public List<News_List> News_List_Bi
        { 
            set;
            get;
        }
        public List<News_List> News_List_Hang_Qing
        {
            set;
            get;
        }
        /// <summary>
        /// Both flags are false unless the code building the model sets them.
        /// </summary>
        public bool if_domain
        {
            set;
            get;
        }
        public bool If_Tuan_Gou
        {
            set;
            get;
        }
        /// <summary>
        /// A single company record, separate from the 4S and dealer lists above.
        /// </summary>
        public Auto_Company_Info Auto_Company_Info { set; get; }
        public Auto_Sys_Config Auto_Sys_Config { set; get; }
        public bool If_In_City { set; get; }
        public string Car_ID { set; get; }
        public List<Auto_Car_Brand> Pai_Hang
        {
            set;
            get;
        }
    }
}
