/*
 * Bundles one company record with its brand and news lists for a single view.
 */
using System.Collections.Generic;

namespace DoMain.Models
{
   public class View_Model_Company_Entity
    {
       public Auto_Company_Info Auto_Company_Info { get; set; }
       public List<Auto_Car_Brand> Brands { get; set; }
       public List<Auto_News_Company> Company_News { get; set; }
    }
}
