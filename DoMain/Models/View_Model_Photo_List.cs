/*
 * View model that gathers photos into six category lists, all filled at once by its constructor.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace DoMain.Models
{
    public class View_Model_Photo_List
    {
        public IList<Auto_Photo> list_Auto_Photo_waiguan { get; set; }
        public IList<Auto_Photo> list_Auto_Photo_zhongkong { get; set; }
        public IList<Auto_Photo> list_Auto_Photo_zuoyi { get; set; }
        public IList<Auto_Photo> list_Auto_Photo_xijie { get; set; }
        public IList<Auto_Photo> list_Auto_Photo_guanfang { get; set; }
        public IList<Auto_Photo> list_Auto_Photo_huodong { get; set; }
        /// <summary>
        /// Arguments map by position: pic goes to waiguan, pic1 to zhongkong, and so on up to pic5
        /// for huodong. Swapping two arguments files photos under the wrong list. The lists are
        /// stored as passed, so a null argument leaves its property null.
        /// </summary>
        public View_Model_Photo_List(List<Auto_Photo> pic, List<Auto_Photo> pic1, List<Auto_Photo> pic2, List<Auto_Photo> pic3, List<Auto_Photo> pic4, List<Auto_Photo> pic5)
        {
            this.list_Auto_Photo_waiguan = pic;
            this.list_Auto_Photo_zhongkong = pic1;
            this.list_Auto_Photo_zuoyi = pic2;
            this.list_Auto_Photo_xijie = pic3;
            this.list_Auto_Photo_guanfang = pic4;
            this.list_Auto_Photo_huodong = pic5;

        }
    }
}
