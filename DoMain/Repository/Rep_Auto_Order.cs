/*
 * Reads and updates car order rows through one Entity Framework context, and turns filtered order
 * lists into hand-built JSON array strings. Four list builders share one pattern: filter
 * Auto_Orders, sort newest first, count the matches, page 15 at a time only when more than 15
 * match, then run extra queries per row for colour, car, company, worker or area names. Free-text
 * values pass through JsonText before being placed between quotes. Company_ID 0 with State 1 marks
 * an unclaimed order: qiangdan claims one with a guarded SQL update, and Sele_CarOrder puts
 * claimed state-1 orders older than a day back to Company_ID 0. The single-save updates load the
 * row, change fields, mark it Modified and report success as SaveChanges writing at least one row.
 */
using System;
using System.Linq;
using DoMain.Models;
using Newtonsoft.Json;
using DoMain.IRepository;
using DoMain.DB_Context;
using System.Web;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace DoMain.Repository
{
    /// <summary>
    /// Implements IRep_Auto_Order over a single Soltato_DB context, so every method on one instance
    /// shares that context's change tracker and sees entities that earlier calls loaded.
    /// </summary>
    public class Rep_Auto_Order : IRep_Auto_Order
    {
        /// <summary>
        /// Created with the repository. Every query, SaveChanges and raw SQL call in the class goes
        /// through this one context.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// Turns any value into text that can sit between double quotes in the JSON strings built
        /// below; a null value gives an empty string because Convert.ToString returns empty for a
        /// null object.
        /// </summary>
        private static string JsonText(object value)
        {
            // HtmlEncode runs before JSON escaping, so markup characters arrive as entities: a < b
            // becomes a &lt; b, and a double quote becomes &quot; and needs no JSON escape.
            string text = JsonConvert.ToString(HttpUtility.HtmlEncode(Convert.ToString(value)));
            // JsonConvert.ToString returns a complete quoted literal; dropping the first and last
            // characters keeps only the escaped body. For a\b the literal is "a\\b" and the method
            // returns a\\b, which callers wrap in their own quotes.
            return text.Substring(1, text.Length - 2);
        }

        /// <summary>
        /// Inserts a new order. The result is true only when SaveChanges reports at least one
        /// written row; database errors surface as exceptions from SaveChanges, not as false.
        /// </summary>
        public bool Add(Auto_Order auto)
        {
            objDB.Auto_Orders.Add(auto);
            objDB.Entry(auto).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public bool Update_Company_ID(int Order_ID, int Company_ID)
        {
            // Loads the stored row first, so the save writes its current values with only
            // Company_ID changed.
            Auto_Order xg_auto_order = objDB.Auto_Orders.FirstOrDefault(c => c.Order_ID == Order_ID);
            xg_auto_order.Company_ID = Company_ID;
            objDB.Auto_Orders.Add(xg_auto_order);
            // Setting Modified after Add turns the pending insert into an update of the existing
            // row, and EF marks every property as modified, so all columns are written back.
            objDB.Entry(xg_auto_order).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns one page of orders, optionally limited to one state, as a JSON array string.
        /// pageindex counts from 1 and state 0 means any state. Each element repeats the total
        /// count and page count, so a caller can read them from any row; with no matches the result
        /// is a single element holding pagecount 0 and no order.
        /// </summary>
        public string Sele_Admin(int pageindex, int state)
        {
            int linshu = 0;
            // Rows to skip before the page: pageindex 3 skips 30 rows and starts at the 31st
            // match.
            if (pageindex != 1)
            {
                linshu = (pageindex - 1) * 15;

            }
            // Starts from every order; the state filter below is the only condition this list
            // applies.
            var auto_order = from c in objDB.Auto_Orders
                             select c;
            if (state != 0)
            {
                auto_order = auto_order.Where(C => C.State == state);
            }

            // LINQ to Entities needs an ordered query before Skip, and descending Order_Time puts
            // the newest orders on page 1.
            auto_order = auto_order.OrderByDescending(C => C.Order_Time);

            // The count covers the whole filtered set, before paging, and is the value written
            // into each row's count field.
            int count = auto_order.Count();
            string returnstr = "";
            if (count > 0)
            {
                returnstr = "[";
                // pageindex matters only here; with 15 or fewer matches the else branch returns
                // every match and reports one page.
                if (count > 15)
                {
                    double pagecountlinshu = Convert.ToDouble(count) / 15.0;
                    // Convert.ToInt32 rounds to nearest, so the check below rounds up any
                    // leftover: 37 matches give 2.47, rounded to 2, then raised to 3; 38 give
                    // 2.53, already 3; 30 give exactly 2.
                    int pagecount = Convert.ToInt32(pagecountlinshu);
                    if(pagecountlinshu>pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    // A pageindex past the last page yields no rows, leaving the array empty: with
                    // 20 matches, pageindex 3 skips 30 rows.
                    foreach (var c in auto_order.Skip(linshu).Take(15))
                    {
                        string stastr = "";
                        // Maps the numeric state to its display label; a state outside 1 to 4
                        // leaves the label empty. Sele_State_Selected offers the same four labels
                        // with the same values.
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if(c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if(c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if(c.State == 4)
                        {
                            stastr = "无效";
                        }
                        string Company_Name = "";
                        // Company_ID 0 marks an order no company holds, so the name stays empty;
                        // otherwise the company is found by matching its User_ID to the order's
                        // Company_ID.
                        if (c.Company_ID!=0)
                        {
                            Auto_Company_Info gongsi = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.Company_ID).FirstOrDefault();
                            Company_Name = gongsi.Company_Short_Name;
                        }
                        
                        var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        string color_name = "";
                        string car_name = "";
                        string Message = "";

                        // Colour 0 leaves the name empty, while a nonzero colour with no
                        // Auto_Classs row gets the fixed placeholder label instead.
                        if (c.Color_ID != 0)
                        {
                            var color = objDB.Auto_Classs.Where(m => m.Class_ID == c.Color_ID).FirstOrDefault();
                            if (color != null)
                            {
                                color_name = color.Item_Name;
                            }
                            else
                            {
                                color_name = "无";
                            }
                        }
                        // A car with no Auto_CanShus row leaves the car name empty.
                        if (cheshu != null)
                        {
                            car_name = cheshu.车型名称;
                        }
                        if (c.Message != null)
                        {
                            Message = c.Message;
                        }   
                        try
                        {
                         string remake = "";
                         if (c.Remake != null)
                         {
                             // Double quotes are stripped from the remark before JsonText, so say
                             // "hi" is sent as say hi rather than with encoded quotes.
                             remake = c.Remake.ToString().Replace("\"", "");
                         }
                          // The Remake, colour, car, company, Name, Tel and Message values pass
                          // through JsonText. The other values are concatenated as they are, and
                          // dates use the server culture's ToString format.
                          returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"Color_ID\":\"" + JsonText(color_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"Company_Name\":\"" + JsonText(Company_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\""+count+"\",\"Message\":\"" + JsonText(Message) + "\",\"pagecount\":\""+pagecount+"\"},";

                        }
                        catch (Exception er)
                        {
                         throw er;
                        }
                    }
                }
                else {
                    foreach (var c in auto_order)
                    {
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        string Company_Name = "";
                        if (c.Company_ID != 0)
                        {
                            Auto_Company_Info gongsi = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.Company_ID).First();
                            Company_Name = gongsi.Company_Short_Name;
                        }
                            var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                            string color_name = "";
                            string car_name = "";
                            string Message = "";

                            if (c.Color_ID != 0)
                            {
                                var color = objDB.Auto_Classs.Where(m => m.Class_ID == c.Color_ID).FirstOrDefault();
                                if (color != null)
                                {
                                    color_name = color.Item_Name;
                                }
                                else
                                {
                                    color_name = "无";
                                }
                            }
                            if (cheshu != null)
                            {
                                car_name = cheshu.车型名称;
                            }
                            if (c.Message != null)
                            {
                                Message = c.Message;
                            }
                            string remake = "";
                            if (c.Remake != null)
                            {
                                remake = c.Remake.ToString().Replace("\"","");
                            }
                            // Same fields as the paged row, but pagecount is written as the
                            // literal 1 and pageindex plays no part.
                            returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"Color_ID\":\"" + JsonText(color_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"Company_Name\":\"" + JsonText(Company_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"Message\":\"" + JsonText(Message) + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Each element ends with a comma, so the last one is trimmed before closing; an
                // empty page leaves only the opening bracket, which this check leaves alone.
                if (returnstr.EndsWith(",")) { returnstr = returnstr.Substring(0, returnstr.Length - 1); }
                returnstr += "]";

            }
            else
            {
                // The no-match result still has the array shape callers parse, with one element
                // holding pagecount 0.
                returnstr = "[{\"pagecount\":\"0\"}]";
            }
            
            
            return returnstr;
        }

        /// <summary>
        /// Deletes the listed orders with one SaveChanges, so the deletions are committed together.
        /// An entry is skipped when it is empty or contains the text on anywhere; every other entry
        /// must parse as an integer and match an order, since Convert.ToInt32 and First throw
        /// otherwise and nothing is saved. With "", "on" and "12" only order 12 is removed; if
        /// every entry is skipped nothing is pending and the result is false.
        /// </summary>
        public bool Dele(string[] ID)
        {
            for (int i = 0; i < ID.Length; i++)
            {
                if (ID[i] != "" && !ID[i].ToString().Contains("on"))
                {
                    int id = Convert.ToInt32(ID[i]);
                    var xg = objDB.Auto_Orders.Where(C => C.Order_ID == id).First();
                    // Marking the loaded entity Deleted only queues the removal; nothing reaches
                    // the database until the save below.
                    objDB.Entry(xg).State = System.Data.Entity.EntityState.Deleted;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same paging, ordering, counting and output layout as Sele_Admin, but always restricted
        /// to one Brand_ID, with no sentinel that turns the brand filter off. Missing lookups give
        /// empty names instead of a placeholder, and Message goes straight to JsonText, which turns
        /// null into an empty string.
        /// </summary>
        public string Sele_Admin_Search(int pageindex, int state, int brand_ID)
        {
            int linshu = 0;
            if (pageindex != 1)
            {
                linshu = (pageindex - 1) * 15;

            }
            var auto_order = from c in objDB.Auto_Orders
                             where c.Brand_ID == brand_ID
                             select c;
            if (state != 0)
            {
                auto_order = auto_order.Where(C => C.State == state);
            }

            auto_order = auto_order.OrderByDescending(C => C.Order_Time);

            int count = auto_order.Count();
            string returnstr = "";
            if (count > 0)
            {
                returnstr = "[";
                if (count > 15)
                {
                    double pagecountlinshu = Convert.ToDouble(count) / 15.0;
                    int pagecount = Convert.ToInt32(pagecountlinshu);
                    if (pagecountlinshu > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    foreach (var c in auto_order.Skip(linshu).Take(15))
                    {
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        // A missing company row (as for Company_ID 0) or a missing parameter row
                        // for the car gives an empty company or car name.
                        Auto_Company_Info gongsi = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.Company_ID).FirstOrDefault() ?? new Auto_Company_Info();
                        Auto_Can_Shu cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault() ?? new Auto_Can_Shu();
                        // Projects just Item_Name from the matching class row; when no row
                        // matches, including Color_ID 0 when no class has that ID, the colour name
                        // stays empty.
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        string color_name = "";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        string remake = "";
                        if (c.Remake != null)
                        {
                            remake = c.Remake.ToString().Replace("\"", "");
                        }
                        returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"Color_ID\":\"" + JsonText(color_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(cheshu.车型名称) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"Company_Name\":\"" + JsonText(gongsi.Company_Short_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"Message\":\"" + JsonText(c.Message) + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    foreach (var c in auto_order)
                    {
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        Auto_Company_Info gongsi = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.Company_ID).FirstOrDefault() ?? new Auto_Company_Info();
                        Auto_Can_Shu cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault() ?? new Auto_Can_Shu();
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        string color_name = "";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        string remake = "";
                        if (c.Remake != null)
                        {
                            remake = c.Remake.ToString().Replace("\"", "");
                        }
                        // Unpaged branch: every match is returned whatever pageindex is, and
                        // pagecount is written as 1.
                        returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"Color_ID\":\"" + JsonText(color_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(cheshu.车型名称) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"Company_Name\":\"" + JsonText(gongsi.Company_Short_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"Message\":\"" + JsonText(c.Message) + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (returnstr.EndsWith(",")) { returnstr = returnstr.Substring(0, returnstr.Length - 1); }
                returnstr += "]";

            }
            else
            {
                returnstr = "[{\"pagecount\":\"0\"}]";
            }


            return returnstr;
        }

        /// <summary>
        /// Puts stale claims back in the unclaimed pool: orders held by a company, still in state 1
        /// and placed more than a day ago get Company_ID 0 again, which makes them visible to
        /// Sele_no_Company_ID_Dealer and qiangdan. With no such orders the loop does nothing and
        /// the result is true.
        /// </summary>
        public bool Sele_CarOrder()
        {
            // The cutoff is 24 hours before the local clock and the comparison is strict: run at
            // 10:00, an order from 09:59 the day before qualifies and one from 10:01 does not.
            DateTime overdate = DateTime.Now.AddDays(-1);
            // ToList reads all matches before any change, so the loop edits a fixed list rather
            // than re-running the query.
            List<Auto_Order> auto_List = (from c in objDB.Auto_Orders
                                         where c.Company_ID != 0
                                         && c.State == 1
                                         && c.Order_Time < overdate
                                         orderby c.Order_ID descending
                                         select c).ToList();
            for (int i = 0; i < auto_List.Count; i++)
            {
                auto_List[i].Company_ID = 0;
                objDB.Auto_Orders.Add(auto_List[i]);
                objDB.Entry(auto_List[i]).State = System.Data.Entity.EntityState.Modified;
                // Each order is saved on its own; the first save that writes nothing stops the
                // loop with false, and orders saved before it stay changed.
                if (objDB.SaveChanges() <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts state-1 orders held by the given company, the same state filter that
        /// Sele_CarOrder and qiangdan use for open orders.
        /// </summary>
        public int Get_Count(int user_ID)
        {
            var auto_order = (from C in objDB.Auto_Orders
                             where C.Company_ID == user_ID
                             where C.State == 1
                             select C);
            return auto_order.Count();
        }


        /// <summary>
        /// Counts every order held by the company, whatever its state.
        /// </summary>
        public int Get_Count_All(int user_ID)
        {
            var auto_order = (from C in objDB.Auto_Orders
                             where C.Company_ID == user_ID
                              select C);
            return auto_order.Count();
        }

        /// <summary>
        /// Counts the unclaimed pool: state-1 orders with Company_ID 0, the same set
        /// Sele_no_Company_ID_Dealer lists before its optional filters.
        /// </summary>
        public int Get_NoCompanyID_Count()
        {
            var auto_order = (from C in objDB.Auto_Orders
                              where C.Company_ID == 0
                              where C.State == 1
                              select C);
            return auto_order.Count();
        }

        public int Get_Order_Count(DateTime begin_time,DateTime end_time)
        {
            // Both bounds are inclusive, so an order stamped exactly at end_time is counted.
            int Order_Count = objDB.Auto_Orders.Where(ID => ID.Order_Time >= begin_time && ID.Order_Time <= end_time).Count();
            return Order_Count;
        }

        public Auto_Order Get_Entity(int Order_ID)
        {
            // First throws InvalidOperationException when no order has the ID, so callers get an
            // exception rather than null.
            Auto_Order get_Model = objDB.Auto_Orders.Where(C => C.Order_ID == Order_ID).First();
            return get_Model;
        }

        /// <summary>
        /// Sets If_Make on one order; the dealer list methods turn that flag into the second of
        /// their two make labels.
        /// </summary>
        public bool Dealer_Make(int order_ID)
        {
            Auto_Order model = objDB.Auto_Orders.Where(C => C.Order_ID == order_ID).First();
            model.If_Make = true;
            objDB.Auto_Orders.Add(model);
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies only Message, State and Worker_ID from the passed order onto the stored row with
        /// the same Order_ID; every other field of the argument is ignored.
        /// </summary>
        public bool Dealer_Cao_Zuo(Auto_Order order)
        {
            Auto_Order model = objDB.Auto_Orders.Where(C => C.Order_ID == order.Order_ID).First();
            model.Message = order.Message;
            model.State = order.State;
            model.Worker_ID = order.Worker_ID;
            objDB.Auto_Orders.Add(model);
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the state dropdown: five items with values 0 to 4, where 0 is the prompt item and
        /// matches the any-state value the list methods accept. Only the item whose value equals
        /// state is selected; a state outside 0 to 4 leaves none selected.
        /// </summary>
        public List<SelectListItem> Sele_State_Selected(int state)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            SelectListItem sele0 = new SelectListItem();
            sele0.Text = "请选择";
            sele0.Value = "0";
            if (state == 0)
            {
                sele0.Selected = true;
            }
            list.Add(sele0);
            SelectListItem sele1 = new SelectListItem();
            sele1.Text = "未处理";
            sele1.Value = "1";
            if (state == 1)
            {
                sele1.Selected = true;
            }
            list.Add(sele1);
            SelectListItem sele2 = new SelectListItem();
            sele2.Text = "待跟进";
            sele2.Value = "2";
            if (state == 2)
            {
                sele2.Selected = true;
            }
            list.Add(sele2);
            SelectListItem sele3 = new SelectListItem();
            sele3.Text = "已购买";
            sele3.Value = "3";
            if (state == 3)
            {
                sele3.Selected = true;
            }
            list.Add(sele3);
            SelectListItem sele4 = new SelectListItem();
            sele4.Text = "无效";
            sele4.Value = "4";
            if (state == 4)
            {
                sele4.Selected = true;
            }
            list.Add(sele4);
            return list;
        }
        /// <summary>
        /// Lists one company's orders, those whose Company_ID equals user_ID, with optional
        /// filters: int.MinValue turns off the order, car and brand filters, -1 turns off the
        /// worker filter, state 0 allows every state, and DateTime.MinValue as begintime turns off
        /// the date range. Paging and counts follow Sele_Admin, but elements add make, Color,
        /// work_name, area, price, Ti_Che_Time and Discount_Money and omit Company_Name and
        /// Message.
        /// </summary>
        public string Sele_Admin_Dealer(int state, int pageindex, DateTime begintime, DateTime endtime, int car_ID, int order_ID, int worker_ID, int user_ID, int brand_ID)
        {
            int linshu = 0;
            if (pageindex != 1)
            {
                linshu = (pageindex - 1) * 15;

            }
            var auto_order = from c in objDB.Auto_Orders
                             where c.Company_ID == user_ID
                             select c;
            if (state != 0)
            {
                auto_order = auto_order.Where(C => C.State == state);
            }
            // Filters combine with AND, so setting order_ID together with another filter can only
            // narrow the single-order match further.
            if (order_ID != int.MinValue)
            {
                auto_order = auto_order.Where(C => C.Order_ID == order_ID);
            }
            if (car_ID != int.MinValue)
            {
                auto_order = auto_order.Where(C => C.Car_ID == car_ID);
            }
            if (brand_ID != int.MinValue)
            {
                auto_order = auto_order.Where(C => C.Brand_ID == brand_ID);
            }
            if (worker_ID != -1)
            {
                auto_order = auto_order.Where(C => C.Worker_ID == worker_ID);
            }
            // endtime is read only when begintime is set, and both bounds are inclusive.
            if (begintime != DateTime.MinValue)
            {
                auto_order = auto_order.Where(C => C.Order_Time >= begintime).Where(C => C.Order_Time <= endtime);
            }
            auto_order = auto_order.OrderByDescending(C => C.Order_Time);

            int count = auto_order.Count();
            string returnstr = "";
            
            if (count > 0)
            {
                returnstr = "[";
                if (count > 15)
                {
                    double pagecountlinshu = Convert.ToDouble(count) / 15.0;
                    int pagecount = Convert.ToInt32(pagecountlinshu);
                    if (pagecountlinshu > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    // Paging here works as in Sele_Admin: pageindex 2 returns matches 16 to 30.
                    foreach (var c in auto_order.Skip(linshu).Take(15))
                    {
                        // A Worker_ID of -1 keeps the placeholder worker label; any other ID takes
                        // its name from the matching Auto_Company_Workers row.
                        string wer_name = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker worker = objDB.Auto_Company_Workers.Where(C => C.Worker_ID == c.Worker_ID).First();
                            wer_name = worker.Name;
                        }
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        // The area is looked up by Area_ID; a missing area leaves Area_Name empty.
                        Auto_Area arq = objDB.Auto_Areas.Where(x => x.Area_ID == c.Area_ID).FirstOrDefault();
                        string make = "未建档";
                        string car_name = "";
                        string Area_Name = "";
                        string car_price = "";
                        if (cheshu != null)
                        {
                            car_name = cheshu.车型名称;
                            // The price is the car row's 厂商指导价 in its default ToString form, or
                            // empty when no car row matches.
                            car_price = cheshu.厂商指导价.ToString();
                        }
                        if (arq != null)
                        {
                            Area_Name = arq.Name;
                        }
                        // If_Make, set by Dealer_Make, chooses between the two make labels; false
                        // keeps the default one.
                        if (c.If_Make == true)
                        {
                            make = "已建档";
                        }
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        // Here a missing colour, including Color_ID 0 with no class row, keeps the
                        // placeholder label rather than the empty string Sele_Admin_Search uses.
                        string color_name = "无";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        string remake = "";
                        if (c.Remake != null)
                        {
                            remake = c.Remake.ToString().Replace("\"", "");
                        }

                         // Area_Name and car_price are concatenated as they are, while colour,
                         // worker, remark, car, name and tel go through JsonText; Ti_Che_Time is
                         // written twice, under Ti_Che_Time and under Shop_Time.
                         returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"make\":\"" + make + "\",\"Color\":\"" + JsonText(color_name) + "\",\"work_name\":\"" + JsonText(wer_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"area\":\"" + Area_Name + "\",\"price\":\"" + car_price + "\",\"Ti_Che_Time\":\"" + c.Ti_Che_Time + "\",\"Discount_Money\":\"" + c.Discount_Money + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    foreach (var c in auto_order)
                    {
                        string wer_name = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker worker = objDB.Auto_Company_Workers.Where(C => C.Worker_ID == c.Worker_ID).First();
                            wer_name = worker.Name;
                        }
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        Auto_Area arq = objDB.Auto_Areas.Where(x => x.Area_ID == c.Area_ID).FirstOrDefault();
                        string make = "未建档";
                        string car_name = "";
                        string Area_Name = "";
                        string car_price = "";
                        if (cheshu != null)
                        {
                            car_name = cheshu.车型名称;
                            car_price = cheshu.厂商指导价.ToString();                        
                        }
                        if (arq != null)
                        {
                            Area_Name = arq.Name;
                        }
                        if (c.If_Make)
                        {
                            make = "已建档";
                        }
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        string color_name = "无";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        try
                        {
                      
                         string remake = "";
                         if (c.Remake != null)
                         {
                             remake = c.Remake.ToString().Replace("\"","");
                         }
                         // Same layout as the paged row, with pagecount written as 1 and pageindex
                         // ignored.
                         returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"make\":\"" + make + "\",\"Color\":\"" + JsonText(color_name) + "\",\"work_name\":\"" + JsonText(wer_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"area\":\"" + Area_Name + "\",\"price\":\"" + car_price + "\",\"Ti_Che_Time\":\"" + c.Ti_Che_Time + "\",\"Discount_Money\":\"" + c.Discount_Money + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                        catch (Exception ec)
                        {
                            throw ec;
                        }
                    }
                }
                if (returnstr.EndsWith(",")) { returnstr = returnstr.Substring(0, returnstr.Length - 1); }
                returnstr += "]";

            }
            else
            {
                returnstr = "[{\"pagecount\":\"0\"}]";
            }
            return returnstr;
        }

        /// <summary>
        /// Lists the unclaimed pool, state-1 orders with Company_ID 0, optionally narrowed by car
        /// and brand, where int.MinValue turns either filter off. Rows, paging and the no-match
        /// result are built exactly as in Sele_Admin_Dealer.
        /// </summary>
        public string Sele_no_Company_ID_Dealer(int pageindex, int car_ID, int brand_ID)
        {
            int linshu = 0;
            if (pageindex != 1)
            {
                linshu = (pageindex - 1) * 15;

            }
            var auto_order = from c in objDB.Auto_Orders
                             where c.State == 1
                             where c.Company_ID == 0
                             select c;
            if (car_ID != int.MinValue)
            {
                auto_order = auto_order.Where(C => C.Car_ID == car_ID);
            }
            if (brand_ID != int.MinValue)
            {
                auto_order = auto_order.Where(C => C.Brand_ID == brand_ID);
            }
            auto_order = auto_order.OrderByDescending(C => C.Order_Time);

            int count = auto_order.Count();
            string returnstr = "";
            if (count > 0)
            {
                returnstr = "[";
                if (count > 15)
                {
                    double pagecountlinshu = Convert.ToDouble(count) / 15.0;
                    int pagecount = Convert.ToInt32(pagecountlinshu);
                    if (pagecountlinshu > pagecount)
                    {
                        pagecount = pagecount + 1;
                    }
                    // With 40 unclaimed matches there are 3 pages, and pageindex 3 returns the
                    // last 10.
                    foreach (var c in auto_order.Skip(linshu).Take(15))
                    {
                        string wer_name = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker worker = objDB.Auto_Company_Workers.Where(C => C.Worker_ID == c.Worker_ID).First();
                            wer_name = worker.Name;
                        }
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        Auto_Area arq = objDB.Auto_Areas.Where(x => x.Area_ID == c.Area_ID).FirstOrDefault();
                        string make = "未建档";
                        string car_name = "";
                        string Area_Name = "";
                        string car_price = "";
                        if (cheshu != null)
                        {
                            car_name = cheshu.车型名称;
                            car_price = cheshu.厂商指导价.ToString();
                        }
                        if (arq != null)
                        {
                            Area_Name = arq.Name;
                        }
                        if (c.If_Make == true)
                        {
                            make = "已建档";
                        }
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        string color_name = "无";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        string remake = "";
                        if (c.Remake != null)
                        {
                            remake = c.Remake.ToString().Replace("\"", "");
                        }
                        returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"make\":\"" + make + "\",\"Color\":\"" + JsonText(color_name) + "\",\"work_name\":\"" + JsonText(wer_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"area\":\"" + Area_Name + "\",\"price\":\"" + car_price + "\",\"Ti_Che_Time\":\"" + c.Ti_Che_Time + "\",\"Discount_Money\":\"" + c.Discount_Money + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    foreach (var c in auto_order)
                    {
                        string wer_name = "无";
                        if (c.Worker_ID != -1)
                        {
                            Auto_Company_Worker worker = objDB.Auto_Company_Workers.Where(C => C.Worker_ID == c.Worker_ID).First();
                            wer_name = worker.Name;
                        }
                        string stastr = "";
                        if (c.State == 1)
                        {
                            stastr = "未处理";
                        }
                        else if (c.State == 2)
                        {
                            stastr = "待跟进";
                        }
                        else if (c.State == 3)
                        {
                            stastr = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            stastr = "无效";
                        }
                        var cheshu = objDB.Auto_CanShus.Where(C => C.Car_ID == c.Car_ID).FirstOrDefault();
                        Auto_Area arq = objDB.Auto_Areas.Where(x => x.Area_ID == c.Area_ID).FirstOrDefault();
                        string make = "未建档";
                        string car_name = "";
                        string Area_Name = "";
                        string car_price = "";
                        if (cheshu != null)
                        {
                            car_name = cheshu.车型名称;
                            car_price = cheshu.厂商指导价.ToString();
                        }
                        if (arq != null)
                        {
                            Area_Name = arq.Name;
                        }
                        if (c.If_Make)
                        {
                            make = "已建档";
                        }
                        var cols = (from p in objDB.Auto_Classs
                                    where p.Class_ID == c.Color_ID
                                    select new { Item_Name = p.Item_Name }).FirstOrDefault();
                        string color_name = "无";
                        if (cols != null)
                        {
                            color_name = cols.Item_Name;
                        }
                        try
                        {

                            string remake = "";
                            if (c.Remake != null)
                            {
                                remake = c.Remake.ToString().Replace("\"", "");
                            }
                            returnstr += "{\"Order_ID\":\"" + c.Order_ID + "\",\"Payment\":\"" + c.Payment + "\",\"make\":\"" + make + "\",\"Color\":\"" + JsonText(color_name) + "\",\"work_name\":\"" + JsonText(wer_name) + "\",\"State\":\"" + stastr + "\",\"Remake\":\"" + JsonText(remake) + "\",\"Car_Name\":\"" + JsonText(car_name) + "\",\"Order_Time\":\"" + c.Order_Time + "\",\"area\":\"" + Area_Name + "\",\"price\":\"" + car_price + "\",\"Ti_Che_Time\":\"" + c.Ti_Che_Time + "\",\"Discount_Money\":\"" + c.Discount_Money + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Shop_Time\":\"" + c.Ti_Che_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                        catch (Exception ec)
                        {
                            throw ec;
                        }
                    }
                }
                if (returnstr.EndsWith(",")) { returnstr = returnstr.Substring(0, returnstr.Length - 1); }
                returnstr += "]";

            }
            else
            {
                returnstr = "[{\"pagecount\":\"0\"}]";
            }
            return returnstr;
        }

        /// <summary>
        /// Claims an unclaimed order for Company_ID. The loaded model is only a first check; the
        /// guarded SQL update decides. Returns true only when that update changes a row, and false
        /// when the loaded order is already held, is not in state 1, or the update matches nothing.
        /// </summary>
        public bool qiangdan(int Order_ID, int Company_ID)
        {
            Auto_Order model = objDB.Auto_Orders.Where(C => C.Order_ID == Order_ID).First();
            // Reads Company_ID and State from the entity as this context returns it; if the order
            // was already tracked by objDB, these are the tracked values rather than a fresh read.
            if (model.Company_ID == 0 && model.State == 1)
            {
                // The update repeats the check in its where clause, so of two dealers that claim
                // the order at once only the first changes the row.
                if (objDB.Database.ExecuteSqlCommand("update Auto_Order set Company_ID=@p0 where Order_ID=@p1 and Company_ID=0 and State=1", Company_ID, Order_ID) > 0)
                {
                    // The raw update goes around the change tracker, so the model held by objDB
                    // still shows Company_ID 0 after a successful claim.
                    return true;
                }
            }
            else
            {
                // Already held or no longer open: the update is not attempted.
                return false;
            }
            // Reached when the guarded update changed no row, for example when another company's
            // update ran first.
            return false;
        }

        /// <summary>
        /// Counts the company's orders from the last 30 days up to now, a rolling window rather
        /// than a calendar month. DateTime.Now is already local, so ToLocalTime leaves it
        /// unchanged.
        /// </summary>
        public int Get_Month_Count(int user_ID)
        {
            DateTime nowtime = DateTime.Now.ToLocalTime();
            // Run on the 31st at noon, the window starts at noon on the 1st of the same month;
            // both ends are inclusive.
            DateTime month = nowtime.AddDays(-30);
            var auto_order = (from C in objDB.Auto_Orders
                              where C.Company_ID == user_ID
                              where C.Order_Time >= month
                              where C.Order_Time <= nowtime
                              select C);
            return auto_order.Count();
        }

        /// <summary>
        /// Returns true only when no order references the worker, and false when at least one does,
        /// so true means the worker has no orders.
        /// </summary>
        public bool Check_Work_Is_Have(int Work_ID)
        {
            var auto_order = from C in objDB.Auto_Orders
                             where C.Worker_ID == Work_ID
                             select C;
            if (auto_order.Count() > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when no order is held by the company, and false when at least one is,
        /// so true means the company has no orders.
        /// </summary>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            var auto_order = from C in objDB.Auto_Orders
                             where C.Company_ID == user_ID
                             select C;
            if (auto_order.Count() > 0)
            {
                return false;
            }
            return true;
        }
    }
}
