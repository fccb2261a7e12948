/*
 * Declares one query returning a count-limited list of company view models, filtered by the
 * if_good flag.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_View_Model_Company_Entity
    {
        List<View_Model_Company_Entity> Sele(int count, bool if_good);
    }
}
