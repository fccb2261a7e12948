using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    /// <summary>
    /// Driving lesson sign-ups tied to a teacher.
    /// </summary>
    public interface IRep_Auto_Xue_Che_BM
    {
        /// <summary>
        /// 学车报名
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        bool Add(Auto_Xue_Che_BM bm);

        bool Dele(int bm_ID);

        /// <summary>
        /// 返回admin的用车请求
        /// </summary>
        /// <param name="pageindex">pageindex</param>
        /// <returns>当前字符串</returns>
        string Sele_Admin(int pageindex);

        /// <summary>
        /// Removes every sign-up for a teacher, which is needed before the teacher is deleted.
        /// </summary>
        bool Teacher_Dele(int teacher_ID);

        bool Check_Is_Have(int teacher_ID);

        string Sele_Admin_Dealer(int pageindex,int teacher_ID);
        /// <summary>
        /// 得到当前报名的总数
        /// </summary>
        /// <param name="teacher_ID"></param>
        /// <returns></returns>
        int Get_Count(int teacher_ID);
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="BM_ID"></param>
        /// <returns></returns>
        Auto_Xue_Che_BM Get_Entity(int BM_ID);

        List<SelectListItem> Selected_Type(int state);
        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        bool Set_State(Auto_Xue_Che_BM b);
    }
}
