using System.Collections.Generic;
using System.Data.Entity;

namespace DoMain.Models
{
    /// <summary>
    /// View model for a car model's online Q&amp;A page. Beside the list it holds a single message
    /// for the current brand and the dealer record.
    /// </summary>
    public class View_Mode_Car_onlineview
    {

        /// <summary>
        /// 在线问答
        /// </summary>
        public List<Auto_Company_Message> Auto_Company_Message { get; set; }

        /// <summary>
        /// 网站名
        /// </summary>
        public string Site_Name { get; set; }

        /// <summary>
        /// 车ID
        /// </summary>
        public string Car_ID { get; set; }

        /// <summary>
        /// 车型名
        /// </summary>
        public string Pid_Name { get; set; }

        /// <summary>
        /// 品牌名
        /// </summary>
        public string Brand_Name { get; set; }
        /// <summary>
        /// 车论坛地址
        /// </summary>
        public string bbsurl { get; set; }
        /// <summary>
        /// 车论坛地址
        /// </summary>
        public string bbs_html { get; set; }

        /// <summary>
        /// 官网QQ
        /// </summary>
        public string qq { get; set; }

        /// <summary>
        /// 厂家
        /// </summary>
        public string company { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public List<Auto_Car_Brand> Auto_Car_Brands { get; set; }

        /// <summary>
        /// 其他车型
        /// </summary>
        public List<Auto_Car_Brand> Other_Car_Brands { get; set; }

        /// <summary>
        /// 推荐车型
        /// </summary>
        public List<Auto_Car_Brand> tuijian_brand { get; set; }

        /// <summary>
        /// 热门车型
        /// </summary>
        public List<Auto_Car_Brand> hot_brand { get; set; }

        /// <summary>
        /// 车型LOGO
        /// </summary>
        public string logo_url { get; set; }

         /// <summary>
        /// PPID
        /// </summary>
        public int PPid { get; set; }

        ///排行
        public List<Auto_Car_Brand> Pai_Hang { get; set; }

        /// <summary>
        /// 当前品牌信息
        /// </summary>
        public Auto_Company_Message message { get; set; }

        /// <summary>
        /// 经销商信息
        /// </summary>
        public Auto_Company_Info Auto_Company_Info { get; set; }
        /// <summary>
        /// 配置
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }

        /// <summary>
        ///微博配置表 
        /// </summary>
        public Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo { get; set; }
    }
}
