/*
 * Contract for Auto_2car_Buy storage: add, update, lookup by ID, batch delete and post over ID
 * arrays, and string listings.
 */
using DoMain.Models;
namespace DoMain.IRepository
{
    public interface IRep_Auto_2car_Buy
    {
        bool Add(Auto_2car_Buy buy);
        bool Update(Auto_2car_Buy buy);
        string Sele_Admin(int pageindex,int state);
        bool Dele_All(string[] str_ID);
        bool Post(string[] buy_ID, bool post);
        Auto_2car_Buy Sele_By_ID(int buy_ID);
        string Sele_List_Time(int day);
    }
}
