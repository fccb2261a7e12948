using System.Collections.Generic;
using System.Web;
using DoMain.Models;

namespace DoMain.Models
{
    /// <summary>
    /// 首页视图模型
    /// </summary>
    public class View_Mode_Ershou_Index
    {

        /// <summary>
        /// 品牌信息
        /// </summary>
        public IList<string> Brand_pp { get; set; }
        /// <summary>
        /// 第三级车型
        /// </summary>
        public IList<string> Brand_Third { get; set; }


        /// <summary>
        /// 省份列表
        /// </summary>
        public IList<Auto_Area> Auto_Area { get; set; }

        /// <summary>
        /// 车源
        /// </summary>
        public IList<Auto_2car> Auto_2car { get; set; }

        /// <summary>
        /// 推荐商家
        /// </summary>
        public IList<Auto_Company_Info> listAuto_Company_Info_tj { get; set; }

        /// <summary>
        /// 二手车评估课程
        /// </summary>
        public IList<Auto_News> listAuto_News_lc { get; set; }

        /// <summary>
        /// 合同范本
        /// </summary>
        public IList<Auto_News> listAuto_News_ht { get; set; }

        /// <summary>
        /// 二手车交易常识
        /// </summary>
        public IList<Auto_News> listAuto_News_cs { get; set; }


        /// <summary>
        /// 基本设置
        /// </summary>
        /// <param name="_Brand_pp"></param>
        /// <param name="_Brand_series"></param>
        /// <param name="_Auto_Area"></param>
        /// <param name="_Auto_2car"></param>
        /// <param name="_listAuto_Company_Info_tj"></param>
        /// <param name="_listAuto_News_lc"></param>
        /// <param name="_listAuto_News_ht"></param>
        /// <param name="_listAuto_News_cs"></param>
        public View_Mode_Ershou_Index(IList<string> _Brand_pp, IList<string> _Brand_series, IList<Auto_Area> _Auto_Area, IList<Auto_2car> _Auto_2car, IList<Auto_Company_Info> _listAuto_Company_Info_tj, IList<Auto_News> _listAuto_News_lc, IList<Auto_News> _listAuto_News_ht, IList<Auto_News> _listAuto_News_cs)
        {
            // The constructor stores every list as given, with no copy and no null check, so a
            // null argument leaves that property null and a later change to a passed list shows
            // through this model.
            Brand_pp = _Brand_pp;
            // The parameter is named _Brand_series but is stored in Brand_Third, so callers must
            // pass the third-level model names here, not a series list.
            Brand_Third = _Brand_series;

            Auto_Area = _Auto_Area;

            Auto_2car = _Auto_2car;

            listAuto_Company_Info_tj = _listAuto_Company_Info_tj;

            // The three news lists share one type, so an argument swap compiles silently; keep the
            // order courses, contract templates, trading basics.
            listAuto_News_lc = _listAuto_News_lc;
            listAuto_News_ht = _listAuto_News_ht;
            listAuto_News_cs = _listAuto_News_cs;

        }


    }
}
