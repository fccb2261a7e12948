/*
 * View model that gathers thirteen lists for one page: one of Auto_News_Class, eleven of Auto_News
 * and one of Auto_News_Postion. Callers fill it through the single constructor, which takes every
 * list in a fixed order. The properties keep public setters, so any list can be replaced
 * afterwards. Only the first three property names carry the list_ prefix, and views must use the
 * exact names.
 */
using System.Data.Entity;
using System.Collections.Generic;
namespace DoMain.Models
{
    public class View_Mode_Video_Index
    {
        /// <summary>
        /// 新闻类型列表
        /// </summary>
        public IList<Auto_News_Class> list_News_Class { get; set; }
        /// <summary>
        /// 推荐视频
        /// </summary>
        public IList<Auto_News> list_Auto_News_tj { get; set; }

        /// <summary>
        /// 7天视频
        /// </summary>
        public IList<Auto_News> list_Auto_News_7day { get; set; }

        /// <summary>
        /// 30天视频
        /// </summary>
        public IList<Auto_News> Auto_News_30day { get; set; }

        /// <summary>
        /// 原创
        /// </summary>
        public IList<Auto_News> Auto_News_yc { get; set; }

        /// <summary>
        /// 海报
        /// </summary>
        public IList<Auto_News> Auto_News_hb { get; set; }

        /// <summary>
        /// 素材
        /// </summary>
        public IList<Auto_News> Auto_News_sc { get; set; }

        /// <summary>
        /// 宣传
        /// </summary>
        public IList<Auto_News> Auto_News_xc { get; set; }

        /// <summary>
        /// 广告
        /// </summary>
        public IList<Auto_News> Auto_News_gg { get; set; }

        /// <summary>
        /// 用车
        /// </summary>
        public IList<Auto_News> Auto_News_yongche { get; set; }

        /// <summary>
        /// MV
        /// </summary>
        public IList<Auto_News> Auto_News_mvcm { get; set; }

        /// <summary>
        /// 学车
        /// </summary>
        public IList<Auto_News> Auto_News_xueche { get; set; }

        /// <summary>
        /// 推荐位
        /// </summary>
        public IList<Auto_News_Postion> Auto_News_tjw { get; set; }

        /// <summary>
        /// The eleven Auto_News parameters share one type, so the compiler cannot catch two swapped
        /// arguments. Each is matched to its property only by position: for example, the fourth
        /// argument becomes Auto_News_30day and the twelfth becomes Auto_News_xueche.
        /// </summary>
        public View_Mode_Video_Index(IList<Auto_News_Class> in_list_News_Class, IList<Auto_News> in_list_Auto_News_tj, IList<Auto_News> in_list_Auto_News_7day, IList<Auto_News> in_Auto_News_30day, IList<Auto_News> in_Auto_News_yc, IList<Auto_News> in_Auto_News_hb, IList<Auto_News> in_Auto_News_sc, IList<Auto_News> in_Auto_News_xc, IList<Auto_News> in_Auto_News_gg, IList<Auto_News> in_Auto_News_yongche, IList<Auto_News> in_Auto_News_mvcm, IList<Auto_News> in_Auto_News_xueche, IList<Auto_News_Postion> in_Auto_News_tjw)
        {
            // Each assignment copies only the reference, and nothing is checked for null, so a
            // null argument leaves that list null for the view.
            list_News_Class  = in_list_News_Class;
            list_Auto_News_tj= in_list_Auto_News_tj;
            list_Auto_News_7day = in_list_Auto_News_7day;
            Auto_News_30day = in_Auto_News_30day;
            Auto_News_yc = in_Auto_News_yc;
            Auto_News_hb = in_Auto_News_hb;

            Auto_News_sc = in_Auto_News_sc;
            Auto_News_xc = in_Auto_News_xc;
            Auto_News_gg = in_Auto_News_gg;
            Auto_News_yongche = in_Auto_News_yongche;
            Auto_News_mvcm = in_Auto_News_mvcm;
            Auto_News_xueche = in_Auto_News_xueche;
            // Auto_News_tjw is the one list of Auto_News_Postion rather than Auto_News.
            Auto_News_tjw = in_Auto_News_tjw;
        }
    }
}
