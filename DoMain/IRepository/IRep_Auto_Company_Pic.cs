/*
 * Declares update, add and a Company_ID lookup for Auto_Company_Pic records.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_Pic
    {
        bool Update(Auto_Company_Pic pic);
        bool Add(Auto_Company_Pic pic);
        Auto_Company_Pic Get_Entity(int Company_ID);
    }
}
