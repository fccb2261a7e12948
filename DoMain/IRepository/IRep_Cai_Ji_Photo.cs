/*
 * Declares a store for collected photo entries with batch add, update by ID, last entry and
 * unprocessed entries.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Cai_Ji_Photo
    {
        bool Add(List<Cai_Ji_Photo> photo);
        bool Update(int ID);
        Cai_Ji_Photo Get_Last_entity();
        List<Cai_Ji_Photo> Get_NO_Excute();
    }
}
