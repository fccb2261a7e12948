/*
 * Bundles the data for a car model's photo page: name strings, lists of hot, recommended, other
 * and ranked brands, ads, a list of parameter records with a separate list of integers in count,
 * and six photo category lists. Like the other page models it only stores values, and every list
 * is null until assigned.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_Car_Photo
    {
        public string Brand_Name { set; get; }
        public string Pid_Name { set; get; }
        /// <summary>
        /// Car_ID is a string here, unlike the integer Car_ID of Auto_Can_Shu.
        /// </summary>
        public string Car_ID { set; get; }

        public List<Auto_Car_Brand> hot_brand { get; set; }
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        public string bbsurl { get; set; }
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

        //广告信息      
        public List<Auto_Company_Message> Auto_Company_Message
        { set; get; }
        public string bbs_html
        {
            set;
            get;
        }

        // 权威品牌
        public string logo_url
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

        public List<Auto_Car_Brand> Pai_Hang
        {
            set;
            get;
        }
        //表
        public List<Auto_Can_Shu> Auto_Can_Shus
        {
            set;
            get;
        }
        /// <summary>
        /// Holds plain integers; nothing here ties them to the entries of Auto_Can_Shus, so any
        /// pairing depends on the code that fills both lists.
        /// </summary>
        public List<int> count
        {
            set;
            get;
        }

        //图片表
        public List<Auto_Photo> Wai_Guan
        {
            set;
            get;
        }
        public List<Auto_Photo> Zhong_Kong
        {
            set;
            get;
        }
        public List<Auto_Photo> Zuo_Yi
        {
            set;
            get;
        }
        public List<Auto_Photo> Xi_Jie
        {
            set;
            get;
        }
        public List<Auto_Photo> Guan_Fang
        {
            set;
            get;
        }
        /// <summary>
        /// Huo_Dong is a sixth photo list that the car index model does not have.
        /// </summary>
        public List<Auto_Photo> Huo_Dong
        {
            set;
            get;
        }
        public string Site_Name { set; get; }
    }
}
