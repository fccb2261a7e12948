/*
 * Declares the data-access contract for news articles: adding, updating and deleting Auto_News
 * entries, setting flags on batches of them, counting them, and many ways of selecting them for
 * display. Selections return one of four shapes: Auto_News itself or the link types
 * Auto_News_Postion, Auto_News_Company and Auto_News_Car, which the sibling repositories for those
 * links add and delete by news ID. Admin and dealer listings come back as a single string per page
 * rather than as entities. Some index queries return IQueryable instead of List, so they run only
 * when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News
    {

        /// <summary>
        /// Like Add_Active_Value, takes a company ID and a value and reports success as a bool,
        /// unlike the one-argument Update_Active_Value and Dele_Active_Value below.
        /// </summary>
        bool Dele_Active_NO(int company_ID, int value);

        bool Add_Active_Value(int company_ID, int value);

        bool Update_Admin_Dealer_News(Auto_News news);

        bool Add(Auto_News entity);

        bool Update(Auto_News entity);

        bool Dele(int news_ID);

        /// <summary>
        /// The class ID is a string here, while most of the other index selectors take an int class
        /// ID.
        /// </summary>
        List<Auto_News> Sele_Index_News_by_ID(int count, string class_ID, bool if_good);



        bool Update_News_Views(int news_ID);

        List<Auto_News_Postion> Sele_News_By_Position_ID(int postion_ID, int count);

        List<Auto_News_Postion> Sele_News_By_Position_ID_No_Jiaodian(int postion_ID, int count);

        List<Auto_News_Postion> Sele_News_By_Special_ID(int postion_ID, int count, string zhuanti_ID);

        /// <summary>
        /// Returns one page of the filtered admin listing as a single string, so callers render it
        /// directly instead of reading entities; the date pair and pageindex narrow the rows.
        /// </summary>
        string Sele_Admin(int state, int news_class_ID, DateTime begin_time, DateTime end_time, string itemname, string news_type, int pageindex);

        string Sele_AdminDealer(int state, int news_class_ID, DateTime begin_time, DateTime end_time, string itemname, string news_type, int pageindex);

        /// <summary>
        /// 取得一条新闻
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        Auto_News Sele_entity_by_ID(int news_ID);

        string If_link(bool if_link);

        /// <summary>
        /// Takes the IDs as strings, as Post, Canel_Post, Good and Canel_Good also do, so a caller
        /// holding ints must convert them first.
        /// </summary>
        bool Dele_All(string[] news_IDs);

        /// <summary>
        /// 将新闻设置为推荐
        /// </summary>
        /// <param name="news_IDs"></param>
        /// <returns></returns>
        bool Post(string[] news_IDs);

        /// <summary>
        /// 将新闻设置为不推荐
        /// </summary>
        /// <param name="news_IDs"></param>
        /// <returns></returns>
        bool Canel_Post(string[] news_IDs);

        /// <summary>
        /// 将新闻设置为精选
        /// </summary>
        /// <param name="newsIDs"></param>
        /// <returns></returns>
        bool Good(string[] newsIDs);

        /// <summary>
        /// 将新闻设置为不精选
        /// </summary>
        /// <param name="NewsIDs"></param>
        /// <returns></returns>
        bool Canel_Good(string[] NewsIDs);

        int Get_Dealer_News_Count(int user_ID);

        /// <summary>
        /// Overloaded by the one-string Get_News_Count at the end of the interface; this one
        /// filters by news type and a date range.
        /// </summary>
        int Get_News_Count(string news_type, DateTime begin, DateTime end);

        bool Update_Dealer_News(Auto_News news);

        /// <summary>
        /// Receives three separate string arrays in one call and reports a single bool for the
        /// whole batch.
        /// </summary>
        bool Update_Rank(string[] str, string[] strvalue, string[] check);

        string Sele_Admin_Dealer(int news_class_ID, DateTime begin_time, DateTime end_time, string itemname, int user_ID, int pageindex);

        List<Auto_News_Company> Get_News(int count, string company_ID,  bool if_good);

        List<Auto_News_Company> Get_News_dealer_list(int count, string company_ID);

        /// <summary>
        /// Needs a System.Web.Routing.RequestContext, so a caller outside a routed web request must
        /// build one to use this method.
        /// </summary>
        string Sele_Dealer_News_List(string user_ID, int news_class_ID, int pageindex,System.Web.Routing.RequestContext context);

        int Get_Dealer_Count(string company_ID, int news_class_ID);

        bool Update_Active_Value(int company_ID);

        List<Auto_News_Car> Sele_News_Dealer(int count, int car_ID);

        List<Auto_News_Car> Sele_News_Dealer_and_car_ID(int count, int car_ID, int company_ID);

        List<Auto_News_Company> Get_Any_News_Good(string company_ID, bool if_good, int count);

        /// <summary>
        /// Hands back the page as a string and the overall row count through the out parameter,
        /// which the caller needs to build page links.
        /// </summary>
        string Sele_Table_News_List(string News_Class_ID, out int total ,int pageindex);

        string Sele_Table_News_bus(string News_Class_ID, out int total, int pageindex);

        List<Auto_News_Company> Sele_Any_News_By_ID(string company_ID, int count,int class_ID);

        int Get_All_Count_By_Company_ID(string company_ID);

        /// <summary>
        /// 品牌js
        /// </summary>
        /// <param name="count"></param>
        /// <param name="Brand_ID"></param>
        /// <returns></returns>
        List<Auto_News_Car> Sele_News_List(int count, string Brand_ID);

        List<Auto_News> Get_News_Class(int count, int News_Class_ID);

        /// <summary>
        /// Returns IQueryable rather than List, so the query executes only when enumerated and the
        /// source it reads from must still be open at that point.
        /// </summary>
        IQueryable<Auto_News> Get_News_Class_If_Good(int count, int News_Class_ID);

        List<Auto_News> Sele_News_type_All(string News_type);

        List<Auto_News> Sele_News_type_html(string News_type);

        List<Auto_News> Get_News_Views(int count, DateTime begin_time, DateTime end_time);

        List<Auto_News> Get_News_Create_Time(int count);

        /// <summary>
        /// Returns one page of entities and reports the unpaged total through the out parameter;
        /// the filters arrive as strings.
        /// </summary>
        List<Auto_News> Sele_Table_Video_List(string News_Class_ID, string Order, string Brand_Car_ID, string Item_Name_Chang, out int total, int pageindex, int count);

        List<Auto_News> Get_News_Video_tj_list(int count);

        List<Auto_News> Get_News_Views_News_Class(int News_Class_ID, int count, DateTime begin_time, DateTime end_time);

        List<Auto_News> Get_News_Create_Time_News_Class(int News_Class_ID, int count);

        List<Auto_News> Sele_Table_photo_List(string News_Class_ID, string Order, out int total, int pageindex, int count);

        List<Auto_News> Sele_Table_2car_List(int News_Class_ID, out int total, int pageindex, int count);

        List<Auto_News_Car> Sele_News_By_Class_ID(int class_Pid, string car_ID, int count);

        List<Auto_News_Car> Sele_News_By_Class_ID_Bi_Kan(string car_ID, int count);

        List<Auto_News_Car> Sele_News_By_Types(string news_type, int count, string car_ID);

        List<Auto_News_Car> Sele_News_Hang_Qing(int count, int News_Class_ID, string car_ID);

        /// <summary>
        /// Pairs with Sele_News_By_Brand_ID_Page_total, which takes the same brand and class filter
        /// and returns the count used to page this list.
        /// </summary>
        List<Auto_News_Car> Sele_News_By_Brand_ID_Page(int count, string brand_ID, int class_ID, int pageindex);

        int Sele_News_By_Brand_ID_Page_total(string brand_ID, int class_ID);

        List<Auto_News_Company> Sele_News_By_User_ID(int user_ID, int count, int class_ID);

        List<Auto_News> Sele_News_Che_Zhan(int count, string special_ID);

        List<Auto_News> Sele_News_Che_Zhan_Hang_Qing(int count, string special_ID);

        List<Auto_News> Sele_News_Che_Zhan_By_Class_ID(int count, string special_ID, bool if_good, int class_ID);

        List<Auto_News> Sele_News_Che_Zhan_TuPian(int count, int class_ID, string zhuanti_ID);

        List<Auto_News> Sele_Index_Shang_Jia_Huo_Dong(int count);

        List<Auto_News_Company> Sele_Index_Company_News(int count, int Pid);

        List<Auto_News_Company> Sele_Index_News_Company(int count, int class_ID, bool if_good);

        /// <summary>
        /// This one and the three IQueryable selectors after it defer execution in the same way as
        /// Get_News_Class_If_Good.
        /// </summary>
        IQueryable<Auto_News> Sele_Index_News_Shi_ping(int count, int class_ID, bool if_good);

        IQueryable<Auto_News> Sele_Index_News(int count, int class_ID, bool if_good);

        IQueryable<Auto_News> Sele_Index_Shi_jia_Ping_Ce(int count, bool if_good);

        IQueryable<Auto_News> Sele_Index_Xuan_Che_Dao_Gou(int count, bool if_good);

        IQueryable<Auto_News> Sele_Index_Che_Tan_Zi_Xun(int count, bool if_good);

        /// <summary>
        /// Takes count_skip in addition to count, so callers can fetch a later slice of the same
        /// index list.
        /// </summary>
        List<Auto_News> Sele_Index_News_skip(int count, int class_ID, bool if_good, int count_skip);

        List<Auto_News> Sele_bbs(int count);

        List<Auto_News> Sele_bbs_Pic_Path(int count);

        List<Auto_News> Sele_Special_List(int count, string zhuanti_ID);

        List<Auto_News_Car> Sele_News_By_Class_ID_Zui_Xin(string car_ID, int count);

        List<Auto_News> Sele_Index_News_Pid(int count, int Pid, bool if_good);

        bool Dele_Active_Value(int company_ID);
        
        List<Auto_News_Company> Get_News_No_Admin(int count, string company_ID,  bool if_good);

        /// <summary>
        /// The only selector here that takes an array of class IDs, combined with a position ID.
        /// </summary>
        List<Auto_News> Sele_Index_News_list(int count, int[] class_ID, int position_ID);

        List<Auto_News> Sele_News_By_Class_Pid(int count, int news_class_Pid);
    
        int Get_News_Count(string News_Class_ID);
    }
}
