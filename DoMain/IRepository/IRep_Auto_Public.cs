/*
 * Declares shared utilities used across the site: two-way text encryption, drop-down and choice
 * builders, SMS calls that take account credentials, database backup, raw SQL execution, several
 * page-link builders, a key-value cache, and file reading. None of the members keeps state in its
 * signature; connection strings and credentials are passed in on each call.
 */
using System.Collections.Generic;
using System.Web.Mvc;
namespace DoMain.IRepository
{
    public interface IRep_Auto_Public
    {
        /// <summary>
        /// DES 加密
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        string Encrypt(string Text);

        /// <summary>
        /// DES 解密
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        string Decrypt(string Text);

        string Get_If_4S_Bao_Yang(bool b);

        /// <summary>
        /// 取得可能的质量选择
        /// </summary>
        /// <returns>下拉菜单</returns>
        string Get_Get_Car_Qulity(int id);

        /// <summary>
        /// 是否评估价
        /// </summary>
        /// <param name="if_pinggu"></param>
        /// <returns></returns>
        List<SelectListItem> Pinggu(bool if_pinggu);

        /// <summary>
        /// 是否精选
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        List<SelectListItem> Select_Toped(bool b);

        string pailiang(int Brand_ID);

        string sms_code();

        string ver();

        string ver_date();

        string postSMS(string str);

        string Sele_Name(string area_ID);

        /// <summary>
        /// Credentials travel with each call; SendSMS, GetBalance and registSMS follow the same
        /// pattern.
        /// </summary>
        string SendSMSMethod(string username, string password, string method, string mobile, string msg);

        string SMS_GetBasic(string username, string password);

        /// <summary>
        /// Backup results come back as int; the table variants also take a count string and a table
        /// name.
        /// </summary>
        int dataBackup(string Downloadurl);

        int dataBackup_table(string num, string tablename, string Downloadurl);

        string RndNum(int VcodeNum);

        /// <summary>
        /// The mypage variants share one signature: base url, extra parameters, total rows, current
        /// page and page size, returning a string.
        /// </summary>
        string mypage(string url, string strparam, int total, int pageId, int pageSize);

        string mypage_content(string url, string strparam, int total, int pageId, int pageSize);

        /// <summary>
        /// Runs the given SQL against the given connection string; GetTable returns rows as a
        /// DataTable and ExeSql returns an int.
        /// </summary>
        System.Data.DataTable GetTable(string Sql, string ConnectionString);

        int ExeSql(string Sql, string ConnectionString);

        string strEFCTP();

        string mypage_News(string url, string strparam, int total, int pageId, int pageSize);

        string mypage2(string url, string strparam, int total, int pageId, int pageSize);


        /// <summary>
        /// Pairs with poststringtree, which takes a tree string and returns nothing.
        /// </summary>
        string stringtree();

        void poststringtree(string tree);

        int dataBackup_table_news(string num, string tablename, string Downloadurl);

        /// <summary>
        /// 根据Key 得到 Value
        /// </summary>
        /// <param name="cach_key"></param>
        /// <returns></returns>
        object Get_Cach(string cach_key);

        /// <summary>
        /// 设置 Cach
        /// </summary>
        /// <param name="o"></param>
        /// <param name="cach_key"></param>
        /// <returns>成功与否</returns>
        bool Set_Cach(object o, string cach_key);


        string SendSMS(string username, string password, string mobile, string msg);

        string GetBalance(string username, string password);

        string registSMS(string username, string password);

        string string_ReadFile(string url);
    }
}
