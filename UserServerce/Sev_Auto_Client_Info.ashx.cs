/*
 * Serves requests for a company's client records. ProcessRequest reads the company id from
 * session, builds four repositories through a fresh Unity container, then branches on the
 * request's type value to list, add, edit, search or export clients; when type is absent and name
 * is Tel, it checks whether a phone number is taken. The three profile-making branches add a
 * client, then mark a related order, driver or Tg_BM entry through that repository's Dealer_Make.
 * Export fills a two-column sheet through Excel COM interop, saves it on the server and hands the
 * COM objects to Dispose, which releases them and ends Excel processes.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.SessionState;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace UserServerce
{
    /// <summary>
    /// The handler keeps no fields, so every value a request needs is created inside
    /// ProcessRequest; IRequiresSessionState gives it the session that holds the company id.
    /// </summary>
    public class Sev_Auto_Client_Info : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 运行状态
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Returning true lets ASP.NET reuse one instance for many requests, which this
                // class allows because it stores nothing per request on the instance.
                return true;
            }
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The session value d_User_ID is used as the company id that scopes every query and
            // new record; Convert.ToInt32 turns a missing (null) session value into 0.
            int Compay_ID = Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]);
            // A new container is built on each request, so no repository instance is shared
            // between requests.
            IUnityContainer con = new UnityContainer();
            con.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>();
            con.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            con.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            con.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>();
            // Concrete classes are resolved directly, so Unity builds them from their own
            // constructors and does not go through the interface mappings registered above.
            IRep_Auto_Order Rep = con.Resolve<Rep_Auto_Order>();
            IRep_Auto_Driver Rep_Driver = con.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Client_Info Rep_ClientInfo = con.Resolve<Rep_Auto_Client_Info>();
            IRep_Auto_Car_Tg_BM Rep_BM = con.Resolve<Rep_Auto_Car_Tg_BM>();
            // Requests without type fall through to the phone check below; each branch compares
            // the exact, case-sensitive text of type, and an unmatched type writes nothing.
            if (context.Request["type"] != null)
            {
                //列表
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // pageindex must be present; on a missing value ToString throws before the
                    // repository is queried.
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(Rep_ClientInfo.Sele_Admin_Dealer(pageindex, Compay_ID));
                }
                //增加客户
                else if (context.Request["type"].ToString() == "AddCustomer")
                {
                    // Every field read with ToString must be present or a NullReferenceException
                    // is thrown; Sex goes through Convert.ToInt32 alone, so a missing Sex becomes
                    // 0. In this branch Car_ID comes from brand, while the other branches read
                    // car.
                    Auto_Client_Info model = new Auto_Client_Info();
                    model.Address = context.Request["Address"].ToString();
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Bei_Zhu = context.Request["Bei_Zhu"].ToString();
                    model.Car_ID = Convert.ToInt32(context.Request["brand"].ToString());
                    // City is read from the posted form only, whereas Request[...] searches query
                    // string, form, cookies and server variables.
                    model.City_ID = context.Request.Form["City"].ToString();
                    model.Compay_ID = Compay_ID;
                    // Create_Time is stamped from the server clock, not taken from the request.
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    model.Email = context.Request["Email"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Profession = context.Request["Profession"].ToString();
                    model.QQ = context.Request["QQ"].ToString();
                    model.Sex = Convert.ToInt32(context.Request["Sex"]);
                    model.Tel = context.Request["Tel"].ToString();


                    if (Rep_ClientInfo.Add(model))
                    {
                        // status y marks success and n failure; info carries the message text
                        // shown to the user.
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                    
                }
                //建档行车
                else if (context.Request["type"].ToString() == "MakeCustomerProfile")
                {
                    // Same mapping as AddCustomer except that Car_ID is read from car.
                    Auto_Client_Info model = new Auto_Client_Info();
                    model.Address = context.Request["Address"].ToString();
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Bei_Zhu = context.Request["Bei_Zhu"].ToString();
                    model.Car_ID = Convert.ToInt32(context.Request["car"].ToString());
                    model.City_ID = context.Request.Form["City"].ToString();
                    model.Compay_ID = Compay_ID;
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    model.Email = context.Request["Email"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Profession = context.Request["Profession"].ToString();
                    model.QQ = context.Request["QQ"].ToString();
                    model.Sex = Convert.ToInt32(context.Request["Sex"]);
                    model.Tel = context.Request["Tel"].ToString();


                    // Dealer_Make runs only after the client is added, so a failure answer from it
                    // follows a client record that already exists; both failure paths send the
                    // same message, so the caller cannot tell which step failed.
                    if (Rep_ClientInfo.Add(model))
                    {
                        // Bao_Min_ID names the entry marked through the Tg_BM repository; a
                        // missing value converts to 0.
                        if (Rep_BM.Dealer_Make(Convert.ToInt32(context.Request["Bao_Min_ID"])))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                    
                }
                //建档代驾
                else if (context.Request["type"].ToString() == "MakeCustomerProfileDriver")
                {
                    Auto_Client_Info model = new Auto_Client_Info();
                    model.Address = context.Request["Address"].ToString();
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Bei_Zhu = context.Request["Bei_Zhu"].ToString();
                    model.Car_ID = Convert.ToInt32(context.Request["car"].ToString());
                    model.City_ID = context.Request.Form["City"].ToString();
                    model.Compay_ID = Compay_ID;
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    model.Email = context.Request["Email"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Profession = context.Request["Profession"].ToString();
                    model.QQ = context.Request["QQ"].ToString();
                    model.Sex = Convert.ToInt32(context.Request["Sex"]);
                    model.Tel = context.Request["Tel"].ToString();


                    if (Rep_ClientInfo.Add(model))
                    {
                        // Driver_ID selects the driver record marked after the client is added; a
                        // missing value converts to 0.
                        if (Rep_Driver.Dealer_Make(Convert.ToInt32(context.Request["Driver_ID"])))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                //编辑
                else if (context.Request["type"].ToString() == "Edit")
                {
                    // The record passed to Update is built entirely from the request, with
                    // Create_Time also set to the current time.
                    Auto_Client_Info model = new Auto_Client_Info();
                    model.Address = context.Request["Address"].ToString();
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Bei_Zhu = context.Request["Bei_Zhu"].ToString();
                    // Client_ID identifies the record to update; a missing value converts to 0.
                    model.Client_ID = Convert.ToInt32(context.Request["Client_ID"]);
                    model.Car_ID = Convert.ToInt32(context.Request["car"].ToString());
                    model.City_ID = context.Request.Form["City"].ToString();
                    model.Compay_ID = Compay_ID;
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    model.Email = context.Request["Email"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Profession = context.Request["Profession"].ToString();
                    model.QQ = context.Request["QQ"].ToString();
                    model.Sex = Convert.ToInt32(context.Request["Sex"]);
                    model.Tel = context.Request["Tel"].ToString();


                    if (Rep_ClientInfo.Update(model))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //建档询价
                else if (context.Request["type"].ToString() == "MakeInquiry")
                {
                    Auto_Client_Info model = new Auto_Client_Info();
                    model.Address = context.Request["Address"].ToString();
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Bei_Zhu = context.Request["Bei_Zhu"].ToString();
                    model.Car_ID = Convert.ToInt32(context.Request["car"].ToString());
                    model.City_ID = context.Request.Form["City"].ToString();
                    model.Compay_ID = Compay_ID;
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    model.Email = context.Request["Email"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Profession = context.Request["Profession"].ToString();
                    model.QQ = context.Request["QQ"].ToString();
                    model.Sex = Convert.ToInt32(context.Request["Sex"]);
                    model.Tel = context.Request["Tel"].ToString();


                    if (Rep_ClientInfo.Add(model))
                    {
                        // Order_ID names the order marked once the client has been added; a
                        // missing value converts to 0.
                        if (Rep.Dealer_Make(Convert.ToInt32(context.Request["Order_ID"])))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                        
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                    
                }
                //搜索
                else if (context.Request["type"].ToString() == "Search")
                {
                    // Name and Tel are required, as ToString on a missing value throws; the two
                    // dates are optional.
                    string Name = context.Request["Name"].ToString();
                    string Tel = context.Request["Tel"].ToString();
                    DateTime Endtime = new DateTime();
                    // An empty string gives DateTime.MinValue as the no-date value; a missing
                    // parameter is null, which is not equal to "", and Convert.ToDateTime(null)
                    // also returns DateTime.MinValue, so both end the same. Text that is not a
                    // date throws FormatException.
                    if (context.Request["Endtime"] != "")
                    {
                        Endtime = Convert.ToDateTime(context.Request["Endtime"]);
                    }
                    else
                    {
                        Endtime = DateTime.MinValue;
                    }
                    DateTime begintime = new DateTime();
                    if (context.Request["begintime"] != "")
                    {
                        begintime = Convert.ToDateTime(context.Request["begintime"]);
                    }
                    else
                    {
                        begintime = DateTime.MinValue;
                    }
                    // The first argument is the literal 1, whereas the list branch passes the
                    // requested pageindex.
                    context.Response.Write(Rep_ClientInfo.Sele_Admin_Search(1, Compay_ID, Name, Tel, begintime, Endtime));
                }
                //导出
                else if (context.Request["type"].ToString() == "Export")
                {
                    GC.Collect();
                    string Name = context.Request["Name"].ToString();
                    string Tel = context.Request["Tel"].ToString();
                    DateTime Endtime = new DateTime();
                    if (context.Request["Endtime"] != "")
                    {
                        Endtime = Convert.ToDateTime(context.Request["Endtime"]);
                    }
                    else
                    {
                        Endtime = DateTime.MinValue;
                    }
                    DateTime begintime = new DateTime();
                    if (context.Request["begintime"] != "")
                    {
                        begintime = Convert.ToDateTime(context.Request["begintime"]);
                    }
                    else
                    {
                        begintime = DateTime.MinValue;
                    }
                    // Takes the same filters as Search but no leading number and returns the
                    // matching records as a list.
                    List<Auto_Client_Info> list =Rep_ClientInfo.Sele_Admin_Search_Export(Compay_ID, Name, Tel, begintime, Endtime);
                    object missingType = System.Reflection.Missing.Value;
                    // A COM object is created from the given class id and cast to the Excel
                    // Application interface, so that COM class must be registered on the server;
                    // each export starts its own instance.
                    Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    excel.Workbooks.Add(missingType);
                    // COM collections are 1-based, so [1] is the first sheet of the workbook just
                    // added.
                    Microsoft.Office.Interop.Excel.Worksheet CurSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.Worksheets[1];
                    int PageCount_C = 2;
                    int PageCount_L = list.Count;
                    // Row 0 holds the two headers and rows 1 to Count hold one client each; with 3
                    // clients the array is 4 by 2.
                    object[,] PageArray = new object[PageCount_L + 1, PageCount_C]; //创建窗体数据
                    PageArray[0, 0] = "姓名";
                    PageArray[0, 1] = "电话";
                    int L = 1;//当前行
                    foreach (Auto_Client_Info ClientInfo in list)
                    {
                        PageArray[L, 0] = ClientInfo.Name;
                        PageArray[L, 1] = ClientInfo.Tel;
                        L++;
                    }
                    CurSheet.Name = "客户档案";
                    // Cells are 1-based, so the range runs from row 1, column 1 to row Count+1,
                    // column 2; for 3 clients that is A1:B4, matching the array, and with no
                    // clients only the header row A1:B1.
                    Microsoft.Office.Interop.Excel.Range _range = CurSheet.Range[CurSheet.Cells[1, 1], CurSheet.Cells[PageCount_L + 1, PageCount_C]];
                    // Writing the whole array in one set_Value call fills the range in a single
                    // COM call instead of one per cell.
                    _range.set_Value(System.Reflection.Missing.Value, PageArray);
                    Microsoft.Office.Interop.Excel.Workbook CurBook = excel.Workbooks[1];
                    CurBook.RefreshAll();
                    DateTime date = DateTime.Now;
                    // The timestamp runs down to milliseconds, so saves at least a millisecond
                    // apart get different file names.
                    string brand = (date.ToString("yyyyMMddHHmmssfff") + "_用户资料.xls");
                    // SaveAs writes to a fixed folder on the server's own disk; the file is not
                    // sent in the response, which only carries the JSON below.
                    CurBook.SaveAs("D:\\Documents and Settings\\Administrator\\桌面\\" + brand, missingType, missingType, missingType, missingType, missingType, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, missingType, missingType, missingType, missingType, missingType);
                    // Dispose must come after SaveAs, because it closes the workbook without
                    // saving.
                    this.Dispose(CurSheet, CurBook, excel);
                    // Written after Dispose, so any error text Dispose writes appears ahead of
                    // this JSON in the same response.
                    context.Response.Write("{\"info\":\"导出成功\",\"status\":\"y\"}");

                }
            }
            //检测手机
            else if (context.Request["name"] != null && context.Request["name"].ToString() == "Tel")
            {
                
                // Check_Tel receives the param value; a true result is treated as the number
                // already being in use.
                if (Rep_ClientInfo.Check_Tel(context.Request["param"]))
                {
                    // This branch answers in plain text rather than JSON: y when the number is
                    // free, otherwise the message that it already exists.
                    context.Response.Write("该手机号码已经存在！！");
                }
                else
                {
                    context.Response.Write("y");
                }               
            }
        }

        /// <summary>
        /// 释放资源内存
        /// </summary>
        /// <param name="CurSheet"></param>
        /// <param name="CurBook"></param>
        /// <param name="CurExcel"></param>
        public  void Dispose(Microsoft.Office.Interop.Excel.Worksheet CurSheet, Microsoft.Office.Interop.Excel.Workbook CurBook, Microsoft.Office.Interop.Excel.Application CurExcel)
        {
            try
            {
                // Objects are released from the inside out: the sheet first, then the workbook it
                // belongs to, then the application.
                object optionalValue = Missing.Value;
                Marshal.ReleaseComObject(CurSheet);
                // Setting a parameter to null clears only this local copy; the caller's variables
                // still refer to the released wrappers.
                CurSheet = null;
                // false closes without saving; the file was already written by SaveAs.
                CurBook.Close(false, optionalValue, optionalValue);
                Marshal.ReleaseComObject(CurBook);
                CurBook = null;
                // Quit asks the Excel instance to exit before its wrapper is released.
                CurExcel.Quit();
                Marshal.ReleaseComObject(CurExcel);
                CurExcel = null;
                // Collecting and then waiting for finalizers lets any remaining runtime wrappers
                // for the COM objects be finalized before the method returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception err)
            {
                // Errors are written into the current response instead of being rethrown, so
                // ProcessRequest continues and still reports export success.
                HttpContext.Current.Response.Write("在释放Excel内存空间时发生了一个错误:" + err);
            }
            finally
            {
                // Runs whether or not the release succeeded and kills every process named Excel on
                // the machine, not only the instance this request started.
                foreach (System.Diagnostics.Process pro in System.Diagnostics.Process.GetProcessesByName("Excel"))
                    pro.Kill();
            }
            // Tells the runtime not to call a finalizer for this handler instance.
            GC.SuppressFinalize(this);
        }


    }
}
