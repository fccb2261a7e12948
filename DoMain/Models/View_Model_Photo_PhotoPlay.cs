/*
 * Pairs one photo with a photo list; the constructor just stores both references as given, with no
 * null checks.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
    public class View_Model_Photo_PhotoPlay
    {
        public Auto_Photo Auto_Photoinfo { set; get; }
        public IList<Auto_Photo> list_Auto_Photo { set; get; }
        public View_Model_Photo_PhotoPlay(Auto_Photo a, IList<Auto_Photo> b)
        {
            this.Auto_Photoinfo = a;
            this.list_Auto_Photo = b;
        }
    }
}
