/*
 * Bundles four lists of Auto_News into one object so a single value can carry them all; the
 * constructor keeps each list reference as given, with no copying or null checks.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_Ershou_News_detail
    {
        public IList<Auto_News> listAuto_News_lc { get; set; }
        public IList<Auto_News> listAuto_News_ht { get; set; }
        public IList<Auto_News> listAuto_News_cs { get; set; }
        public IList<Auto_News> listAuto_News_xy { get; set; }
        /// <summary>
        /// Arguments map one-to-one, in order, to the four properties.
        /// </summary>
        public View_Mode_Ershou_News_detail(IList<Auto_News> Auto_News_lc, IList<Auto_News> Auto_News_ht, IList<Auto_News> Auto_News_cs, IList<Auto_News> Auto_News_xy)
        {
            this.listAuto_News_lc = Auto_News_lc;
            this.listAuto_News_ht = Auto_News_ht;
            this.listAuto_News_cs = Auto_News_cs;
            this.listAuto_News_xy = Auto_News_xy;
        }
    }
}
