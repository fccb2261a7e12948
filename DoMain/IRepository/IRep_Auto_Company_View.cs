/*
 * Declares Add for Auto_Company_View records plus Update, Check_Time, Get_Dealer_Count_Month and
 * Sele_Company_View_List, each keyed by a single int ID.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_View
    {
        bool Add(Auto_Company_View views);
        bool Update(int user_ID);

        int Check_Time(int user_ID);

        int Get_Dealer_Count_Month(int user_ID);

        string Sele_Company_View_List(int Company_ID);
    }
}
