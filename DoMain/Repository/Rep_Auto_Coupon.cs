/*
 * Stores, lists, flags and deletes Auto_Coupon rows through one Soltato_DB context kept for the
 * life of the repository. Sele_Admin builds the admin list as a hand-assembled JSON array string.
 * It filters by expiry and If_Good, pages by 15, and turns each coupon's comma-separated company
 * IDs into short names. Post_All and Dele load rows by Coupon_ID, mark them Modified or Deleted,
 * and report whether any row was saved.
 */
using System;
using System.Linq;
using System.Web;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;
namespace DoMain.Repository
{
    public class Rep_Auto_Coupon : IRep_Auto_Coupon
    {
        /// <summary>
        /// Shared by every method, so entities loaded or attached in one call stay tracked by this
        /// context in later calls on the same instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        public bool Add(Auto_Coupon coupon)
        {
            objDB.Auto_Coupons.Add(coupon);
            objDB.Entry<Auto_Coupon>(coupon).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 后台检索优惠卷
        /// </summary>
        public string Sele_Admin(int pageindex, int state, bool post)
        {
            // Page size is fixed at 15, so page 3 skips (3-1)*15 = 30 rows; the skip applies only
            // when more than 15 rows match.
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 15;
            }
            var query = objDB.Auto_Coupons.Select(c => c);
            // State 1 keeps coupons whose End_Time is still after now and state 2 those already
            // ended; any other value applies no expiry filter.
            if (state == 1)
            {
                DateTime date = DateTime.Now.ToLocalTime();
                query = query.Where(ID => ID.End_Time > date);
            }
            else if (state == 2)
            {
                DateTime date = DateTime.Now.ToLocalTime();
                query = query.Where(ID => ID.End_Time <= date);
            }
            if (post)
            {
                query = query.Where(ID => ID.If_Good == true);
            }
            query = query.OrderByDescending(C => C.Coupon_ID);
            // This filtered total picks the branch below and is repeated as the count field in
            // every row.
            int count = query.Count();
            string result = ""; ;
            if (count > 0)
            {
                result = "[";
                if (count > 15)
                {
                    // Ceiling division: 31 rows gives 2.07, Convert.ToInt32 rounds that to 2, and
                    // because 2.07 > 2 it becomes 3 pages; 29 rows gives 1.93, which rounds to 2
                    // and stays 2.
                    double db = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(db);
                    if (db > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    foreach (var post_list in query.Skip(skip).Take(15))
                    {
                        string str_company = "";
                        // Compay_ID holds comma-separated company user IDs; each must parse as an
                        // integer and match an Auto_Company_Info.User_ID, or Convert.ToInt32 or
                        // First throws. Names are HTML-encoded, joined with </br>, then
                        // JavaScript-encoded into the JSON.
                        string[] str_com_id = post_list.Compay_ID.Split(',');
                        for (int i = 0; i < str_com_id.Length; i++)
                        {
                            int com_id = Convert.ToInt32(str_com_id[i]);
                            Auto_Company_Info entity = objDB.Auto_Company_Infos.First(ID => ID.User_ID == com_id);
                            str_company += HttpUtility.HtmlEncode(entity.Company_Short_Name) + "</br>";
                        }
                        string str_post = "0";
                        if (post_list.If_Good)
                        {
                            str_post = "1";
                        }
                        result += "{\"Coupon_ID\":\"" + post_list.Coupon_ID + "\",\"if_post\":\"" + str_post + "\",\"Coupon_Name\":\"" + HttpUtility.JavaScriptStringEncode(post_list.Coupon_Name) + "\",\"Coupon_Money\":\"" + HttpUtility.JavaScriptStringEncode(Convert.ToString(post_list.Coupon_Money)) + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(str_company) + "\",\"Begin_Time\":\"" + post_list.Begin_Time + "\",\"End_Time\":\"" + post_list.End_Time + "\",\"Count\":\"" + post_list.Count + "\",\"Create_Time\":\"" + post_list.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    // With 15 or fewer matches, every row is returned whatever pageindex is, and
                    // pagecount is written as 1.
                    foreach (var post_list in query)
                    {
                        string str_company = "";
                        string[] str_com_id = post_list.Compay_ID.Split(',');
                        for (int i = 0; i < str_com_id.Length; i++)
                        {
                            int com_id = Convert.ToInt32(str_com_id[i]);
                            Auto_Company_Info entity = objDB.Auto_Company_Infos.First(ID => ID.User_ID == com_id);
                            str_company += HttpUtility.HtmlEncode(entity.Company_Short_Name) + "</br>";
                        }
                        string str_post = "0";
                        if (post_list.If_Good)
                        {
                            str_post = "1";
                        }
                        result += "{\"Coupon_ID\":\"" + post_list.Coupon_ID + "\",\"if_post\":\"" + str_post + "\",\"Coupon_Name\":\"" + HttpUtility.JavaScriptStringEncode(post_list.Coupon_Name) + "\",\"Coupon_Money\":\"" + HttpUtility.JavaScriptStringEncode(Convert.ToString(post_list.Coupon_Money)) + "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(str_company) + "\",\"Begin_Time\":\"" + post_list.Begin_Time + "\",\"End_Time\":\"" + post_list.End_Time + "\",\"Count\":\"" + post_list.Count + "\",\"Create_Time\":\"" + post_list.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }

                }
                // Each object is appended with a trailing comma, so the last comma is trimmed
                // before the array is closed.
                if (result.EndsWith(",")) { result = result.Substring(0, result.Length - 1); }
                result = result + "]";
            }
            else
            {
                // When no coupon matches, the result is an array holding one object with only
                // pagecount 0.
                result = "[{\"pagecount\":\"" + 0 + "\"}]";
            }
            return result;
        }

        public bool Post_All(string[] str_ID, bool post)
        {
            for (int i = 0; i < str_ID.Length; i++)
            {
                Auto_Coupon entity;
                // Blank entries and the literal "on" are skipped, so the array may mix such values
                // with coupon IDs.
                if (str_ID[i] != "" && str_ID[i]!="on")
                {
                    int ID_coupon = Convert.ToInt32(str_ID[i]);
                    entity = objDB.Auto_Coupons.First(ID => ID.Coupon_ID == ID_coupon);
                    entity.If_Good = post;
                    // Add marks the row Added, and the next line changes it to Modified, so
                    // SaveChanges issues an UPDATE instead of an INSERT.
                    objDB.Auto_Coupons.Add(entity);
                    objDB.Entry<Auto_Coupon>(entity).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Dele(int Coupon_ID)
        {
            // First throws if no coupon has this ID; the loaded row is set to Deleted so that
            // SaveChanges removes it.
            Auto_Coupon coupon = objDB.Auto_Coupons.First(ID => ID.Coupon_ID == Coupon_ID);
            objDB.Auto_Coupons.Add(coupon);
            objDB.Entry<Auto_Coupon>(coupon).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
