/*
 * A plain holder for the site config, one string and lists of news classes, positioned news, news,
 * promotions, brands and company info. It loads nothing itself: each property stays null until the
 * code that builds the cached object sets it, and readers see whatever was stored then.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// 手机版首页缓存 (HttpRuntime.Cache["mindex"]): what wapController.Index reads once and shows until the cache drops it.
    /// </summary>
    public class Wap_Index_Data
    {
        public Auto_Sys_Config config { get; set; }
        public string cur { get; set; }
        public List<Auto_News_Class> list_news_class_pid { get; set; }
        public List<Auto_News_Postion> list_news_toutiao { get; set; }
        public List<Auto_News_Postion> list_news_futoutiao { get; set; }
        public List<Auto_News_Postion> Auto_News_jiao_dian { get; set; }
        public List<Auto_News> list_hangqing { get; set; }
        public List<Auto_News> list_zixun { get; set; }
        public List<Auto_News> list_gouche { get; set; }
        public List<Auto_News> list_yongche { get; set; }
        public List<Auto_News> list_company { get; set; }
        public List<Auto_Car_Tg> list_huodong { get; set; }
        public List<Auto_Car_Brand> list_brand_pid { get; set; }
        public List<Auto_Car_Brand> list_brand { get; set; }
        public List<Auto_Company_Info> list_info { get; set; }
    }
}
