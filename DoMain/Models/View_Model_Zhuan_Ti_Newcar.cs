/*
 * Defines two view models that gather what a special-topic page renders into single objects.
 * View_Model_Zhuan_Ti_Newcar carries a brand, its special, site settings, a list of companies,
 * three photo groups and several news lists. View_Model_Zhuan_Ti_Kai_Ye carries a special with one
 * company and its news. Both are plain property holders with no logic of their own.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Model_Zhuan_Ti_Newcar
    {
        #region 新车
        /// <summary>
        /// 新车
        /// </summary>
        public Auto_Car_Brand Auto_Car_Brand { get; set; }


        public Auto_Special Auto_Special { get; set; }

        public Auto_Sys_Config Auto_Sys_Config { get; set; }

        public List<Auto_Company_Info> Auto_Company_Info { get; set; }

        public string jibie { get; set; }
        public string fadongji { get; set; }
        public string jiegou { get; set; }


        /// <summary>
        /// Photos arrive already split into three lists of the same Auto_Photo type rather than one
        /// list filtered later.
        /// </summary>
        public List<Auto_Photo> list_photo_wai_guan { get; set; }

        public List<Auto_Photo> list_photo_zhong_kong { get; set; }

        public List<Auto_Photo> list_photo_xi_jie { get; set; }

        public List<Auto_News_Postion> Auto_News_Jiao_Dian { get; set; }

        public List<Auto_News_Postion> Auto_News_Tui_Jian { get; set; }

        public List<Auto_News_Car> Auto_News { get; set; }

        public Auto_Template_Special Auto_Template_Special { get; set; }

        public Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo { get; set; }

        /// <summary>
        /// Brand_ID is a separate int next to Auto_Car_Brand, and nothing here keeps the two in
        /// step.
        /// </summary>
        public int Brand_ID { get; set; }
        #endregion
    }

    public class View_Model_Zhuan_Ti_Kai_Ye
    {
        public Auto_Special Auto_Special { get; set; }
        public Auto_Company_Info Auto_Company_Info { get; set; }
        public List<Auto_News_Postion> Auto_News_tuijian { get; set; }
        /// <summary>
        /// Unlike the Newcar model, non-recommended news here is a list of Auto_News, while
        /// recommended and focus items are Auto_News_Postion lists.
        /// </summary>
        public List<Auto_News> Auto_News_No_tuijian { get; set; }
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        public Auto_Template_Special Auto_Template_Special { get; set; }
        public Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo { get; set; }
        public List<Auto_News_Postion> Auto_News_Jiao_Dian { get; set; }


    }
}
