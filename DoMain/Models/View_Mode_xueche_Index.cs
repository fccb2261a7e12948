/*
 * Carries the lists one index view needs: Auto_Xue_Che_Price rows, two Auto_News lists and
 * Auto_Company_Info rows, given to the constructor in that order as d, f, g and h.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_xueche_Index
    {
        public View_Mode_xueche_Index(IList<Auto_Xue_Che_Price> d, IList<Auto_News> f, IList<Auto_News> g, IList<Auto_Company_Info> h)
        {
            this.Auto_xueche = d;
            this.listAuto_News_zn = f;
            this.listAuto_News_xd = g;
            this.listAuto_Company_Info_tj = h;
        }
        public IList<Auto_Xue_Che_Price> Auto_xueche { get; set; }

        public IList<Auto_Company_Info> listAuto_Company_Info_tj { get; set; }
        /// <summary>
        /// The constructor does not set this list, so it stays null until a caller assigns it.
        /// </summary>
        public IList<Auto_News> listAuto_News_zx { get; set; }
        public IList<Auto_News> listAuto_News_zn { get; set; }
        public IList<Auto_News> listAuto_News_xd { get; set; }
    }
}
