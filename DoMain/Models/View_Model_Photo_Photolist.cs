/*
 * Bundles three lists for one photo search view: Auto_Can_Shu rows, year strings and Auto_Photo
 * rows. It adds no behaviour beyond holding them.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// (图说库搜索)
    /// </summary>
    public class View_Model_Photo_Photolist
    {
      
       #region 车系表

       public IList<Auto_Can_Shu> list_Auto_Can_Shu{ get; set; }  
       #endregion
       #region  list年份

       public List<string> Auto_Year { get; set; } 
       #endregion
       public IList<Auto_Photo> list_Auto_Photo{ get; set; }
       /// <summary>
       /// The constructor stores the three references as passed. A null argument leaves the
       /// matching property null.
       /// </summary>
       public View_Model_Photo_Photolist(IList<Auto_Can_Shu> a, List<string> b, List<Auto_Photo> c)
       {
           this.list_Auto_Can_Shu = a;
           this.Auto_Year = b;
           this.list_Auto_Photo = c;
       }
    }
}
