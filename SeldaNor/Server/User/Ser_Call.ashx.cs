/*
 * Answers requests about call records held by the TelExtService web service, choosing the work by
 * the type request value. The 400 branch merges call-in logs fetched for each number in
 * EnterNO_400, while the 400_Dealer branch fetches one log for the date range and adds a company
 * name looked up by each row's ShortNum. Both branches page the rows 15 at a time and write a
 * hand-built JSON array whose objects repeat the page count and total, or [{"pagecount":"0"}] when
 * the service is disabled in configuration or nothing is found. The web800 branch passes caller
 * values to the service and writes no response body. Every branch reads the service credentials
 * from the system configuration through a Unity-resolved repository.
 */
using System;
using System.Web;
using System.Data;
using SeldaNor.ElneVo;
using SeldaNor;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace SeldaNor.Server.User
{
    /// <summary>
    /// Summary description for Ser_Call
    /// </summary>
    public class Ser_Call : IHttpHandler
    {
        /// <summary>
        /// The three type checks are separate ifs on distinct values, so at most one branch runs; a
        /// request without type gets an empty response.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            if (context.Request["type"] != null)
            {
                #region 400

                if (context.Request["type"].ToString() == "400")
                {
                    string jsonStr = "";
                    if (context.Request["EnterNO_400"] != null)
                    {
                        // Holds each parsed entry of EnterNO_400 in turn while the logs are
                        // fetched.
                        int enterNo = 0;
                        if (context.Request["EnterNO_400"].ToString() != "")
                        {
                            // Default range runs from midnight thirty days back to the last second
                            // of today; a request at 10:00 gets a start of 00:00:00 thirty days
                            // earlier and an end of 23:59:59 today.
                            DateTime BeginTime = DateTime.Now.Date.AddDays(-30);
                            DateTime EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

                            // The BeginTime and EndTime keys must be present, because ToString on
                            // a missing key throws; an empty value keeps the default, and any
                            // other value must parse as a date.
                            if (context.Request["BeginTime"].ToString() != "")
                            {
                                BeginTime = Convert.ToDateTime(context.Request["BeginTime"].ToString());
                            }
                            if (context.Request["EndTime"].ToString() != "")
                            {
                                EndTime = Convert.ToDateTime(context.Request["EndTime"].ToString());
                            }
                            // pageindex is required and 1-based; it picks which 15-row slice of
                            // the merged log is written.
                            int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                            string TotalCount = "";
                            string TotalPage = "";
                            
                            TelExtService tes = new TelExtService();

                            Header hd = new Header();
                            IUnityContainer my_container = new UnityContainer();
                            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                            IRep_Auto_Sys_Config rep_config = my_container.Resolve<Rep_Auto_Sys_Config>();

                            //登录400
                            DataTable dtCallLog = new DataTable();


                            Auto_Sys_Config Config_entity = rep_config.Sele_Config();
                            // The service is only queried when Is_400 is true; otherwise the
                            // single pagecount 0 object is returned.
                            if(Config_entity.Is_400==true)
                            {
                                // The configured login ID and password go into the Header attached
                                // to the service client before any log query is made.
                                hd.LoginID = Config_entity.uid_400;
                                hd.Pwd = Config_entity.pwd_400;
                                tes.HeaderValue = hd;

                                string[] Cars = context.Request["EnterNO_400"].ToString().Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
                                // The table is built fresh with seven string columns, and rows
                                // from every number share this schema so they can be paged
                                // together.
                                dtCallLog.Reset();
                                DataColumn nID = new DataColumn("nID", Type.GetType("System.String"));
                                DataColumn CallerID = new DataColumn("CallerID", Type.GetType("System.String"));
                                DataColumn Number400 = new DataColumn("Number400", Type.GetType("System.String"));
                                DataColumn ShortNum = new DataColumn("ShortNum", Type.GetType("System.String"));
                                DataColumn Hold = new DataColumn("Hold", Type.GetType("System.String"));
                                DataColumn WorkerBeginTime = new DataColumn("WorkerBeginTime", Type.GetType("System.String"));
                                DataColumn EndReason = new DataColumn("EndReason", Type.GetType("System.String"));
                                dtCallLog.Columns.Add(nID);
                                dtCallLog.Columns.Add(CallerID);
                                dtCallLog.Columns.Add(Number400);
                                dtCallLog.Columns.Add(ShortNum);
                                dtCallLog.Columns.Add(Hold);
                                dtCallLog.Columns.Add(WorkerBeginTime);
                                dtCallLog.Columns.Add(EndReason);
                                // Each entry of EnterNO_400 must parse as an int; its rows are
                                // appended in order, so all rows for the first number come before
                                // those for the second.
                                for (int i = 0; i < Cars.Length; i++)
                                {
                                    enterNo = Convert.ToInt32(Cars[i]);
                                    DataTable dt = tes.ZJGetCallInLogListByShortNum(enterNo, BeginTime, EndTime, out TotalCount, out TotalPage);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                    {
                                        DataRow newRow;               //创建新行。并赋值
                                        newRow = dtCallLog.NewRow();
                                        newRow["nID"] = dt.Rows[j]["nID"].ToString();
                                        newRow["CallerID"] = dt.Rows[j]["CallerID"].ToString();
                                        newRow["Number400"] = dt.Rows[j]["Number400"].ToString();
                                        newRow["ShortNum"] = dt.Rows[j]["ShortNum"].ToString();
                                        newRow["Hold"] = dt.Rows[j]["Hold"].ToString();
                                        newRow["WorkerBeginTime"] = dt.Rows[j]["WorkerBeginTime"].ToString();
                                        newRow["EndReason"] = dt.Rows[j]["EndReason"].ToString();
                                        dtCallLog.Rows.Add(newRow);//将新行添加到表中
                                    }
                                }
                                // startcount is the zero-based index of the first row on the
                                // requested page: pageindex 3 gives (3 - 1) * 15 = 30, and
                                // pageindex 1 leaves it at 0.
                                int startcount = 0;
                                if(pageindex!=1)
                                {
                                    startcount = (pageindex - 1) * 15;
                                }
                                int countdt = dtCallLog.Rows.Count;
                                if (countdt > 0)
                                {
                                    jsonStr = "[";
                                    // More than 15 rows means several pages, so only the requested
                                    // slice is written; 15 or fewer rows are all written with
                                    // pagecount 1, whatever pageindex was sent.
                                    if (countdt > 15)
                                    {
                                        // Page count is the ceiling of rows / 15: 31 rows give
                                        // 2.0667, Convert.ToInt32 rounds that to 2, and since
                                        // 2.0667 > 2 it becomes 3; 40 rows give 2.667, which
                                        // rounds to 3 and is kept.
                                        double pagecount = Convert.ToDouble(countdt) / 15;
                                        int _pagecount = Convert.ToInt32(pagecount);
                                        if (pagecount > _pagecount)
                                        {
                                            _pagecount++;
                                        }
                                        int countcount = -1;
                                        for (int i = startcount; i < startcount + 15; i++)
                                        {
                                            countcount++;
                                            // The last page may hold fewer than 15 rows, so
                                            // indices at or past the row count are skipped.
                                            if (countdt > i)
                                            {
                                                // Each object repeats pagecount and count, so the
                                                // client can read the totals from any element; nID
                                                // is written under the name CallID.
                                                jsonStr = jsonStr + "{\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + _pagecount + "\",\"count\":\"" + countdt + "\"},";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < countdt; i++)
                                        {
                                            jsonStr = jsonStr + "{\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + 1 + "\",\"count\":\"" + countdt + "\"},";
                                        }
                                    }
                                    // Removes the comma left after the last object before the
                                    // array is closed.
                                    jsonStr = jsonStr.Substring(0, jsonStr.Length - 1);

                                    jsonStr = jsonStr + "]";
                                }
                                else
                                {
                                    // No rows in range gives the same single pagecount 0 object as
                                    // the disabled-service and missing-parameter cases.
                                    jsonStr = "[{\"pagecount\":\"0\"}]";
                                }
                            }
                            else
                            {
                                jsonStr = "[{\"pagecount\":\"0\"}]";
                            }
                        }
                    }
                    else
                    {
                        // A request without EnterNO_400 gets the pagecount 0 object.
                        jsonStr = "[{\"pagecount\":\"0\"}]";
                    }
                    // When EnterNO_400 is present but empty, jsonStr is still empty here, so an
                    // empty body is written.
                    context.Response.Write(jsonStr);
                }

                #endregion

                #region 400_Dealer

                if (context.Request["type"].ToString() == "400_Dealer")
                {
                    string jsonStr = "";
                    
                        // Same default range and required BeginTime, EndTime and pageindex keys as
                        // the 400 branch, with no number list needed.
                        DateTime BeginTime = DateTime.Now.Date.AddDays(-30);
                        DateTime EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                    
                        if (context.Request["BeginTime"].ToString() != "")
                        {
                            BeginTime = Convert.ToDateTime(context.Request["BeginTime"].ToString());
                        }
                        if (context.Request["EndTime"].ToString() != "")
                        {
                            EndTime = Convert.ToDateTime(context.Request["EndTime"].ToString());
                        }
                        int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                        string TotalCount = "";
                        string TotalPage = "";
                        

                        Header hd = new Header();
                        IUnityContainer my_container = new UnityContainer();
                        my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                        IRep_Auto_Sys_Config rep_config = my_container.Resolve<Rep_Auto_Sys_Config>();
                        Auto_Sys_Config Config_entity = rep_config.Sele_Config();
                        // The company repository comes from the same container and is resolved
                        // before the Is_400 check, so it exists even when no lookup follows.
                        my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                        IRep_Auto_Company_Info rep_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
                        //登录400
                        if (Config_entity.Is_400 == true)
                        {
                            hd.LoginID = Config_entity.uid_400;
                            hd.Pwd = Config_entity.pwd_400;
                            SeldaNor.ElneVo.TelExtService tes = new SeldaNor.ElneVo.TelExtService();
                            tes.HeaderValue = hd;
                            // One call fetches the log for the whole date range instead of one
                            // call per number; these rows also carry RecFile, which this branch
                            // adds to every object.
                            DataTable dtCallLog = tes.ZJGetCallInLogList_Date(0, BeginTime, EndTime, out TotalCount, out TotalPage);
                            int startcount = 0;
                            if (pageindex != 1)
                            {
                                startcount = (pageindex - 1) * 15;
                            }
                            int countdt = dtCallLog.Rows.Count;
                            if (countdt > 0)
                            {
                                // Reassigned for every row, so a name found for one row never
                                // carries over to the next.
                                string str_company="";
                                jsonStr = "[";
                                // Same 15-row paging and page count rules as the 400 branch; only
                                // the object contents differ.
                                if (countdt > 15)
                                {
                                    double pagecount = Convert.ToDouble(countdt) / 15;
                                    int _pagecount = Convert.ToInt32(pagecount);
                                    if (pagecount > _pagecount)
                                    {
                                        _pagecount++;
                                    }
                                    int countcount = -1;
                                    for (int i = startcount; i < startcount + 15; i++)
                                    {
                                        countcount++;
                                        if (countdt > i)
                                        {
                                                // A ShortNum of "0" skips the lookup and writes an
                                                // empty Company_Name; any other ShortNum is matched
                                                // to a company through Sele_entity_EnterNO_400, and
                                                // an empty name is written when none is found.
                                                if (dtCallLog.Rows[i]["ShortNum"].ToString() != "0")
                                                {
                                                    Auto_Company_Info Info_entity = rep_Company_Info.Sele_entity_EnterNO_400(dtCallLog.Rows[i]["ShortNum"].ToString());
                                                    if (Info_entity != null)
                                                    {
                                                        str_company = Info_entity.Company_Name;
                                                        jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + _pagecount + "\",\"count\":\"" + countdt + "\"},";
                                                    }
                                                    else
                                                    {
                                                        str_company = "";
                                                        jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + _pagecount + "\",\"count\":\"" + countdt + "\"},";
                                                    }
                                                }
                                                else
                                                {
                                                    str_company="";
                                                    jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + _pagecount + "\",\"count\":\"" + countdt + "\"},";
                                                }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < countdt; i++)
                                    {
                                        if (dtCallLog.Rows[i]["ShortNum"].ToString() != "0")
                                        {
                                            Auto_Company_Info Info_entity = rep_Company_Info.Sele_entity_EnterNO_400(dtCallLog.Rows[i]["ShortNum"].ToString());
                                                // This path also treats a null Company_Name as
                                                // empty; in the paged path a null name concatenates
                                                // as an empty string, so both paths give the same
                                                // output.
                                                if (Info_entity != null && Info_entity.Company_Name != null)
                                                {
                                                    str_company = Info_entity.Company_Name;
                                                    jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + 1 + "\",\"count\":\"" + countdt + "\"},";
                                                }
                                                else
                                                {
                                                    str_company = "";
                                                    jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + 1 + "\",\"count\":\"" + countdt + "\"},";
                                                }
                                        }
                                        else
                                        {
                                            str_company = "";
                                            jsonStr = jsonStr + "{\"Company_Name\":\"" + str_company + "\",\"CallID\":\"" + dtCallLog.Rows[i]["nID"].ToString() + "\",\"CallerID\":\"" + dtCallLog.Rows[i]["CallerID"].ToString() + "\",\"Number400\":\"" + dtCallLog.Rows[i]["Number400"].ToString() + "\",\"ShortNum\":\"" + dtCallLog.Rows[i]["ShortNum"].ToString() + "\",\"Hold\":\"" + dtCallLog.Rows[i]["Hold"].ToString() + "\",\"RecFile\":\"" + dtCallLog.Rows[i]["RecFile"].ToString() + "\",\"WorkerBeginTime\":\"" + dtCallLog.Rows[i]["WorkerBeginTime"].ToString() + "\",\"EndReason\":\"" + dtCallLog.Rows[i]["EndReason"].ToString() + "\",\"pagecount\":\"" + 1 + "\",\"count\":\"" + countdt + "\"},";
                                        }
                                    }
                                }
                                // Removes the comma after the last object before closing the
                                // array.
                                jsonStr = jsonStr.Substring(0, jsonStr.Length - 1);

                                jsonStr = jsonStr + "]";
                            }
                            else
                            {
                                jsonStr = "[{\"pagecount\":\"0\"}]";
                            }
                        
                        }
                        else
                        {
                            jsonStr = "[{\"pagecount\":\"0\"}]";
                        }
                    
                    // Written whether or not rows were found, so the client always receives an
                    // array here.
                    context.Response.Write(jsonStr);
                }

                #endregion

                #region web800

                if (context.Request["type"].ToString() == "web800")
                {

                    // Unlike the other branches, this one uses the configured credentials without
                    // checking Is_400.
                    IUnityContainer my_container = new UnityContainer();
                    my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                    IRep_Auto_Sys_Config rep_config = my_container.Resolve<Rep_Auto_Sys_Config>();
                    Auto_Sys_Config Config_entity = rep_config.Sele_Config();

                    string TotalCount = "";
                    string TotalPage = "";
                    SeldaNor.ElneVo.TelExtService tes = new SeldaNor.ElneVo.TelExtService();
                    SeldaNor.ElneVo.Header hd = new SeldaNor.ElneVo.Header();
                    hd.LoginID = Config_entity.uid_400;
                    hd.Pwd = Config_entity.pwd_400;
                    tes.HeaderValue = hd;
                    // WEBID_800 from configuration must convert to an int, and ShortNum, sCaller,
                    // sCallerShow1 and sCalledShow1 must all be in the request, or a conversion or
                    // ToString throws.
                    int WEBID = Convert.ToInt32(Config_entity.WEBID_800);
                    int ShortNum = Convert.ToInt32(context.Request["ShortNum"].ToString());
                    string caller = context.Request["sCaller"].ToString();
                    string CallerShow = context.Request["sCallerShow1"].ToString();
                    string CalledShow = context.Request["sCalledShow1"].ToString();
                    // Nothing is written to the response for this branch, so the client gets an
                    // empty body.
                    tes.ZJGetWEBCallWebSendCallerByShortNum(WEBID, ShortNum, 0, caller, CallerShow, CalledShow, out TotalCount, out TotalPage);
                }

                #endregion
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET use a new handler instance for each request instead of
        /// pooling this one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
