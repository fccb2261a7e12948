using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// View model for the special-topic list page: one page of topics.
    /// </summary>
    public class View_Model_Zhuan_Ti_list
    {
        public List<Auto_Special> Auto_Special_list { get; set; }
    }
}
