/*
 * Declares the teacher contract: add, delete, update and password handling, paged admin and dealer
 * listings as strings, counts, and approval or highlight flags.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;


namespace DoMain.IRepository
{
    public interface IRep_Auto_Teacher
    {
        bool Add(Auto_Teacher teacher);

        bool Dele(int teacher_ID);

        //Admin
        string Sele_Admin(int pageindex, int state, string area_ID);

        int Get_Count();

        int Get_Post();

        /// <summary>
        /// One method sets or clears the flag for many teachers, chosen by the bool argument.
        /// </summary>
        bool Post(bool good, string[] teacher_ID);

        string Search(int pageindex, string seach_str);

        bool Check_Dealer_Is_Have(int user_ID);

        string Sele_Admin_Dealer(int pageindex, int state, int user_ID);

        /// <summary>
        /// Counts are per user ID; Get_Teachers_NO also filters on the pass flag.
        /// </summary>
        int Get_Reginter_Teachers(int user_ID);

        int Get_Teachers_NO(bool pass, int user_ID);

        string Sele_Admin_Dealer_Search(int pageindex, int state, int user_ID, string name);
        /// <summary>
        /// 通过审核
        /// </summary>
        /// <param name="teacher_ID"></param>
        /// <returns></returns>
        bool Post_teacher(int teacher_ID);

        /// <summary>
        /// Takes a User_ID, while most other members here take a teacher ID.
        /// </summary>
        Auto_Teacher Get_Entity(int User_ID);

        List<SelectListItem> Sele_Teacher_Year(int year);

        bool Update(Auto_Teacher teacher);

        bool NO_Post_teacher(int teacher_ID);

        /// <summary>
        /// Check_PassWord and Update_Password both take a password string and a teacher ID.
        /// </summary>
        bool Check_PassWord(string password, int teacher_ID);

        bool Update_Password(string password, int teacher_ID);

        bool Updatea_Path(string path, int teacher_ID);

        /// <summary>
        /// 取得所有加精
        /// </summary>
        /// <returns></returns>
        int Get_Good();

        /// <summary>
        /// Like Post, sets or clears the flag for all given IDs according to the bool.
        /// </summary>
        bool Good(bool good, string[] teacher_ID);

    }
}
