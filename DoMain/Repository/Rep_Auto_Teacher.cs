/*
 * Keeps the driving-school teacher records: it adds, updates and deletes them, counts them by
 * status, and builds paged JSON lists of them for the admin and company pages. All methods share
 * one database context, so each read and each save goes through the same change tracker. The list
 * methods build the same kind of result. They filter and order the teachers, count them, take one
 * page of 15 rows, and write each row into a JSON array by hand, adding the total count and the
 * page total to every row. An empty result is the single element [{"pagecount":"0"}].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using System.Data;
using System.Data.Entity;
using System.Web;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public class Rep_Auto_Teacher : IRep_Auto_Teacher
    {
        /// <summary>
        /// Created with the repository and used by every method, so entities loaded in one call
        /// stay tracked for later calls on the same instance; nothing here disposes it.
        /// </summary>
        DoMain.DB_Context.Soltato_DB objDB = new DB_Context.Soltato_DB();
        #region 添加驾校老师
        /// <summary>
        /// Queues the teacher as a new row and saves at once; returns true only when SaveChanges
        /// reports at least one affected row.
        /// </summary>
        public bool Add(Models.Auto_Teacher teacher)
        {
            objDB.Auto_Teachers.Add(teacher);
            objDB.Entry(teacher).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
                return true;
            else
                return false;
        }
        #endregion
        #region 删除驾校老师
        /// <summary>
        /// Loads the teacher by ID with First, which throws InvalidOperationException when no row
        /// matches. It then marks the entity Deleted so that SaveChanges removes the row.
        /// </summary>
        public bool Dele(int teacher_ID)
        {
            Models.Auto_Teacher entity = objDB.Auto_Teachers.Where(ID => ID.Teacher_ID == teacher_ID).First();
            objDB.Auto_Teachers.Add(entity);
            objDB.Entry(entity).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
                return true;
            else
                return false;
        }
        #endregion
        #region 搜索驾校老师
        /// <summary>
        /// Finds companies whose short name contains seach_str and lists only the teachers of the
        /// first match, newest first. pageindex 1 gives an offset of 0, and pageindex 3 gives
        /// (3-1)*15 = 30.
        /// </summary>
        public string Search(int pageindex, string seach_str)
        {
            int pagecount = 0;
            // Any page other than 1 gets the offset (pageindex - 1) * 15; page 1 keeps 0.
            if (pageindex != 1)
            {
                pagecount = ((pageindex - 1) * 15);
            }
            string re = "";
            var model = objDB.Auto_Company_Infos.Where(c => c.Company_Short_Name.Contains(seach_str));
            // Count runs a query, and First runs another. When several companies match, the order
            // of First is not set, so the match that gets used depends on the database.
            if (model.Count() > 0)
            {
                var ma = model.First();
                var modelt = objDB.Auto_Teachers.Where(c => c.Company_ID == ma.User_ID);
                modelt = modelt.OrderByDescending(C => C.Create_Time);
                int count = modelt.Count();
                if (count > 0)
                {
                    re = "[";
                    // More than 15 matches means paging is needed; at 15 or fewer, every row is
                    // written and the page offset is ignored.
                    if (count > 15)
                    {
                        // Finds the number of pages by ceiling division. Convert.ToInt32 rounds to
                        // the nearest whole number, and the check below bumps the value up when it
                        // rounded down. For example, 31 rows gives 2.07, which becomes 2 and then
                        // 3; 40 rows gives 2.67, which rounds to 3 and stays 3; 30 rows gives
                        // exactly 2.
                        double f = (Convert.ToDouble(count)) / 15;
                        int m = Convert.ToInt32(f);
                        if (f > m)
                        {
                            m = m + 1;
                        }
                        foreach (var mo in modelt.Skip(pagecount).Take(15))
                        {
                              // State is "1" when the teacher is flagged good and "0" otherwise,
                              // so a null or false flag both give 0.
                              int state=0 ;
                            if (mo.If_Good == true)
                            {
                                state = 1;
                            }
                            // Runs one more query for each row to get the company short name;
                            // First throws when the teacher's Company_ID has no company record.
                            var model22 = objDB.Auto_Company_Infos.Where(C => C.User_ID == mo.Company_ID).First();
                            // Tel, company name and Name go through JavaScriptStringEncode so that
                            // quotes and control characters cannot break the JSON string.
                            // Teacher_ID, Year and the dates are written as they are.
                            re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"State\":\"" + state + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\",\"Year\":\"" + mo.Year +
                           "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(model22.Company_Short_Name) + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                           "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + m + "\"},";
                        }
                    }
                    else
                    {
                        // The small-result branch writes every row and sets pagecount to the fixed
                        // value "1".
                        foreach (var mo in modelt)
                        {
                            int state = 0;
                            if (mo.If_Good == true)
                            {
                                state = 1;
                            }
                            var model22 = objDB.Auto_Company_Infos.Where(C => C.User_ID == mo.Company_ID).First();
                            re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"State\":\"" + state + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\",\"Year\":\"" + mo.Year +
                              "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(model22.Company_Short_Name) + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                              "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    // Each object is written with a trailing comma, so the last comma is removed
                    // before the array is closed.
                    if (re.EndsWith(",")) { re = re.Substring(0, re.Length - 1); }
                    re += "]";
                }
                else
                {
                    // A matching company with no teachers gets the same placeholder result as no
                    // matching company.
                    re = "[{\"pagecount\":\"0\"}]";
                }

            }
            else
            {
                re = "[{\"pagecount\":\"0\"}]";
            }
            return re;
        }
        #endregion
        #region 查询驾校老师
        /// <summary>
        /// Admin listing across all companies. state 1 keeps posted teachers, 2 keeps teachers not
        /// posted, 3 keeps good teachers, and any other value applies no status filter.
        /// </summary>
        public string Sele_Admin(int pageindex,int state,string area_ID)
        {
            int pagecount = 0;
            if (pageindex != 1)
            {
                pagecount = ((pageindex - 1) * 15);
            }
            // Starts from the whole table as an IQueryable, so each filter below is added to one
            // SQL query that runs later.
            var model = objDB.Auto_Teachers.Select(c => c);
            if (state == 1)
                 model = model.Where(C => C.If_Post == true);
            else if (state == 2)
                 model = model.Where(C => C.If_Post == false);
            else if(state==3)
                 model = model.Where(C => C.If_Good == true);
            // An empty area_ID or "0" means all areas; any other value must match Area_ID exactly.
            if (area_ID != "" && area_ID != "0")
                model = model.Where(C => C.Area_ID == area_ID);
            model = model.OrderByDescending(C => C.Create_Time);
            // The total is counted after all filters, so count and pagecount describe the filtered
            // set, not the whole table.
            int count = model.Count();
            string re = "";
            if (count > 0)
            {
                re = "[";
                if (count > 15)
                {
                    // Same ceiling division as in Search; 16 rows gives 1.07, which becomes 1 and
                    // then 2 pages.
                    double f = (Convert.ToDouble(count)) / 15;
                    int m = Convert.ToInt32(f);
                    if (f > m)
                    {
                        m = m + 1;
                    }
                    foreach (var mo in model.Skip(pagecount).Take(15))
                    {
                        // Here State still reports the If_Good flag, not the If_Post flag used for
                        // filtering.
                        int teacher_state = 0;
                        if (mo.If_Good == true)
                        {
                            teacher_state = 1;
                        }
                        // Looks up the owning company for each row; First throws when the company
                        // is missing.
                        var modelC = objDB.Auto_Company_Infos.Where(C => C.User_ID == mo.Company_ID).First();
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"State\":\"" + teacher_state + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\",\"Year\":\"" + mo.Year +
                       "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(modelC.Company_Short_Name) + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                       "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + m + "\"},";
                    }
                }
                else
                {
                    foreach (var mo in model)
                    {
                        int teacher_state = 0;
                        if (mo.If_Good == true)
                        {
                            teacher_state = 1;
                        }
                        var modelC = objDB.Auto_Company_Infos.Where(C => C.User_ID == mo.Company_ID).First();
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"State\":\"" + teacher_state + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\",\"Year\":\"" + mo.Year +
                       "\",\"Company_Name\":\"" + HttpUtility.JavaScriptStringEncode(modelC.Company_Short_Name) + "\",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                       "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (re.EndsWith(",")) { re = re.Substring(0, re.Length - 1); }
                re += "]";
            }
            else
            {
                re = "[{\"pagecount\":\"0\"}]";
            }
            return re;
        }
        #endregion
        #region 获取驾校老师总数
        /// <summary>
        /// Counts every teacher row with no filter.
        /// </summary>
        public int Get_Count()
        {
            DbSet<Models.Auto_Teacher> set = objDB.Auto_Teachers;
            var model = set.Select(c => c);
            return model.Count();
        }
        #endregion
        #region 获取待推荐
        /// <summary>
        /// Counts teachers whose If_Post is false, which is the same set that Sele_Admin lists for
        /// state 2.
        /// </summary>
        public int Get_Post()
        {
            var model = objDB.Auto_Teachers.Where(c => c.If_Post == false);
            return model.Count();
        }
        #endregion
        #region 推荐驾校
        /// <summary>
        /// Sets If_Post to the given value for every teacher ID in the array, then saves all the
        /// changes in one SaveChanges call.
        /// </summary>
        public bool Post(bool post, string[] teacher_ID)
        {
            for (int i = 0; i < teacher_ID.Length; i++)
            {
                // Empty entries and the value "on" are skipped. Any other entry must parse as an
                // integer, or Convert.ToInt32 throws before anything is saved.
                if (teacher_ID[i] != "" && teacher_ID[i] != "on")
                {
                    int id = Convert.ToInt32(teacher_ID[i]);
                    var model = objDB.Auto_Teachers.Where(ID => ID.Teacher_ID == id).First();
                    model.If_Post = post;
                    // Setting the state to Modified marks every property as changed, so each
                    // listed row is written back even when its flag already had this value.
                    objDB.Auto_Teachers.Add(model);
                    objDB.Entry(model).State = EntityState.Modified;
                }
            }
            // Returns false when no row was written, for example when the array holds only skipped
            // entries.
            if (objDB.SaveChanges() > 0)
                return true;
            else
                return false;
        }
        #endregion
        #region 检测是否有驾校老师
        /// <summary>
        /// Returns false when the given company already has at least one teacher, and true when it
        /// has none.
        /// </summary>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Company_ID == user_ID);
            if (model.Count() > 0)
                return false;
            return true;
        }
        #endregion
        #region 查询驾校老师
        /// <summary>
        /// Company-side listing limited to teachers whose Company_ID equals user_ID. state 0 means
        /// all teachers, 1 means posted, and any other value means not posted.
        /// </summary>
        public string Sele_Admin_Dealer(int pageindex, int state,int user_ID)
        {
            int pagecount = 0;
            if (pageindex != 1)
            {
                pagecount = ((pageindex - 1) * 15);
            }
            var model = objDB.Auto_Teachers.Where(c => c.Company_ID == user_ID);
            if (state != 0)
            {
                if(state==1)
                    model = model.Where(C => C.If_Post == true);
                else
                    model = model.Where(C => C.If_Post == false);
            }
            model = model.OrderByDescending(C => C.Create_Time);
            int count = model.Count();
            string re = "";
            if (count > 0)
            {
                re = "[";
                if (count > 15)
                {
                    double f = (Convert.ToDouble(count)) / 15;
                    int m = Convert.ToInt32(f);
                    if (f > m)
                    {
                        m = m + 1;
                    }
                    foreach (var mo in model.Skip(pagecount).Take(15))
                    {
                        // Rows with no stored picture path use the default avatar path.
                        string pic_path = "/uploadfile/Avatar/default.gif";
                        if (mo.Pic_path != null) { pic_path = mo.Pic_path; }
                        // Picks the newest price entry for the teacher by Create_Time and uses its
                        // Title as "lession"; with no entry the field is left empty. This adds one
                        // query per row.
                        var model1 = objDB.Auto_Xue_Che_Prices.OrderByDescending(C=>C.Create_Time).Where(C => C.Teacher_ID == mo.Teacher_ID).FirstOrDefault();
                        string lession = "";
                        if (model1 != null) { lession = model1.Title; }
                        // In this listing, State reflects the If_Post flag, unlike the admin
                        // listings, where it reflects If_Good.
                        int teacher_state = 0;
                        if (mo.If_Post == true)
                            teacher_state = 1;
                        // Unlike the admin rows, these objects carry lession and pic_path, and
                        // they leave out Year and Company_Name.
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"lession\":\"" + lession + "\",\"State\":\"" + teacher_state + "\",\"pic_path\":\"" + pic_path + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\"" +
                       ",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                       "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + m + "\"},";
                    }
                }
                else
                {
                    foreach (var mo in model)
                    {
                       int teacher_state=0 ;
                        if (mo.If_Post == true)
                        teacher_state=1;
                        string pic_path = "/uploadfile/Avatar/default.gif";
                        if (mo.Pic_path != null) { pic_path = mo.Pic_path; }
                        var model1 = objDB.Auto_Xue_Che_Prices.OrderByDescending(C => C.Create_Time).Where(C => C.Teacher_ID == mo.Teacher_ID).FirstOrDefault();
                        string lession = "";
                        if (model1 != null) { lession = model1.Title; }
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"lession\":\"" + lession + "\",\"State\":\"" + teacher_state + "\",\"pic_path\":\"" + pic_path + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\"" +
                           ",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                           "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (re.EndsWith(",")) { re = re.Substring(0, re.Length - 1); }
                re += "]";
            }
            else
            {
                re = "[{\"pagecount\":\"0\"}]";
            }
            return re;
        }
        #endregion
        #region 获取经销商驾校信息
        /// <summary>
        /// Counts all teachers belonging to the company whose ID is user_ID.
        /// </summary>
        public int Get_Reginter_Teachers(int user_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Company_ID == user_ID);
            return model.Count();
        }
        #endregion
        #region 获取未审核的驾校数
        /// <summary>
        /// Counts the company's teachers whose If_Post equals pass; pass false gives the number
        /// still waiting.
        /// </summary>
        public int Get_Teachers_NO(bool pass,int user_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.If_Post == pass).Where(C => C.Company_ID == user_ID);
            return model.Count();
        }
        #endregion
        #region 查询
        /// <summary>
        /// Same as Sele_Admin_Dealer, with an extra name filter; an empty name skips the filter,
        /// and otherwise Name must contain it.
        /// </summary>
        public string Sele_Admin_Dealer_Search(int pageindex, int state, int user_ID,string name)
        {
            int pagecount = 0;
            if (pageindex != 1)
            {
                pagecount = ((pageindex - 1) * 15);
            }
            var model = objDB.Auto_Teachers.Where(c => c.Company_ID == user_ID);
            if (state != 0)
            {
                if (state == 1)
                    model = model.Where(C => C.If_Post == true);
                else
                    model = model.Where(C => C.If_Post == false);
            }
            if (name != "")
            {
                // The Contains call becomes a substring match in the generated SQL.
                model = model.Where(C => C.Name.Contains(name));
            }
            model = model.OrderByDescending(C => C.Create_Time);
            int count = model.Count();
            string re = "";
            if (count > 0)
            {
                re = "[";
                if (count > 15)
                {
                    // Same ceiling division page count as the other listings.
                    double f = (Convert.ToDouble(count)) / 15;
                    int m = Convert.ToInt32(f);
                    if (f > m)
                    {
                        m = m + 1;
                    }
                    foreach (var mo in model.Skip(pagecount).Take(15))
                    {
                        string pic_path = "/uploadfile/Avatar/default.gif";
                        if (mo.Pic_path != null) { pic_path = mo.Pic_path; }
                        var model1 = objDB.Auto_Xue_Che_Prices.OrderByDescending(C => C.Create_Time).Where(C => C.Teacher_ID == mo.Teacher_ID).FirstOrDefault();
                        string lession = "";
                        int teacher_state = 0;
                        if (mo.If_Post == true)
                            teacher_state = 1;
                        if (model1 != null) { lession = model1.Title; }
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"lession\":\"" + lession + "\",\"State\":\"" + teacher_state + "\",\"pic_path\":\"" + pic_path + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\"" +
                       ",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                       "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + m + "\"},";
                    }
                }
                else
                {
                    foreach (var mo in model)
                    {
                        int teacher_state = 0;
                        if (mo.If_Post == true)
                            teacher_state = 1;
                        string pic_path = "/uploadfile/Avatar/default.gif";
                        if (mo.Pic_path != null) { pic_path = mo.Pic_path; }
                        var model1 = objDB.Auto_Xue_Che_Prices.OrderByDescending(C => C.Create_Time).Where(C => C.Teacher_ID == mo.Teacher_ID).FirstOrDefault();
                        string lession = "";
                        if (model1 != null) { lession = model1.Title; }
                        re += "{\"Teacher_ID\":\"" + mo.Teacher_ID + "\",\"lession\":\"" + lession + "\",\"State\":\"" + teacher_state + "\",\"pic_path\":\"" + pic_path + "\",\"Tel\":\"" + HttpUtility.JavaScriptStringEncode(mo.Tel) + "\"" +
                           ",\"Name\":\"" + HttpUtility.JavaScriptStringEncode(mo.Name) +
                           "\",\"Create_Time\":\"" + mo.Create_Time.ToShortDateString() + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (re.EndsWith(",")) { re = re.Substring(0, re.Length - 1); }
                re += "]";
            }
            else
            {
                re = "[{\"pagecount\":\"0\"}]";
            }
            return re;
        }
        #endregion
        #region 推荐驾校老师
        /// <summary>
        /// Flips If_Post for one teacher: a posted teacher becomes not posted, and the other way
        /// round. Throws when the ID does not exist.
        /// </summary>
        public bool Post_teacher(int teacher_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher_ID).First();
            if (model.If_Post)
            {
                model.If_Post = false;
            }
            else
            {
                model.If_Post = true;
            }
            // Add on an entity the context already tracks, followed by setting Modified, leaves it
            // as an update and not an insert.
            objDB.Auto_Teachers.Add(model);
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        #endregion
        #region 获取驾校老师实体
        /// <summary>
        /// The parameter is matched against Teacher_ID. First throws when no teacher has that ID.
        /// </summary>
        public Models.Auto_Teacher Get_Entity(int User_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == User_ID).First();
            return model;
        }
        #endregion
        #region 获取从业年限
        /// <summary>
        /// Builds one item for each year from 1980 through the current year. Only the item equal to
        /// year is selected, so a year outside that range leaves nothing selected.
        /// </summary>
        public List<SelectListItem> Sele_Teacher_Year(int year)
        {
            List<SelectListItem> selectlist = new List<SelectListItem>();
            // The upper bound is read from the clock on each call, so the list grows with the
            // calendar year.
            for (int i = 1980; i <= DateTime.Now.Year; i++)
            {
                SelectListItem list = new SelectListItem();
                if (i == year)
                {
                    list.Selected = true;
                    list.Text = i.ToString();
                    list.Value = i.ToString();
                }
                else
                {
                    list.Text = i.ToString();
                    list.Value = i.ToString();
                }
                selectlist.Add(list);
            }
            return selectlist;
        }
        #endregion
        #region 修改
        /// <summary>
        /// Copies only Area_ID, Company_ID, Email, Name, Tel and Year from the given object onto
        /// the stored row. The password, picture path, post and good flags, and creation time all
        /// stay as stored.
        /// </summary>
        public bool Update(Models.Auto_Teacher teacher)
        {
            // The stored row is loaded first, so a Teacher_ID that does not exist throws before
            // any change is made.
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher.Teacher_ID).First();
            model.Area_ID = teacher.Area_ID;
            model.Company_ID = teacher.Company_ID;
            model.Email = teacher.Email;
            model.Name = teacher.Name;
            model.Tel = teacher.Tel;
            model.Year = teacher.Year;
            objDB.Auto_Teachers.Add(model);
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        #endregion
        #region 取消推荐
        /// <summary>
        /// Sets If_Post to false whatever its current value; unlike Post_teacher, calling it twice
        /// leaves it false.
        /// </summary>
        public bool NO_Post_teacher(int teacher_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher_ID).First();
            model.If_Post = false;
            objDB.Auto_Teachers.Add(model);
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        #endregion
        #region 检查旧密码
        /// <summary>
        /// Compares the given string with the stored Pass_Word by plain string equality. It returns
        /// true only on an exact match, and throws when the teacher does not exist.
        /// </summary>
        public bool Check_PassWord(string password, int teacher_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher_ID).First();
            if (password == model.Pass_Word)
                return true;
            return false;
        }
        #endregion
        #region 修改密码
        /// <summary>
        /// Stores the given string as Pass_Word exactly as received, so any hashing or checks have
        /// to happen before this call.
        /// </summary>
        public bool Update_Password(string password, int teacher_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher_ID).First();
            model.Pass_Word = password;
            objDB.Auto_Teachers.Add(model);
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        #endregion
        #region 更新头像路径
        /// <summary>
        /// Replaces the stored picture path; the listings fall back to the default avatar only
        /// while this value is null.
        /// </summary>
        public bool Updatea_Path(string path, int teacher_ID)
        {
            var model = objDB.Auto_Teachers.Where(C => C.Teacher_ID == teacher_ID).First();
            model.Pic_path = path;
            objDB.Auto_Teachers.Add(model);
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
                return true;
            return false;
        }
        #endregion
        #region 获取好老师数
        /// <summary>
        /// Counts teachers flagged good, which is the same set that Sele_Admin lists for state 3.
        /// </summary>
        public int Get_Good()
        {
            var model = objDB.Auto_Teachers.Where(c => c.If_Good == true);
            return model.Count();
        }
        #endregion
        #region 推荐驾校
        /// <summary>
        /// Same as Post, but it sets If_Good: it skips empty and "on" entries, throws on entries
        /// that are not numbers, and saves once at the end.
        /// </summary>
        public bool Good(bool good, string[] teacher_ID)
        {
            bool re = false;
            for (int i = 0; i < teacher_ID.Length; i++)
            {
                if (teacher_ID[i] != "" && teacher_ID[i] != "on")
                {
                    int id = Convert.ToInt32(teacher_ID[i]);
                    var model = objDB.Auto_Teachers.Where(ID => ID.Teacher_ID == id).First();
                    model.If_Good = good;
                    objDB.Auto_Teachers.Add(model);
                    objDB.Entry(model).State = EntityState.Modified;
                }
            }
            // re stays false unless the single SaveChanges writes at least one row.
            if (objDB.SaveChanges() > 0)
                re = true;
            return re;
        }
        #endregion
    }
}
