/*
 * View model collecting what one page shows: company messages, site and brand details, forum links
 * and forum code, a service contact, several lists of Auto_Car_Brand entries and a system config
 * object. It only holds values set by whoever builds it, so any list stays null until it is
 * assigned.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_Index_OnlineQA
    {
        //公司留言前10条
        public List<Auto_Company_Message> Auto_Company_Message { get; set; }
        //	网站名称
        public string Site_Name { get; set; }
        //车辆ID
        public string Car_ID { get; set; }
        //父车系
        public string Pid_Name { get; set; }
        //品牌名
        public string Brand_Name { get; set; }
        //品牌论坛地址
        public string bbsurl { get; set; }
        //品牌论坛代码
        public string bbs_html { get; set; }
        //	公司客服QQ号码
        public string qq { get; set; }
        //	客服所属集团名称
        public string company { get; set; }
        //当前品牌型号列表
        public List<Auto_Car_Brand> Auto_Car_Brands { get; set; }
        //	其他型号列表，非当前品牌
        public List<Auto_Car_Brand> Other_Car_Brands { get; set; }
        //	论坛推荐车型
        public List<Auto_Car_Brand> tuijian_brand { get; set; }
        //	论坛热门车型
        public List<Auto_Car_Brand> hot_brand { get; set; }
        //	品牌url～/upload/auto_logo/logo.jpg
        public string logo_url { get; set; }
        //	排行榜10条
        public List<Auto_Car_Brand> Pai_Hang { get; set; }
        //	全部留言
        public List<Auto_Company_Message> Auto_Company_Messages { get; set; }
        //	论坛留言数量
        public int Message_Count { get; set; }
        //	品牌父ID
        public int Pid { get; set; }
        //	品牌爷ID
        public int PPid { get; set; }
        /// <summary>
        /// Unlike the single string fields above, this holds a whole Auto_Sys_Config entity.
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
    }
}
