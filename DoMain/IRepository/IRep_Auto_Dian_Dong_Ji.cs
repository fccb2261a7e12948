/*
 * Declares only an add and a delete by int id for Auto_Dian_Dong_Ji.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Dian_Dong_Ji
    {
        bool Add(Auto_Dian_Dong_Ji entity);
        bool Dele(int id);
    }
}
