/*
 * Manages Auto_Xue_Che_BM rows through a per-instance Soltato_DB context: adding them, deleting
 * one or those reached through a teacher's prices, updating state and remark, counting, and
 * listing. The two listing methods build a JSON array by hand, 15 rows per page. For each row they
 * look up its Auto_Xue_Che_Price, the company whose User_ID equals the price's Company_ID, and the
 * Auto_Class of the price's Class_ID. Text fields pass through Enc before being placed between
 * quotes. State numbers 2 to 4 get the same labels in the listings and in Selected_Type, whose
 * option values 1 to 4 match the State numbers that Set_State stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Xue_Che_BM : IRep_Auto_Xue_Che_BM
    {
        /// <summary>
        /// Each instance has its own context, so entities fetched here are tracked and saved only
        /// through this instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        public Rep_Auto_Xue_Che_BM() { }

        /// <summary>
        /// Returns "" for null and otherwise escapes quotes, backslashes and control characters, so
        /// the value can sit between the double quotes of the hand-built JSON without ending the
        /// string early.
        /// </summary>
        private static string Enc(object value)
        {
            return value == null ? "" : HttpUtility.JavaScriptStringEncode(value.ToString());
        }

        
        public bool Add(Models.Auto_Xue_Che_BM bm)
        {
            objDB.Auto_Xue_Che_BMs.Add(bm);
            objDB.Entry(bm).State = System.Data.Entity.EntityState.Added;
            // True only when SaveChanges reports at least one written entry.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
       //删除
        public bool Dele(int bm_ID)
        {
            // First throws when no row has this Bao_Min_ID.
            Auto_Xue_Che_BM bm = objDB.Auto_Xue_Che_BMs.First(C => C.Bao_Min_ID == bm_ID);
            if(bm!=null)
            {
                objDB.Auto_Xue_Che_BMs.Add(bm);
                objDB.Entry(bm).State = System.Data.Entity.EntityState.Deleted;
                // Returns false only when the delete was staged but SaveChanges wrote nothing.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        //删除教练
        public bool Teacher_Dele(int teacher_ID)
        {
            // Sign-up rows are reached through the teacher's Auto_Xue_Che_Price rows, matched by
            // Price_ID.
            var list = objDB.Auto_Xue_Che_Prices.Where(c => c.Teacher_ID == teacher_ID);
            if (list.Count() > 0)
            {
                foreach (var item in list)
                {
                    // For each price only the first row with that Price_ID is removed, and First
                    // throws if a price has none.
                    Auto_Xue_Che_BM bm = objDB.Auto_Xue_Che_BMs.First(ID => ID.Price_ID == item.Price_ID);
                    objDB.Auto_Xue_Che_BMs.Add(bm);
                    objDB.Entry(bm).State = System.Data.Entity.EntityState.Deleted;
                }
                // The method returns true whether or not SaveChanges wrote anything, and also when
                // the teacher has no prices.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            
            return true;
        }
     //选出所有的
        public string Sele_Admin(int pageindex)
        {
            // Page size is fixed at 15: page 1 starts at 0, page 3 skips (3-1)*15 = 30 rows.
            int pageStar = 0;//前置数
            if (pageindex != 1)
                pageStar = (pageindex - 1) * 15;
            // Newest first by Create_Time; the same ordered query supplies both the total count
            // and the page rows.
            var list2 = (from c in objDB.Auto_Xue_Che_BMs select c).OrderByDescending(C => C.Create_Time);
            // The count runs as its own query before any row is read.
            int _Count = list2.Count();
            string Str = "";
            if (_Count > 0)
            {
                Str += "[";
                // With 15 rows or fewer the else branch emits every row with pagecount 1 and
                // ignores pageindex.
                if (_Count > 15)
                {
                    // Rounds up to whole pages: 31 rows give 31/15 = 2.07, Convert.ToInt32 makes
                    // 2, and since 2.07 > 2 the count becomes 3; 38 rows give 2.53, which rounds
                    // to 3 and stays 3.
                    double pageCount1 = Convert.ToDouble(_Count) / Convert.ToDouble(15);
                    int pageCount = Convert.ToInt32(pageCount1);
                    if (pageCount1 > pageCount)
                    {
                        pageCount += 1;
                    }
                    foreach (var item in list2.Skip(pageStar).Take(15))
                    {
                        // Each row costs three more queries (price, company, class), and First
                        // throws if any of them is missing.
                        Auto_Xue_Che_Price price = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID==item.Price_ID);
                        Auto_Company_Info companyInfo = objDB.Auto_Company_Infos.First(ID => ID.User_ID == price.Company_ID);
                        // States 2, 3 and 4 get their own labels; 1 and any other value fall back
                        // to the first label.
                        string State="未处理";
                        if(item.State==2)
                        {
                            State="已确认";
                        }
                        else if(item.State==3)
                        {
                            State="学习中";
                        }
                        else if(item.State==4)
                        {
                            State="毕业";
                        }
                        Auto_Class AC_Class = objDB.Auto_Classs.First(C=>C.Class_ID==price.Class_ID);
                        // Every object repeats the total count and pagecount, so a client can read
                        // them from any element; State needs no Enc because it is one of four
                        // fixed literals.
                        Str += "{\"Bao_Min_ID\":\"" + item.Bao_Min_ID + "\",\"title\":\"" + Enc(price.Title)
                            + "\",\"state\":\"" + State + "\",\"type\":\"" + Enc(AC_Class.Item_Name) + "\",\"Title\":\""
                            + Enc(price.Title) + "\",\"User_Name\":\""
                            + Enc(item.User_Name) + "\",\"Tel\":\"" + Enc(item.Tel) + "\",\"QQ\":\"" + Enc(item.QQ) + "\",\"Company_Name\":\""
                            + Enc(companyInfo.Company_Short_Name) + "\",\"Message\":\"" + Enc(item.Message) + "\",\"Create_Time\":\""
                            + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + _Count + "\",\"pagecount\":\"" + pageCount + "\"},";
                    }
                }
                else
                {
                    foreach (var item in list2)
                    {
                        Auto_Xue_Che_Price price = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == item.Price_ID);
                        Auto_Company_Info companyInfo = objDB.Auto_Company_Infos.First(ID => ID.User_ID == price.Company_ID);
                        string State = "未处理";
                        if (item.State == 2)
                        {
                            State = "已确认";
                        }
                        else if (item.State == 3)
                        {
                            State = "学习中";
                        }
                        else if (item.State == 4)
                        {
                            State = "毕业";
                        }
                        Auto_Class AC_Class = objDB.Auto_Classs.First(C => C.Class_ID == price.Class_ID);
                        // Create_Time is written here with DateTime's full default ToString, not
                        // the short date used on the paged branch.
                        Str += "{\"Bao_Min_ID\":\"" + item.Bao_Min_ID + "\",\"title\":\"" + Enc(price.Title)
                            + "\",\"state\":\"" + State + "\",\"type\":\"" + Enc(AC_Class.Item_Name) + "\",\"Title\":\""
                            + Enc(price.Title) + "\",\"User_Name\":\""
                            + Enc(item.User_Name) + "\",\"Tel\":\"" + Enc(item.Tel) + "\",\"QQ\":\"" + Enc(item.QQ) + "\",\"Company_Name\":\""
                            + Enc(companyInfo.Company_Short_Name) + "\",\"Message\":\"" + Enc(item.Message) + "\",\"Create_Time\":\""
                            + item.Create_Time + "\",\"count\":\"" + _Count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                
                // Drops the comma after the last object so the array is valid JSON.
                if (Str.EndsWith(",")) { Str = Str.Substring(0, Str.Length - 1); }
                Str += "]";
            }
            else
            {
                // An empty table still returns an array, holding one object with pagecount 0 and
                // no count.
                Str = "[{\"pagecount\":\"0\"}]";
            }
            return Str;
        }
        /// <summary>
        /// 是否有报名
        /// </summary>
        /// <param name="teacher_ID"></param>
        /// <returns></returns>
        public bool Check_Is_Have(int teacher_ID)
        {
            // Filters on the row's own Teacher_ID column, whereas Sele_Admin_Dealer goes through
            // the price's Teacher_ID.
            var list2 = objDB.Auto_Xue_Che_BMs.Where(C => C.Teacher_ID == teacher_ID);
            if(list2.Count()>0)
            {
                return true;
            }
            return false;
        }
//经销商报名
        public string Sele_Admin_Dealer(int pageindex,int teacher_ID)
        {
            int pageStar = 0;//前置数
            if (pageindex != 1)
                pageStar = (pageindex - 1) * 15;
            // Joins each row to its price on Price_ID and keeps those whose price belongs to
            // teacher_ID; paging, page count and the empty result work as in Sele_Admin.
            var list2 = (from c in objDB.Auto_Xue_Che_BMs join p in objDB.Auto_Xue_Che_Prices on c.Price_ID equals p.Price_ID where p.Teacher_ID == teacher_ID select c).OrderByDescending(C => C.Create_Time);
            int _Count = list2.Count();
            string Str = "";
            if (_Count > 0)
            {
                Str += "[";
                if (_Count > 15)
                {
                    double pageCount1 = Convert.ToDouble(_Count) / Convert.ToDouble(15);
                    int pageCount = Convert.ToInt32(pageCount1);
                    if (pageCount1 > pageCount)
                    {
                        pageCount += 1;
                    }
                    foreach (var item in list2.Skip(pageStar).Take(15))
                    {
                        Auto_Xue_Che_Price price = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == item.Price_ID);
                        Auto_Company_Info companyInfo = objDB.Auto_Company_Infos.First(ID => ID.User_ID == price.Company_ID);
                        string State = "未处理";
                        if (item.State == 2)
                        {
                            State = "已确认";
                        }
                        else if (item.State == 3)
                        {
                            State = "学习中";
                        }
                        else if (item.State == 4)
                        {
                            State = "毕业";
                        }
                        Auto_Class AC_Class = objDB.Auto_Classs.First(C => C.Class_ID == price.Class_ID);
                        // Adds Remake to each object; the other fields match Sele_Admin.
                        Str += "{\"Bao_Min_ID\":\"" + item.Bao_Min_ID + "\",\"title\":\"" + Enc(price.Title) + "\",\"Remake\":\"" + Enc(item.Remake)
                            + "\",\"state\":\"" + State + "\",\"type\":\"" + Enc(AC_Class.Item_Name) + "\",\"Title\":\""
                            + Enc(price.Title) + "\",\"User_Name\":\""
                            + Enc(item.User_Name) + "\",\"Tel\":\"" + Enc(item.Tel) + "\",\"QQ\":\"" + Enc(item.QQ) + "\",\"Company_Name\":\""
                            + Enc(companyInfo.Company_Short_Name) + "\",\"Message\":\"" + Enc(item.Message) + "\",\"Create_Time\":\""
                            + item.Create_Time.ToShortDateString() + "\",\"count\":\"" + _Count + "\",\"pagecount\":\"" + pageCount + "\"},";
                    }
                }
                else
                {
                    foreach (var item in list2)
                    {
                        Auto_Xue_Che_Price price = objDB.Auto_Xue_Che_Prices.First(ID => ID.Price_ID == item.Price_ID);
                        Auto_Company_Info companyInfo = objDB.Auto_Company_Infos.First(ID => ID.User_ID == price.Company_ID);
                        string State = "未处理";
                        if (item.State == 2)
                        {
                            State = "已确认";
                        }
                        else if (item.State == 3)
                        {
                            State = "学习中";
                        }
                        else if (item.State == 4)
                        {
                            State = "毕业";
                        }
                        Auto_Class AC_Class = objDB.Auto_Classs.First(C => C.Class_ID == price.Class_ID);
                        // The unpaged branch likewise writes the full Create_Time and pagecount 1.
                        Str += "{\"Bao_Min_ID\":\"" + item.Bao_Min_ID +"\",\"Remake\":\"" + Enc(item.Remake) +  "\",\"title\":\"" + Enc(price.Title)
                            + "\",\"state\":\"" + State + "\",\"type\":\"" + Enc(AC_Class.Item_Name) + "\",\"Title\":\""
                            + Enc(price.Title) + "\",\"User_Name\":\""
                            + Enc(item.User_Name) + "\",\"Tel\":\"" + Enc(item.Tel) + "\",\"QQ\":\"" + Enc(item.QQ) + "\",\"Company_Name\":\""
                            + Enc(companyInfo.Company_Short_Name) + "\",\"Message\":\"" + Enc(item.Message) + "\",\"Create_Time\":\""
                            + item.Create_Time + "\",\"count\":\"" + _Count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }

                if (Str.EndsWith(",")) { Str = Str.Substring(0, Str.Length - 1); }
                Str += "]";
            }
            else
            {
                Str = "[{\"pagecount\":\"0\"}]";
            }
            return Str;
        }
//获取总报名数
        public int Get_Count(int teacher_ID)
        {
            // Counts by the row's own Teacher_ID, so it can differ from the count in
            // Sele_Admin_Dealer, which filters through the joined price.
            var list=objDB.Auto_Xue_Che_BMs.Where(C=>C.Teacher_ID==teacher_ID);
            return list.Count();
        }

        public Auto_Xue_Che_BM Get_Entity(int BM_ID)
        {
            // Uses First, so an unknown id throws instead of returning null.
            Auto_Xue_Che_BM entity = objDB.Auto_Xue_Che_BMs.First(C => C.Bao_Min_ID == BM_ID);
            return entity;
        }

        public List<System.Web.Mvc.SelectListItem> Selected_Type(int state)
        {
            // Option values are the index plus one, so they run 1 to 4.
            string[] ListType = new string[] { "未处理", "已确认", "学习中", "毕业" };
            List<System.Web.Mvc.SelectListItem> L_SelectListItem = new List<System.Web.Mvc.SelectListItem>();
            for (int i = 0; i < ListType.Length; i++)
            {
                System.Web.Mvc.SelectListItem select = new System.Web.Mvc.SelectListItem();
                int ts=i+1;
                // Only the option whose value equals state is selected; a state outside 1 to 4
                // leaves none selected.
                if (ts == state)
                {
                    select.Selected = true;
                    select.Text = ListType[i];
                    select.Value = (i + 1).ToString();
                }
                else
                {
                    select.Text = ListType[i];
                    select.Value = (i + 1).ToString();
                }
                L_SelectListItem.Add(select);
            }
            return L_SelectListItem;
        }

        public bool Set_State(Auto_Xue_Che_BM b)
        {
            // Copies only Remake and State from the argument onto the stored row; other fields of
            // b are ignored, and an unknown Bao_Min_ID throws from First.
            Auto_Xue_Che_BM entity = objDB.Auto_Xue_Che_BMs.First(C => C.Bao_Min_ID == b.Bao_Min_ID);
            entity.Remake = b.Remake;
            entity.State = b.State;
            objDB.Auto_Xue_Che_BMs.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
    }
}
