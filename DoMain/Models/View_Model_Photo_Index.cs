/*
 * Wraps a brand list for the photo index page; the constructor stores the given reference, not a
 * copy.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Model_Photo_Index
    {
        public View_Model_Photo_Index(IList<Auto_Car_Brand> a)
        {
            list_Auto_Car_Brand = a;
        }
        public IList<Auto_Car_Brand> list_Auto_Car_Brand { get; set; }
    }
}
