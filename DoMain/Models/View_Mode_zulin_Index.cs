/*
 * Carries the lists one index view needs: Auto_zulin_price rows, two Auto_News lists and
 * Auto_Company_Info rows, given to the constructor in that order as d, f, g and h.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_zulin_Index
    {
        public View_Mode_zulin_Index(IList<Auto_zulin_price> d, IList<Auto_News> f,IList<Auto_News> g,IList<Auto_Company_Info> h)
		{
			this.Auto_zulin = d;
			this.listAuto_News_lc = f;
            this.listAuto_News_ht = g;
            this.listAuto_Company_Info_tj = h;
		}
        public IList<Auto_zulin_price> Auto_zulin { get; set; }

        public IList<Auto_Company_Info> listAuto_Company_Info_tj { get; set; }
        public IList<Auto_News> listAuto_News_lc { get; set; }
        public IList<Auto_News> listAuto_News_ht { get; set; }
        /// <summary>
        /// The constructor does not set this list, so it is null until a caller assigns it.
        /// </summary>
        public IList<Auto_News> listAuto_News_cs { get; set; }
    }
}
