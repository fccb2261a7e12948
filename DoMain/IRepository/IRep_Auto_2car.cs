/*
 * Declares the data-access contract for Auto_2car records. Counting methods return int, writes of
 * a single entity report success as bool, and batch flag setters take an array of ID strings plus
 * the bool to store. Listings come in two shapes: some return one string per page, and others
 * return List<Auto_2car> and hand back a total through an out parameter next to pageindex and
 * pagesize.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
namespace DoMain.IRepository
{
    public interface IRep_Auto_2car
    {
        int Get_All_Count();
        int Get_Type_Count(string type);
        /// <summary>
        /// 获取审核状态
        /// </summary>
        int Get_State_Count(string type);
        bool Add(Auto_2car entity);
        bool Dealer_Update(Auto_2car entity);
        bool Update_Html_Path(Auto_2car entity);
        bool Dele(string[] str_ID);
        /// <summary>
        /// 后台二手车显示
        /// </summary>
        string Sele_Admin(int pageindex, int user_ID, bool if_ok);
        bool Update_Create_Date(string[] ID);
        bool Update_Company_Top(int ID);
        bool Update_ok(int ID);
        /// <summary>
        /// 4s店总二手车数目
        /// </summary>
        int Get_Count(int user_ID, bool if_ok);
        /// <summary>
        /// Counts the records bounded by the two DateTime values.
        /// </summary>
        int Get_2Car_Count(DateTime begin_time, DateTime end_time);
        Auto_2car Get_Entity(int ID);
        bool Pinggu(Auto_2car car);
        bool Set_Top_State(Auto_2car car);
        /// <summary>
        /// Set_Post, Set_Good, Set_attestation and Set_Ok share one shape: the same bool goes to
        /// every ID in str_ID, and a single bool reports the outcome for the whole batch.
        /// </summary>
        bool Set_Post(string[] str_ID, bool post);
        bool Set_Good(string[] str_ID, bool good);
        bool Set_attestation(string[] str_ID, bool attestation);
        bool Set_Ok(string[] str_ID, bool ok);
        string Sele_Dealer_Search(int pageindex, int user_ID, bool if_ok, string title, DateTime begintime, DateTime endtime);
        /// <summary>
        /// Unlike Sele_Dealer_Search, if_ok is a string here, so callers pass this filter as text.
        /// </summary>
        string Sele_Dealer_Pinggu(int pageindex, int user_ID, string if_ok,string title, DateTime begintime, DateTime endtime);
        int Get_Count_Pingu(int user_ID, bool pingfu_state);
        string Sele_Manage_Admin(int pageindex, string area_id, string person_type, int year, string title, int state,int rank,int price);
        string Sele_PingGu_Admin(int pageindex, string pinggu_ID, int state);
        int Get_Ping_Gu_Count(bool if_pinfu, bool if_all);
        List<Auto_2car> Get_Auto_2car_list(int count);
        List<Auto_2car> Get_Auto_2car_list_all(int count);
        /// <summary>
        /// 前台评估的车
        /// </summary>
        List<Auto_2car> Get_Auto_2car_list_good(bool if_good, int count);
        /// <summary>
        /// Every filter and the sort key arrive as strings; total is an out value that the
        /// implementation sets alongside the page of pagesize items it returns.
        /// </summary>
        List<Auto_2car> Sele_Table_2car_List(string Title, string Brand_Pid, string Brand_ID, string Price, string carage,
                string carbsq, string Area, string cartype, string orderby, out int total, int pageindex, int pagesize);
        List<Auto_2car> Sele_Table_2car_ListbyTitle(string Title, out int total, int pageindex, int pagesize);
        List<Auto_2car> Get_Any_News_Brand_ID(int Brand_ID, int count);
        List<Auto_2car> Get_Any_News_Price(double Price, int count);
        int Get_Auto_2car_Count_By_Brand_ID(int brand_ID);
        List<Auto_2car> Sele_2car_By_Brand_ID(string type, int brand_ID, int pageindex, int count);
        List<Auto_2car> Sele_Table_2car_Company_List(string User_ID, string If_Pin_Gu, string orderby, out int total, int pageindex, int pagesize);
        List<Auto_2car> Get_Auto_2car_If_Pin_Gu_list(int count, bool If_Pin_Gu, bool Pin_Gu_State);
        List<Auto_2car> Sele_2car_Top(bool if_top, int count);
        int Sele_2car_All_Count();
        List<Auto_2car> Get_Auto_2car_Car_ID_list(int Car_ID, int count);
    }
}
