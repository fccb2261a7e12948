/*
 * Bundles a list of news classes and a list of news items into one view model. The constructor
 * stores the references that are passed in.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Mode_Tupian_Index
    {
        public IList<Auto_News_Class> list_News_Class { get; set; }

        public IList<Auto_News> list_Auto_News { get; set; }

        public View_Mode_Tupian_Index(IList<Auto_News_Class> list_News_Class, IList<Auto_News> list_Auto_News)
        {
            this.list_News_Class = list_News_Class;
            this.list_Auto_News = list_Auto_News;
        }
    }
}
