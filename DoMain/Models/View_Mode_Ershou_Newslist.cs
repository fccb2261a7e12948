/*
 * View model that wraps a caller-supplied list of Auto_News items for display.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_Ershou_Newslist
    {
        public View_Mode_Ershou_Newslist(IList<Auto_News> model)
        {
            Auto_News = model;
        }
        public IList<Auto_News> Auto_News { get; set; }
    }
}
