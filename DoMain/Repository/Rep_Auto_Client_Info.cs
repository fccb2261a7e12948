/*
 * Stores and reads client records through one shared database context and turns paged client lists
 * into JSON strings built by hand. The three paged methods (Sele_Admin, Sele_Admin_Dealer,
 * Sele_Admin_Search) apply the same steps. Each filters and sorts newest first, then counts. It
 * cuts a 15-row page only when the count exceeds 15, and looks up each row's area, city and car
 * model (and company, for the admin list) to add their names. Writes go through the same context,
 * so entities loaded by one method stay tracked for later calls on the same instance. Gex_Sex
 * builds an HTML radio pair for a client's sex.
 */
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace DoMain.Repository
{
    public class Rep_Auto_Client_Info : IRep_Auto_Client_Info
    {
        /// <summary>
        /// Single context created with the repository and used by every method, so all reads and
        /// SaveChanges calls in one instance share its change tracking.
        /// </summary>
        DB_Context.Soltato_DB objDB = new DB_Context.Soltato_DB();

        /// <summary>
        /// Returns true when SaveChanges reports at least one written row, false otherwise.
        /// </summary>
        public bool Add(Auto_Client_Info client)
        {
            objDB.Auto_Client_Infos.Add(client);
            objDB.Entry(client).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// First throws InvalidOperationException when no client has this ID, so callers get an
        /// exception rather than null.
        /// </summary>
        public Auto_Client_Info Get_Entity(int client_ID)
        {

            Auto_Client_Info s = objDB.Auto_Client_Infos.First(C => C.Client_ID == client_ID);

            return s;
        }

        /// <summary>
        /// Returns a JSON array of all clients, newest first, each object carrying the total count
        /// and page count. With no clients it returns a single object whose pagecount is "0".
        /// </summary>
        public string Sele_Admin(int pageindex)
        {
            int start = 0;

            // Page numbers start at 1; for page 3 the skip offset is (3 - 1) * 15 = 30. Page 0 or
            // below gives a negative offset.
            if (pageindex != 1)
            {

                start = (pageindex - 1) * 15;
            }
            var model = from c in objDB.Auto_Client_Infos 
                        select c;
            model = model.OrderByDescending(C => C.Create_Time);
            int count = model.Count();

            string js = "";
            if (count > 0)
            {

                js += "[";
                // Paging applies only above 15 rows; with 15 or fewer, every row is returned,
                // pageindex is ignored and pagecount is written as 1.
                if (count > 15)
                {
                    // Rounds the page count up. For 31 rows, 31 / 15 = 2.07, ToInt32 gives 2, and
                    // since 2.07 > 2 the result is 3. For 38 rows, 2.53 rounds to 3 and stays 3.
                    // For 30 rows, 2.0 stays 2.
                    double k = Convert.ToDouble(count) / 15;

                    int k2 = Convert.ToInt32(k);
                    if (k > k2)
                    {
                        k2 = k2 + 1;

                    }
                    foreach (Auto_Client_Info c in model.Skip(start).Take(15))
                    {
                        // Each related lookup is a separate query per row. First throws if the
                        // company, area, city or car row is missing, which fails the whole call.
                        Auto_Company_Info ll = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Compay_ID);
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);

                        // String fields go through JsonText so quotes and backslashes cannot break
                        // the double-quoted JSON values. Every row repeats count and pagecount so
                        // the caller can read them from any element.
                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Company_Name\":\"" + JsonText(ll.Company_Short_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + k2 + "\"},";

                    }
                }
                else
                {
                    foreach (Auto_Client_Info c in model)
                    {
                        Auto_Company_Info ll = objDB.Auto_Company_Infos.First(ID => ID.User_ID == c.Compay_ID);
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);

                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Company_Name\":\"" + JsonText(ll.Company_Short_Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";

                    }
                }

                // Drops the comma left after the last object before closing the array.
                if (js.EndsWith(",")) { js = js.Substring(0, js.Length - 1); }
                js += "]";

            }
            else
            {
                js = "[{\"pagecount\":\"0\"}]";

            }
            return js;
        }
        /// <summary>
        /// Same output as Sele_Admin, limited to clients whose Compay_ID equals User_ID. It has no
        /// company lookup or Company_Name field, since all rows belong to one company.
        /// </summary>
        public string Sele_Admin_Dealer(int pageindex, int User_ID)
        {
            int start = 0;

            if (pageindex != 1)
            {

                start = (pageindex - 1) * 15;
            }
            var model = objDB.Auto_Client_Infos.Where(c => c.Compay_ID == User_ID);
            model = model.OrderByDescending(C => C.Create_Time);
            int count = model.Count();

            string js = "";
            if (count > 0)
            {

                js += "[";
                if (count > 15)
                {
                    double k = Convert.ToDouble(count) / 15;

                    int k2 = Convert.ToInt32(k);
                    if (k > k2)
                    {
                        k2 = k2 + 1;

                    }
                    foreach (Auto_Client_Info c in model.Skip(start).Take(15))
                    {
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);

                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + k2 + "\"},";

                    }
                }
                else
                {
                    foreach (Auto_Client_Info c in model)
                    {
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);

                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";

                    }
                }

                if (js.EndsWith(",")) { js = js.Substring(0, js.Length - 1); }
                js += "]";

            }
            else
            {
                js = "[{\"pagecount\":\"0\"}]";

            }
            return js;

        }

        /// <summary>
        /// Each non-empty entry other than "on" must parse as an integer; Convert.ToInt32 throws
        /// otherwise, and First throws if no client has that ID.
        /// </summary>
        public bool Dele_All(string[] str_ID)
        {
            for (int i = 0; i < str_ID.Length; i++)
            {

                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    var model = objDB.Auto_Client_Infos.First(ID => ID.Client_ID == id);
                    objDB.Auto_Client_Infos.Add(model);
                    // Deletions are only marked here; the single SaveChanges below removes them
                    // all together.
                    objDB.Entry(model).State = EntityState.Deleted;
                }
            }
            // True when at least one row was deleted. An array with only skipped entries saves
            // nothing and returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Loads the stored client and copies the editable fields onto it, leaving Client_ID and
        /// Compay_ID as stored.
        /// </summary>
        public bool Update(Auto_Client_Info info)
        {
            Auto_Client_Info client = objDB.Auto_Client_Infos.First(C => C.Client_ID == info.Client_ID);
            client.Address = info.Address;
            client.Area_ID = info.Area_ID;
            client.Bei_Zhu = info.Bei_Zhu;
            client.Car_ID = info.Car_ID;
            client.City_ID = info.City_ID;
            // Resets Create_Time to now, so an edited client moves to the top of every
            // newest-first list here.
            client.Create_Time = DateTime.Now.ToLocalTime();
            client.Email = info.Email;
            client.Name = info.Name;
            client.Profession = info.Profession;
            client.QQ = info.QQ;
            client.Sex = info.Sex;
            client.Tel = info.Tel;
            objDB.Auto_Client_Infos.Add(client);
            objDB.Entry(client).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies only one extra filter, in priority order: exact tel if non-empty, else exact
        /// name if non-empty, else the inclusive time range when both bounds differ from
        /// DateTime.MinValue. With none given, all of the company's clients are listed.
        /// </summary>
        public string Sele_Admin_Search(int pageindex, int User_ID, string name, string tel, DateTime begintime, DateTime endtime)
        {
            int start = 0;

            if (pageindex != 1)
            {

                start = (pageindex - 1) * 15;
            }
            var model = objDB.Auto_Client_Infos.Where(c => c.Compay_ID == User_ID);
            // A null tel or name passes these checks and becomes an equality filter on null.
            if (tel != "")
            {
                model = model.Where(C => C.Tel == tel);
            }
            else if (name != "")
            {
                model = model.Where(C => C.Name == name);


            }
            else if (begintime != DateTime.MinValue && endtime != DateTime.MinValue)
            {
                model = model.Where(C => C.Create_Time >= begintime).Where(C => C.Create_Time <= endtime);

            }
            model = model.OrderByDescending(C => C.Create_Time);
            int count = model.Count();

            string js = "";
            if (count > 0)
            {

                js += "[";
                if (count > 15)
                {
                    double k = Convert.ToDouble(count) / 15;

                    int k2 = Convert.ToInt32(k);
                    if (k > k2)
                    {
                        k2 = k2 + 1;

                    }
                    // Same 15-row page rule and rounded-up page count as Sele_Admin.
                    foreach (Auto_Client_Info c in model.Skip(start).Take(15))
                    {
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);
                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + k2 + "\"},";

                    }
                }
                else
                {
                    foreach (Auto_Client_Info c in model)
                    {
                        Auto_Area qu = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        Auto_City chengshi = objDB.Auto_Citys.First(ID => ID.City_ID == c.City_ID);
                        Auto_Can_Shu chexing = objDB.Auto_CanShus.First(ID => ID.Car_ID == c.Car_ID);

                        js += "{\"Client_ID\":\"" + c.Client_ID + "\",\"Car_Name\":\"" + JsonText(chexing.车型名称) + "\",\"area_name\":\"" + JsonText(qu.Name) + "\",\"city_name\":\"" + JsonText(chengshi.Name) + "\",\"Name\":\"" + JsonText(c.Name) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"Tel\":\"" + JsonText(c.Tel) + "\",\"QQ\":\"" + JsonText(c.QQ) + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";

                    }
                }

                if (js.EndsWith(",")) { js = js.Substring(0, js.Length - 1); }
                js += "]";

            }
            else
            {
                js = "[{\"pagecount\":\"0\"}]";

            }
            return js;
        }
        /// <summary>
        /// Uses the same filter priority as Sele_Admin_Search but returns every match, newest
        /// first, as entities without paging or related names.
        /// </summary>
        public List<Auto_Client_Info> Sele_Admin_Search_Export(int User_ID, string name, string tel, DateTime begintime, DateTime endtime)
        {
            var model = objDB.Auto_Client_Infos.Where(c => c.Compay_ID == User_ID);
            if (tel != "")
            {
                model = model.Where(C => C.Tel == tel);
            }
            else if (name != "")
            {
                model = model.Where(C => C.Name == name);


            }
            else if (begintime != DateTime.MinValue && endtime != DateTime.MinValue)
            {
                model = model.Where(C => C.Create_Time >= begintime).Where(C => C.Create_Time <= endtime);

            }
            model = model.OrderByDescending(C => C.Create_Time);
            return model.ToList();
        }
        /// <summary>
        /// True when any client, of any company, already has this exact phone number.
        /// </summary>
        public bool Check_Tel(string tel)
        {
            var model = objDB.Auto_Client_Infos.Where(C => C.Tel == tel);
            if (model.Count() > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Number of clients whose Compay_ID equals the given user ID.
        /// </summary>
        public int Get_Count(int user_ID)
        {
            var model = objDB.Auto_Client_Infos.Where(C => C.Compay_ID == user_ID);
            return model.Count();
        }

        /// <summary>
        /// True checks the first radio (value 0, labelled 男); false checks the second (value 1).
        /// Only the first radio gets a label.
        /// </summary>
        public string Gex_Sex(bool sex)
        {
            string yan1 = "<input  id=\"sex\" name=\"sex\" type=\"radio\" value=\"0\"";
            string yan2 = "<input id=\"sex\" name=\"sex\" type=\"radio\" value=\"1\" ";
            if (sex == true)
            {
                yan1 = yan1 + "checked=\"checked\" /> " + "<label>男</label>";
                yan1 = yan1 + yan2 + "/>";
            }
            else
            {
                yan1 = yan1 + "/>" + "<label>男</label>";
                yan2 = yan2 + "checked=\"checked\" />";
                yan1 = yan1 + yan2;
            }
            return yan1;
        }

        /// <summary>
        /// Null becomes an empty string. Other values are converted with ToString and escaped for
        /// use inside a JavaScript or JSON string literal, without surrounding quotes.
        /// </summary>
        private static string JsonText(object value)
        {
            return value == null ? "" : HttpUtility.JavaScriptStringEncode(value.ToString());
        }
    }
}
