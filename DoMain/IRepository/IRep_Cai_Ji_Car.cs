/*
 * Declares a store for collected car entries with batch add, update by ID, last entry and
 * unprocessed entries.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Cai_Ji_Car
    {
        bool Add(List<Cai_Ji_Car> car);
        bool Update(int ID);
        Cai_Ji_Car Get_Last_Entity();
        List<Cai_Ji_Car> Get_NO_Excute();
    }
}
