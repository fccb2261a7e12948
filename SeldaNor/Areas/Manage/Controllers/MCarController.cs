/*
 * Streams a live progress page while copying car parameter data from a remote SOAP collection
 * service into the local Entity Framework database. The action first writes the GB2312 progress
 * template, then asks the service whether the site's host is registered and whether collection is
 * open. Data work runs only when the local tables agree on car numbers. It then takes one of two
 * paths: a paged copy of sixteen tables when Auto_Can_Shu is empty, or a replay of the service's
 * change queue otherwise. Each step is reported by writing and flushing a script call, and
 * GetTimeSpan formats the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Authorization;

using DoMain.Repository;
using DoMain.IRepository;
using Unity;
using Newtonsoft.Json;
using DoMain.Models;
using System.Data;
using System.Threading;
using DoMain.DB_Context;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;

using System.IO;


namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class MCarController : Controller
    {
        //采集车型信息

        public ActionResult Car_Caiji_Add()
        {
            // This context is used only to store the last queue entry after a first-run copy.
            Soltato_DB db = new Soltato_DB();
            // Registrations happen on every request against the shared container. Each call
            // replaces the same interface mapping.
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();//注册容器和类的映射关系
            // The queue repository resolved next is used only on the incremental path.
            // Get_Last_Entity gives the starting queue ID, Add stores rows fetched from the
            // service, Get_NO_Excute lists pending rows and Update(ID) marks one row executed.
            my_container.RegisterType<IRep_Cai_Ji_Car, Rep_Cai_Ji_Car>();
            // This resolves the concrete type, not the interface, so the mapping just registered
            // is not what builds this object.
            IRep_Cai_Ji_Car rep_Auto_Cai_Ji_Car = my_container.Resolve<Rep_Cai_Ji_Car>();//注入对象

            // The configuration repository is used only to read the site configuration once. If
            // Sele_Config returned null, the Site_Domain read further down would throw
            // NullReferenceException before any remote call.
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();

            // This repository drives both the branch choice and the reporting.
            // Check_Car_No_IS_Same gates all data work, Sele_All_Car_Count picks the full copy or
            // the queue replay and later supplies the final total, and Caiji_Dele carries out
            // queued deletes.
            IRep_Auto_Can_Shu rep_Auto_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();//模型参数

            // Every remote call below goes through this one client and identifies the site by
            // url.Host. Most replies are JSON strings deserialized with Json.NET,
            // Get_paragraph_Count is used directly as an int, and Get_Car_Entity_list is split on
            // '^' before parsing.
            SeldaNor.Server_Caiji.Brand_CaijiSoapClient ws = new Server_Caiji.Brand_CaijiSoapClient();
            // The site configuration supplies the domain that identifies this site to the remote
            // service on every call below.
            Auto_Sys_Config mode_Config = rep_Auto_Sys_Config.Sele_Config();

            //运行时间
            DateTime dt_begin = DateTime.Now;
            // dt_end is set again just before each SetTimeInfo message, so this first value is
            // never reported. dt_begin stays fixed, so every elapsed time shown is measured from
            // the start of the request, including the template read and the service checks.
            DateTime dt_end = DateTime.Now;

            //显示数据采集窗口
            string file_path = Server.MapPath("~/common/Process_Bar/Car_Precess_Bar.htm");
            // The progress page template is stored as GB2312. Reading it with another encoding
            // would garble its Chinese text.
            StreamReader f = new StreamReader(file_path, System.Text.Encoding.GetEncoding("gb2312"));
            // The template is read fully into one string and written out in one piece, so the
            // browser receives the whole page head before the first progress script.
            string html = f.ReadToEnd();
            // Closing the reader right after ReadToEnd releases the template file before the
            // long-running work starts, instead of holding it open for the whole request.
            f.Close();
            // The template is written and flushed before any work starts, so the browser has
            // BeginTrans, EndTrans, SetPorgressBar and SetTimeInfo defined before the first script
            // tag arrives.
            Response.Write(html);
            // After this first Flush, the status line and headers have been sent. From here on the
            // action can no longer redirect or change the status code, and every later outcome,
            // including failures, can only be reported by writing more script into the page.
            Response.Flush();
            // Site_Domain must be an absolute URI, or the Uri constructor throws before any
            // service call. Only its Host part is sent to the service.
            Uri url = new Uri(mode_Config.Site_Domain);//取客户端绑定的域名


            // result is a reusable buffer. Each message is built as a complete script element,
            // then written and flushed on its own, so the browser can run it as soon as it arrives
            // and not only when the page ends.
            string result = "<script>BeginTrans('采集即将开始，请稍等！');</script>";
            //不让进度条提示采集速度太快
            Response.Write(result);
            // Without a Flush after each Write, ASP.NET would buffer the snippets, and the user
            // would see nothing until the whole run finished.
            Response.Flush();
            // The short sleeps after a flush space out the progress messages, as the repeated
            // comment says.
            Thread.Sleep(10);

            //判断域名注册状态
            Caiji_Message sc = JsonConvert.DeserializeObject<Caiji_Message>(ws.Check_User(url.Host.ToString()));
            // Only the exact status string "n" stops the run here, and any other value goes on to
            // the closed-collection check. The host sent is the one parsed from Site_Domain, not
            // the host of the current request, so the configured domain is what the service
            // checks.
            if (sc.Status == "n")
            {
                // The service message is placed inside a single-quoted JavaScript string, so a
                // quote in it ends the string early.
                result = "<script>alert('" + sc.Message + "');</script>";
                // The message is written without a Flush, so it stays buffered together with the
                // window-closing script that follows.
                Response.Write(result);
                // This script clears window.opener and then closes the progress window. Unlike the
                // closed-collection path, it is not followed by Flush or Close, so it goes out
                // together with whatever the returned view renders.
                Response.Write("<script>window.opener=null;window.close();</script>"); 
                // The view is returned after raw output has already been written and flushed, so
                // the rendered view is appended to the streamed page.
                return View();
            }

            //开始检测数据采集是否关闭
            Caiji_Message check_caiji = JsonConvert.DeserializeObject<Caiji_Message>(ws.Check_Brand_If_Close("car", url.Host.ToString()));
            // When collection is closed, the page is closed after a one-second pause so the
            // message can be read.
            if (check_caiji.Status == "n")
            {
                // The closed-collection message is shown through BeginTrans. Like the alert above,
                // it sits inside a single-quoted script string built by concatenation.
                result = "<script>BeginTrans('" + check_caiji.Message + "');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                // This flush comes before the one-second pause, so the message is already visible
                // while the thread sleeps.
                Response.Flush();
                Thread.Sleep(1000);
                // The closing script is flushed on its own before the response is closed, so the
                // browser receives it even though nothing else follows.
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                // This path closes the response, unlike the registration failure above. The view
                // returned on the next line therefore adds nothing that reaches the browser.
                Response.Close();
                // Returning here skips every data step, so no local table is touched when
                // collection is closed.
                return View();
            }

            // By this point both service checks have passed. This message only tells the user that
            // the analysis step has started.
            result = "<script>BeginTrans('采集即将开始，分析中......');</script>";
            //不让进度条提示采集速度太快
            Response.Write(result);
            Response.Flush();
            // This 200 ms pause, like the other short sleeps, only delays the next message. It
            // also counts toward the elapsed time reported at the end.
            Thread.Sleep(200);
            // page_count is shared by both paths. In the incremental path it holds the number of
            // queued rows.
            int page_count = 0;



            //参数是否统一
            if (rep_Auto_Can_Shu.Check_Car_No_IS_Same()== true)
            {

            // An empty Auto_Can_Shu table selects the full paged copy. Any existing row selects
            // the incremental queue replay in the else branch.
            if (rep_Auto_Can_Shu.Sele_All_Car_Count() == 0)//判断数据库是否为空 此时为第一段数据采集
            {


                // DateTime is immutable, so calling ToLocalTime without assigning the result
                // changes nothing.
                DateTime dt = DateTime.Now;
                dt.ToLocalTime();



                // The first-run branch announces itself with two messages before any service call.
                // The user sees them even if Get_Last_Cai_Ji_Car or Get_paragraph_Count then
                // throws.
                result = "<script>BeginTrans('第一段采集，数据量较大，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                Thread.Sleep(100);

                // The Auto_Can_Shu pass runs first. Its local row count is also what selects this
                // branch, so until at least one of its pages is saved, a new request would take
                // the full-copy path again.
                result = "<script>BeginTrans('开始采集Auto_Can_Shu表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                // The pause comes before the first data request, so the two announcement messages
                // are shown in turn and do not arrive in the same flush.
                Thread.Sleep(100);


                // The service's last queue entry is fetched before the copy starts. After the copy
                // it is stored locally as executed, so the next incremental run starts from its ID
                // and does not replay changes already in the copy.
                Cai_Ji_Car mode_Car = JsonConvert.DeserializeObject<Cai_Ji_Car>(ws.Get_Last_Cai_Ji_Car(url.Host.ToString()));
                // One page count serves every table below. Each table is read in pages 1 to
                // page_sum, so a table with more pages than Auto_Can_Shu is cut short and one with
                // fewer gets empty pages.
                int page_sum = ws.Get_paragraph_Count(url.Host.ToString());
                // One context serves the whole first-run copy. Its tracked entities build up
                // across every page and table, because nothing detaches them after each save.
                Soltato_DB db_Can_Shu = new Soltato_DB();
                // Change detection is off because every entity's state is set explicitly. This
                // avoids an O(n) scan on each Add as the context grows.
                db_Can_Shu.Configuration.AutoDetectChangesEnabled = false;
                // Pages are numbered from 1 to page_sum inclusive. If page_sum is 0 or negative,
                // no loop body runs and nothing is saved, but the action still prints every
                // per-table end message and the final total.
                for (int i = 1; i <= page_sum; i++)
                {
                    // Rows are deserialized straight into the local entity type, so the service's
                    // JSON member names must match Auto_Can_Shu's properties. By default Json.NET
                    // ignores unknown members and leaves missing ones at their default values. A
                    // reply of the JSON literal null makes list_mode null, and the foreach below
                    // then throws NullReferenceException.
                    List<Auto_Can_Shu> list_mode = JsonConvert.DeserializeObject<List<Auto_Can_Shu>>(ws.Caiji_Car_initialize(url.Host.ToString(), "auto_can_shu", i));

                    // page_count is reset to 0 on every pass, so the check below sets 100 only
                    // when page_sum is 1. Otherwise the percent comes from i / page_sum, which is
                    // 100 on the last page anyway. For example, page 3 of 4 gives 75.
                    page_count = 0;
                    // y is the percentage passed to SetPorgressBar, and it is recomputed for each
                    // table. The bar therefore climbs to 100 once per table, not once for the
                    // whole copy. For example, with page_sum = 3 the Auto_Can_Shu pass reports
                    // about 33.33, 66.67 and 100, and the Auto_An_Quan pass then starts again at
                    // about 33.33.
                    double y = 0;

                    // This gives the percent complete after page i. For example, i = 2 with
                    // page_sum = 8 gives 25.
                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }

                    // An empty page adds nothing, so the SaveChanges call below returns 0 and the
                    // else branch runs for that page, just as it would for a save that wrote no
                    // rows for any other reason.
                    foreach (Auto_Can_Shu item in list_mode)
                    {

                        // DbSet.Add also puts untracked entities reachable from the row into the
                        // Added state. A filled Auto_Fa_Dong_Ji reference on an Auto_Can_Shu row
                        // would therefore be inserted with it, since the copy has no separate
                        // engine-table pass.
                        db_Can_Shu.Auto_CanShus.Add(item);
                        // Setting Added explicitly makes each row an INSERT even though change
                        // detection is off.
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    // This message is sent before SaveChanges. The page shows the batch as started
                    // even when the save that follows throws and ends the request.
                    result = "<script>EndTrans('开始采集Auto_Can_Shu表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    //写入数据库操作
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        // The three script arguments are a label, the page number and the
                        // percentage, all as quoted strings. y.ToString() uses the server's
                        // current culture, so in a culture with a comma decimal separator page 1
                        // of 3 is sent as 33,3333333333333 instead of 33.3333333333333.
                        result = "<script>SetPorgressBar('Auto_Can_Shu表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        // Only a SaveChanges that returns 0 lands here. A save that throws does
                        // not, because nothing catches it, and the exception ends the action with
                        // the progress page left part-way through.
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        // The failure message is flushed before the timing line, so the page shows
                        // the failure even if later output is lost.
                        Response.Flush();

                        // The elapsed time reported in this failure branch covers everything up to
                        // the failed page, not the whole copy.
                        dt_end = DateTime.Now;
                        // GetTimeSpan truncates TotalHours and appends the minute and second
                        // components. For example, a run from 10:00:00 to 11:05:07 is reported as
                        // 1小时5分7秒, and one lasting 25 h 30 min as 25小时30分0秒.
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        // This Flush is the last output of the failure branch that can reach the
                        // browser before the Close on the next line.
                        Response.Flush();
                        // Closing the response ends output to the browser, but the loop keeps
                        // running. Any later Response.Write goes to a closed response.
                        Response.Close();
                    }


                }


                // This end message is written for every table pass, whatever happened inside its
                // loop, including when an earlier page took the failure branch.
                result = "<script>EndTrans('Auto_Can_Shu表采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();


                // Each table pass begins with its own BeginTrans message, while the per-page
                // messages inside the loops use EndTrans.
                result = "<script>BeginTrans('开始采集Auto_An_Quan表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                // The return value is discarded. page_sum keeps the count fetched for
                // Auto_Can_Shu.
                ws.Get_paragraph_Count(url.Host.ToString());
                // The Auto_An_Quan pass reuses the same db_Can_Shu context. After each successful
                // save, Entity Framework moves the saved rows from Added to Unchanged, so each
                // SaveChanges inserts only the rows staged for the current page.
                for (int i = 1; i <= page_sum; i++)
                {
                    // The table name is passed as a string. It must match what the service
                    // accepts, and this and later tables use a different letter case from
                    // "auto_can_shu" above.
                    List<Auto_An_Quan> list_mode = JsonConvert.DeserializeObject<List<Auto_An_Quan>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_An_Quan", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_An_Quan item in list_mode)
                    {
                        // Entities from earlier tables are still tracked here, so this save also
                        // covers anything still pending on the shared context.
                        db_Can_Shu.Auto_AnQuans.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_An_Quan表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // SaveChanges returns the number of state entries written. A page of n rows
                    // normally returns n here, or more if the rows bring related entities along,
                    // and 0 only when the page staged nothing.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_An_Quan表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }


                }

                //安全表写完
                result = "<script>EndTrans('Auto_An_Quan表数据采集结束！');</script>";//安全表数据采集结束
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();




                //写变速箱表数据
                result = "<script>BeginTrans('开始采集Auto_Bian_Su_Xiang表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                for (int i = 1; i <= page_sum; i++)
                {
                    // The table-name string and the entity type must describe the same table.
                    // Json.NET raises no error when a reply has another shape; unmatched members
                    // are simply dropped and the rest are left at their default values.
                    List<Auto_Bian_Su_Xiang> list_mode = JsonConvert.DeserializeObject<List<Auto_Bian_Su_Xiang>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Bian_Su_Xiang", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Bian_Su_Xiang item in list_mode)
                    {
                        db_Can_Shu.Auto_BianSuXiangs.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Bian_Su_Xiang表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // The progress and failure handling for Auto_Bian_Su_Xiang is the same as in
                    // the earlier passes. Only the table name in the messages and the DbSet
                    // differ.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Bian_Su_Xiang表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }

                result = "<script>EndTrans('Auto_Bian_Su_Xiang表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                result = "<script>BeginTrans('开始采集Auto_Bo_Li表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();


                for (int i = 1; i <= page_sum; i++)
                {
                    // Each pass calls Caiji_Car_initialize once per page, so the first-run copy
                    // makes 16 × page_sum data requests. With page_sum = 20, that is 320 round
                    // trips before the status update.
                    List<Auto_Bo_Li> list_mode = JsonConvert.DeserializeObject<List<Auto_Bo_Li>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Bo_Li", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Bo_Li item in list_mode)
                    {
                        db_Can_Shu.Auto_BoLis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Bo_Li表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // Because every earlier save in the shared context succeeded or threw, nothing
                    // from earlier tables is still pending when this Auto_Bo_Li save runs.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Bo_Li表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Bo_Li表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();


                //写入操控表表
                for (int i = 1; i <= page_sum; i++)
                {
                    // Unlike the other passes, the Auto_Cao_Kong pass writes its BeginTrans
                    // message inside the loop, once per page. There is no single start message
                    // before this loop, and each page is announced just before it is fetched.
                    result = "<script>BeginTrans('Auto_Cao_Kong表开始第" + i + "段采集，请耐心等待......');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();

                    // As in the other passes, the page number i is sent unchanged, so the service
                    // must count pages from 1 for this table too.
                    List<Auto_Cao_Kong> list_mode = JsonConvert.DeserializeObject<List<Auto_Cao_Kong>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Cao_Kong", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Cao_Kong item in list_mode)
                    {
                        db_Can_Shu.Auto_CaoKongs.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Cao_Kong表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // A page failure here closes the response, but the remaining Auto_Cao_Kong
                    // pages and every later table pass still run and save their rows.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Cao_Kong表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }


                }
                result = "<script>EndTrans('Auto_Cao_Kong表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入车轮表
                result = "<script>BeginTrans('开始采集Auto_Che_Lun表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                for (int i = 1; i <= page_sum; i++)
                {
                    // y and page_count are recomputed from scratch for each page. Nothing carries
                    // between pages except the tracked rows in db_Can_Shu and the page number i.
                    List<Auto_Che_Lun> list_mode = JsonConvert.DeserializeObject<List<Auto_Che_Lun>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Che_Lun", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }

                    foreach (Auto_Che_Lun item in list_mode)
                    {
                        db_Can_Shu.Auto_CheLuns.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Che_Lun表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // The progress label names the table and the batch number within it, so the
                    // user can tell which table a failure belonged to.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Che_Lun表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }


                }
                result = "<script>EndTrans('Auto_Che_Lun表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入车身表
                result = "<script>BeginTrans('开始采集Auto_Che_Sheng表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    // url.Host is read from the Uri built once at the start. A change to
                    // Site_Domain during the run does not affect the host sent on later requests.
                    List<Auto_Che_Sheng> list_mode = JsonConvert.DeserializeObject<List<Auto_Che_Sheng>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Che_Sheng", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Che_Sheng item in list_mode)
                    {
                        // Auto_CheShengs is the DbSet for Auto_Che_Sheng. Every pass must pair its
                        // deserialized type with the matching set, or Entity Framework rejects the
                        // Add.
                        db_Can_Shu.Auto_CheShengs.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Che_Sheng表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Che_Sheng表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Che_Sheng表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入灯光表
                result = "<script>BeginTrans('开始采集Auto_Deng_Guang表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Deng_Guang> list_mode = JsonConvert.DeserializeObject<List<Auto_Deng_Guang>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Deng_Guang", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Deng_Guang item in list_mode)
                    {
                        db_Can_Shu.Auto_DengGuangs.Add(item);
                        // Entry(item) on an entity that Add has just tracked returns its existing
                        // entry. Setting Added again keeps the same insert and creates no second
                        // copy.
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Deng_Guang表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // A 0 from this save means this Auto_Deng_Guang page staged no rows, which
                    // usually means the service sent an empty list for it.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Deng_Guang表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Deng_Guang表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入底盘表
                result = "<script>BeginTrans('开始采集Auto_Di_Pan表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Di_Pan> list_mode = JsonConvert.DeserializeObject<List<Auto_Di_Pan>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Di_Pan", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Di_Pan item in list_mode)
                    {
                        db_Can_Shu.Auto_DiPans.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Di_Pan表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // The i in the progress text is the page within this table, not the overall
                    // position in the copy, so it restarts at 1 for every table.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Di_Pan表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }

                }
                result = "<script>EndTrans('Auto_Di_Pan表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入电动机表
                result = "<script>BeginTrans('开始采集Auto_Dian_Dong_Ji表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    // The table name passed to the service for this pass keeps the underscores of
                    // the entity type name, like the other passes after the first.
                    List<Auto_Dian_Dong_Ji> list_mode = JsonConvert.DeserializeObject<List<Auto_Dian_Dong_Ji>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Dian_Dong_Ji", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Dian_Dong_Ji item in list_mode)
                    {
                        // This DbSet is named Auto_Dian_Dong_Ji, the same as its entity type,
                        // unlike the plural-style names of the other sets. The queue-replay
                        // branches use the same property.
                        db_Can_Shu.Auto_Dian_Dong_Ji.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Dian_Dong_Ji表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Dian_Dong_Ji表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }

                }
                result = "<script>EndTrans('Auto_Dian_Dong_Ji表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入多媒体表
                result = "<script>BeginTrans('开始采集Auto_Duo_Mei_Ti表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    // If the service has fewer Auto_Duo_Mei_Ti pages than page_sum, the later
                    // pages come back empty and take the failure branch, which closes the
                    // response.
                    List<Auto_Duo_Mei_Ti> list_mode = JsonConvert.DeserializeObject<List<Auto_Duo_Mei_Ti>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Duo_Mei_Ti", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Duo_Mei_Ti item in list_mode)
                    {
                        db_Can_Shu.Auto_DuoMeiTis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Duo_Mei_Ti表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // Each successful save here advances the bar for this table only. There is no
                    // overall percentage across the sixteen passes.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Duo_Mei_Ti表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Duo_Mei_Ti表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入高科技表
                result = "<script>BeginTrans('开始采集Auto_Gao_Ke_Ji表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    // Auto_Gao_Ke_Ji gets its own table pass here. In the queue replay its row is
                    // read from segment 12.
                    List<Auto_Gao_Ke_Ji> list_mode = JsonConvert.DeserializeObject<List<Auto_Gao_Ke_Ji>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Gao_Ke_Ji", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Gao_Ke_Ji item in list_mode)
                    {
                        // Rows are staged one at a time and written together by the single
                        // SaveChanges after the loop, so a page is inserted as one batch.
                        db_Can_Shu.Auto_GaoKeJis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Gao_Ke_Ji表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Gao_Ke_Ji表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Gao_Ke_Ji表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入空调表
                result = "<script>BeginTrans('开始采集Auto_Kong_Tiao表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Kong_Tiao> list_mode = JsonConvert.DeserializeObject<List<Auto_Kong_Tiao>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Kong_Tiao", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Kong_Tiao item in list_mode)
                    {
                        db_Can_Shu.Auto_KongTiaos.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Kong_Tiao表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        // For page 2 of 6 the bar receives 33.3333333333333, and for page 6 it
                        // receives exactly 100 from the division itself.
                        result = "<script>SetPorgressBar('Auto_Kong_Tiao表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Kong_Tiao表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入内部配置表
                result = "<script>BeginTrans('开始采集Auto_Nei_Pei_Zhi表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Nei_Pei_Zhi> list_mode = JsonConvert.DeserializeObject<List<Auto_Nei_Pei_Zhi>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Nei_Pei_Zhi", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Nei_Pei_Zhi item in list_mode)
                    {
                        db_Can_Shu.Auto_NeiPeiZhis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Nei_Pei_Zhi表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        // The Auto_Nei_Pei_Zhi progress call uses the same argument order as the
                        // other passes: label, page number, percentage.
                        result = "<script>SetPorgressBar('Auto_Nei_Pei_Zhi表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                result = "<script>EndTrans('Auto_Nei_Pei_Zhi表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入外部配置表
                result = "<script>BeginTrans('开始采集Auto_Wai_Pei_Zhi表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Wai_Pei_Zhi> list_mode = JsonConvert.DeserializeObject<List<Auto_Wai_Pei_Zhi>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Wai_Pei_Zhi", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Wai_Pei_Zhi item in list_mode)
                    {
                        db_Can_Shu.Auto_WaiPeiZhis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Wai_Pei_Zhi表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // The Auto_Wai_Pei_Zhi save is handled like every other page save. There is no
                    // retry, so a failed page stays missing locally.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Wai_Pei_Zhi表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }

                }

                result = "<script>EndTrans('Auto_Wai_Pei_Zhi表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                //写入座椅表
                result = "<script>BeginTrans('开始采集Auto_Zuo_Yi表数据，请耐心等待......');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();

                // Auto_Zuo_Yi is the last table pass and the last use of db_Can_Shu. The
                // queue-status save that follows uses the separate db context.
                for (int i = 1; i <= page_sum; i++)
                {
                    List<Auto_Zuo_Yi> list_mode = JsonConvert.DeserializeObject<List<Auto_Zuo_Yi>>(ws.Caiji_Car_initialize(url.Host.ToString(), "Auto_Zuo_Yi", i));

                    page_count = 0;
                    double y = 0;

                    y = Convert.ToDouble(i) / Convert.ToDouble(page_sum) * 100;

                    if (page_count == page_sum - 1)
                    {
                        y = 100;
                    }
                    foreach (Auto_Zuo_Yi item in list_mode)
                    {
                        db_Can_Shu.Auto_ZuoYis.Add(item);
                        db_Can_Shu.Entry(item).State = EntityState.Added;
                    }
                    result = "<script>EndTrans('开始采集Auto_Zuo_Yi表第" + i + "批次数据……');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // After this final batch, no more rows are added to db_Can_Shu in this
                    // request.
                    if (db_Can_Shu.SaveChanges() > 0)
                    {
                        result = "<script>SetPorgressBar('Auto_Zuo_Yi表第" + i + "批次采集>>共" + page_sum.ToString() + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        Response.Write(result);
                        Response.Flush();
                    }
                    else
                    {
                        result = "<script>EndTrans('车型数据采集失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();

                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                // This per-table end message is followed directly by the overall end message, with
                // no pause between them.
                result = "<script>EndTrans('Auto_Zuo_Yi表数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();


                // This overall end message appears once all sixteen passes have run, however many
                // pages took the failure branch.
                result = "<script>EndTrans('车型数据采集结束！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();


                // The pause keeps the final messages from arriving in the same flush as the last
                // page update.
                Thread.Sleep(500);
                // The status update step runs after the data copy, so a service queue entry is
                // stored only after every table pass has been tried.
                result = "<script>EndTrans('开始更新品牌采集状态……');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                // Like the other short sleeps, this pause only spaces the messages on the page.
                Thread.Sleep(200);
                //页面采集状态开始更新
                if (mode_Car != null)
                {
                    // Storing this entry as already executed keeps Get_NO_Excute from replaying it
                    // over data the full copy already contains.
                    mode_Car.If_execute = true;
                    // This uses the first context db, not the copy context, so the status save is
                    // separate from the table data.
                    db.Cai_Ji_Cars.Add(mode_Car);

                    // Nothing else has been added to db in this request, so this SaveChanges
                    // writes only the queue entry and normally returns 1.
                    if (db.SaveChanges() > 0)
                    {
                        result = "<script>EndTrans('车型采集状态更新成功！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(200);
                    }
                    else
                    {
                        // A failed status save only changes the message. The copied table data
                        // stays in place, and the run still ends with the success total below.
                        result = "<script>EndTrans('车型采集状态更新失败！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(200);
                    }
                }
                else
                {
                    // With no last entry from the service, nothing is stored, and the same success
                    // text is shown as when the save succeeds. The next run then finds no local
                    // queue row and asks the service for the queue from ID 0.
                    result = "<script>EndTrans('车型采集状态更新成功！');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    Thread.Sleep(200);
                }


                // This re-reads the local count after the copy as the number of cars collected.
                result = "<script>EndTrans('恭喜！共有" + rep_Auto_Can_Shu.Sele_All_Car_Count().ToString() + "条车型数据采集成功！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                // The total comes from Sele_All_Car_Count after all passes, so it counts the local
                // Auto_Can_Shu rows, not rows in the other tables.
                Response.Flush();

                // The one-second pause lets the total be read before the timing line and the Close
                // that follow.
                Thread.Sleep(1000);
                dt_end = DateTime.Now;
                result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                Response.Close();
            }
            else
            {

                // ToLocalTime returns a new value that is discarded here, so dt is unchanged.
                DateTime dt = DateTime.Now;
                dt.ToLocalTime();


                // This branch runs whenever Auto_Can_Shu already has rows, whether they came from
                // an earlier full copy or from earlier replays.
                result = "<script>EndTrans('开始采集车型更新状态……');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                Response.Flush();
                Thread.Sleep(200);

                //1、判断数据是否为空，是否执行了生产，是在分段采集，否则为增量采集
                Cai_Ji_Car mode_Car_Cai_Ji = rep_Auto_Cai_Ji_Car.Get_Last_Entity();//本地数据库获取最后一行数据
                // This empty list is replaced by the service reply in both branches below. If the
                // reply is the JSON literal null, list_Car_Cai_Ji becomes null and the Count check
                // throws.
                List<Cai_Ji_Car> list_Car_Cai_Ji = new List<Cai_Ji_Car>();

                if (mode_Car_Cai_Ji != null)
                {

                    // Only queue rows with an ID above the last local one are requested, so the
                    // local queue table must keep the service's IDs in ascending order.
                    list_Car_Cai_Ji = JsonConvert.DeserializeObject<List<Cai_Ji_Car>>(ws.Get_List_Car_Cai_Ji_By_Last_ID(mode_Car_Cai_Ji.ID, url.Host.ToString()));
                }
                else
                {

                    // With no local queue rows yet, 0 is passed as the starting ID, so the service
                    // returns the whole queue.
                    list_Car_Cai_Ji = JsonConvert.DeserializeObject<List<Cai_Ji_Car>>(ws.Get_List_Car_Cai_Ji_By_Last_ID(0, url.Host.ToString()));
                }

                // When the service returns no new queue rows, the else branch below still runs the
                // rows that are already queued locally but not executed.
                if (list_Car_Cai_Ji.Count > 0)
                {
                    // New queue rows are stored locally first. Execution then reads back every
                    // unexecuted row through Get_NO_Excute, which includes rows left over from
                    // earlier runs.
                    if (rep_Auto_Cai_Ji_Car.Add(list_Car_Cai_Ji) == true)
                    {
                        // Success here means only that the new queue rows were stored. No car data
                        // has changed yet.
                        result = "<script>EndTrans('车型更新状态采集成功！！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(200);
                        // Execution starts only after the new rows are stored, so rows fetched in
                        // this run are part of the Get_NO_Excute result below.
                        result = "<script>EndTrans('开始执行车型更新……');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(200);
                        // i counts processed queue rows. It is a double so the percentage division
                        // below stays in floating point.
                        double i = 0;
                        // This list holds every unexecuted row, not only the rows just fetched, so
                        // page_count can exceed list_Car_Cai_Ji.Count.
                        List<Cai_Ji_Car> list_Car_Cai_Ji_Excute = rep_Auto_Cai_Ji_Car.Get_NO_Excute();
                        page_count = list_Car_Cai_Ji_Excute.Count;
                        // Rows are executed in the order Get_NO_Excute returns them. When a queued
                        // add is followed by a queued update for the same car, the result depends
                        // on that order matching the queue order.
                        foreach (Cai_Ji_Car item in list_Car_Cai_Ji_Excute)
                        {

                            // Cai_Type is compared case-sensitively against "dele", "add" and
                            // "update". Any other value is skipped without being marked executed,
                            // but it still advances the progress counter.
                            if (item.Cai_Type == "dele")
                            {
                                // A delete is marked executed only when Caiji_Delete reports
                                // success. A failed delete stays queued and is retried by the next
                                // run.
                                if (rep_Auto_Can_Shu.Caiji_Dele(item.Car_ID))
                                {
                                    // Update(item.ID) uses the queue row's own ID, not Car_ID.
                                    // Only this one entry is marked executed, even when several
                                    // entries refer to the same car.
                                    rep_Auto_Cai_Ji_Car.Update(item.ID);
                                }
                            }
                            else if (item.Cai_Type == "add")
                            {
                                // Each queued add uses its own short-lived context, so entities
                                // tracked for one car are not carried into the next car's save.
                                using (Soltato_DB can_shu = new Soltato_DB())
                                {

                                    // The service returns one string for one Car_ID: per-table
                                    // JSON objects joined by '^'. At least 17 segments (index 0 to
                                    // 16) are expected, and fewer throws IndexOutOfRangeException.
                                    // A '^' inside any JSON value would shift every segment after
                                    // it.
                                    string[] zhfg = ws.Get_Car_Entity_list(item.Car_ID, url.Host.ToString()).Split('^');
                                    // A segment holding the JSON literal null deserializes to
                                    // null, and the matching Add below then throws
                                    // ArgumentNullException. Any exception here, including a JSON
                                    // parse error, has no catch and ends the whole action, leaving
                                    // the remaining queue rows for the next run.
                                    Auto_An_Quan mode_Auto_An = JsonConvert.DeserializeObject<Auto_An_Quan>(zhfg[0]);
                                    Auto_Bian_Su_Xiang mode_Auto_Bian_Su_Xiang = JsonConvert.DeserializeObject<Auto_Bian_Su_Xiang>(zhfg[1]);
                                    Auto_Bo_Li mode_Auto_Bo_Li = JsonConvert.DeserializeObject<Auto_Bo_Li>(zhfg[2]);
                                    Auto_Can_Shu mode_Auto_Can_Shu = JsonConvert.DeserializeObject<Auto_Can_Shu>(zhfg[3]);
                                    Auto_Cao_Kong mode_Auto_Cao_Kong = JsonConvert.DeserializeObject<Auto_Cao_Kong>(zhfg[4]);
                                    Auto_Che_Lun mode_Auto_Che_Lun = JsonConvert.DeserializeObject<Auto_Che_Lun>(zhfg[5]);
                                    Auto_Che_Sheng mode_Auto_Che_Sheng = JsonConvert.DeserializeObject<Auto_Che_Sheng>(zhfg[6]);
                                    Auto_Deng_Guang mode_Auto_Deng_Guang = JsonConvert.DeserializeObject<Auto_Deng_Guang>(zhfg[7]);
                                    Auto_Di_Pan mode_Auto_Di_Pan = JsonConvert.DeserializeObject<Auto_Di_Pan>(zhfg[8]);
                                    Auto_Dian_Dong_Ji mode_Auto_Dian_Dong_Ji = JsonConvert.DeserializeObject<Auto_Dian_Dong_Ji>(zhfg[9]);
                                    Auto_Duo_Mei_Ti mode_Auto_Duo_Mei_Ti = JsonConvert.DeserializeObject<Auto_Duo_Mei_Ti>(zhfg[10]);
                                    // Segment 11 of the split response is never read. The indexes
                                    // jump from 10 to 12, so the service's segment order must stay
                                    // fixed for every later index to land on the right table.
                                    Auto_Gao_Ke_Ji mode_Auto_Gao_Ke_Ji = JsonConvert.DeserializeObject<Auto_Gao_Ke_Ji>(zhfg[12]);
                                    // The segments that are read follow the entity names in
                                    // alphabetical order: 0 to 10 from Auto_An_Quan to
                                    // Auto_Duo_Mei_Ti, then 12 to 16 from Auto_Gao_Ke_Ji to
                                    // Auto_Zuo_Yi.
                                    Auto_Kong_Tiao mode_Auto_Kong_Tiao = JsonConvert.DeserializeObject<Auto_Kong_Tiao>(zhfg[13]);
                                    Auto_Nei_Pei_Zhi mode_Auto_Nei_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Nei_Pei_Zhi>(zhfg[14]);
                                    Auto_Wai_Pei_Zhi mode_Auto_Wai_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Wai_Pei_Zhi>(zhfg[15]);
                                    Auto_Zuo_Yi mode_Auto_Zuo_Yi = JsonConvert.DeserializeObject<Auto_Zuo_Yi>(zhfg[16]);


                                    // The order of these Add calls does not decide the SQL order.
                                    // Entity Framework orders the inserts by foreign-key
                                    // dependencies when SaveChanges runs.
                                    can_shu.Auto_AnQuans.Add(mode_Auto_An);
                                    can_shu.Entry(mode_Auto_An).State = EntityState.Added;

                                    can_shu.Auto_BianSuXiangs.Add(mode_Auto_Bian_Su_Xiang);
                                    can_shu.Entry(mode_Auto_Bian_Su_Xiang).State = EntityState.Added;

                                    can_shu.Auto_BoLis.Add(mode_Auto_Bo_Li);
                                    can_shu.Entry(mode_Auto_Bo_Li).State = EntityState.Added;


                                    can_shu.Auto_CanShus.Add(mode_Auto_Can_Shu);
                                    can_shu.Entry(mode_Auto_Can_Shu).State = EntityState.Added;

                                    can_shu.Auto_CaoKongs.Add(mode_Auto_Cao_Kong);
                                    can_shu.Entry(mode_Auto_Cao_Kong).State = EntityState.Added;

                                    can_shu.Auto_CheLuns.Add(mode_Auto_Che_Lun);
                                    can_shu.Entry(mode_Auto_Che_Lun).State = EntityState.Added;

                                    can_shu.Auto_CheShengs.Add(mode_Auto_Che_Sheng);
                                    can_shu.Entry(mode_Auto_Che_Sheng).State = EntityState.Added;

                                    can_shu.Auto_DengGuangs.Add(mode_Auto_Deng_Guang);
                                    can_shu.Entry(mode_Auto_Deng_Guang).State = EntityState.Added;

                                    can_shu.Auto_DiPans.Add(mode_Auto_Di_Pan);
                                    can_shu.Entry(mode_Auto_Di_Pan).State = EntityState.Added;

                                    can_shu.Auto_Dian_Dong_Ji.Add(mode_Auto_Dian_Dong_Ji);
                                    can_shu.Entry(mode_Auto_Dian_Dong_Ji).State = EntityState.Added;

                                    can_shu.Auto_DuoMeiTis.Add(mode_Auto_Duo_Mei_Ti);
                                    can_shu.Entry(mode_Auto_Duo_Mei_Ti).State = EntityState.Added;



                                    // The engine row has no segment of its own. It is taken from
                                    // the Auto_Fa_Dong_Ji property of the deserialized
                                    // Auto_Can_Shu, so that property must be filled in segment 3
                                    // or this Add gets a null entity.
                                    can_shu.Auto_FaDongJis.Add(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji);
                                    // mode_Auto_Can_Shu.Auto_Fa_Dong_Ji was already put in the
                                    // Added state as part of the graph when the Auto_Can_Shu was
                                    // added above. These two calls confirm that state and add no
                                    // second engine row.
                                    can_shu.Entry(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji).State = EntityState.Added;

                                    can_shu.Auto_GaoKeJis.Add(mode_Auto_Gao_Ke_Ji);
                                    can_shu.Entry(mode_Auto_Gao_Ke_Ji).State = EntityState.Added;

                                    can_shu.Auto_KongTiaos.Add(mode_Auto_Kong_Tiao);
                                    can_shu.Entry(mode_Auto_Kong_Tiao).State = EntityState.Added;

                                    can_shu.Auto_NeiPeiZhis.Add(mode_Auto_Nei_Pei_Zhi);
                                    can_shu.Entry(mode_Auto_Nei_Pei_Zhi).State = EntityState.Added;

                                    can_shu.Auto_WaiPeiZhis.Add(mode_Auto_Wai_Pei_Zhi);
                                    can_shu.Entry(mode_Auto_Wai_Pei_Zhi).State = EntityState.Added;

                                    can_shu.Auto_ZuoYis.Add(mode_Auto_Zuo_Yi);
                                    can_shu.Entry(mode_Auto_Zuo_Yi).State = EntityState.Added;

                                    // The queue row is marked executed only after this context
                                    // saves. If the save throws or writes nothing, the row stays
                                    // unexecuted and Get_NO_Excute returns it again.
                                    // A save that writes zero rows still counts toward the
                                    // progress bar and the final total.
                                    if (can_shu.SaveChanges() > 0)
                                    {
                                        // Marking the row executed is a separate repository call
                                        // after the save. If it fails, the car data is already
                                        // inserted, and the next run would try to insert the same
                                        // row again.
                                        rep_Auto_Cai_Ji_Car.Update(item.ID);
                                    }
                                }
                            }
                            else if (item.Cai_Type == "update")
                            {
                                using (Soltato_DB can_shu = new Soltato_DB())
                                {

                                    // The update branch fetches the same '^'-joined reply as the
                                    // add branch and reads the same segment indexes, so both
                                    // depend on one fixed segment layout from the service.
                                    string[] zhfg = ws.Get_Car_Entity_list(item.Car_ID, url.Host.ToString()).Split('^');
                                    Auto_An_Quan mode_Auto_An = JsonConvert.DeserializeObject<Auto_An_Quan>(zhfg[0]);
                                    Auto_Bian_Su_Xiang mode_Auto_Bian_Su_Xiang = JsonConvert.DeserializeObject<Auto_Bian_Su_Xiang>(zhfg[1]);
                                    Auto_Bo_Li mode_Auto_Bo_Li = JsonConvert.DeserializeObject<Auto_Bo_Li>(zhfg[2]);
                                    Auto_Can_Shu mode_Auto_Can_Shu = JsonConvert.DeserializeObject<Auto_Can_Shu>(zhfg[3]);
                                    Auto_Cao_Kong mode_Auto_Cao_Kong = JsonConvert.DeserializeObject<Auto_Cao_Kong>(zhfg[4]);
                                    Auto_Che_Lun mode_Auto_Che_Lun = JsonConvert.DeserializeObject<Auto_Che_Lun>(zhfg[5]);
                                    Auto_Che_Sheng mode_Auto_Che_Sheng = JsonConvert.DeserializeObject<Auto_Che_Sheng>(zhfg[6]);
                                    Auto_Deng_Guang mode_Auto_Deng_Guang = JsonConvert.DeserializeObject<Auto_Deng_Guang>(zhfg[7]);
                                    Auto_Di_Pan mode_Auto_Di_Pan = JsonConvert.DeserializeObject<Auto_Di_Pan>(zhfg[8]);
                                    Auto_Dian_Dong_Ji mode_Auto_Dian_Dong_Ji = JsonConvert.DeserializeObject<Auto_Dian_Dong_Ji>(zhfg[9]);
                                    Auto_Duo_Mei_Ti mode_Auto_Duo_Mei_Ti = JsonConvert.DeserializeObject<Auto_Duo_Mei_Ti>(zhfg[10]);
                                    Auto_Gao_Ke_Ji mode_Auto_Gao_Ke_Ji = JsonConvert.DeserializeObject<Auto_Gao_Ke_Ji>(zhfg[12]);
                                    Auto_Kong_Tiao mode_Auto_Kong_Tiao = JsonConvert.DeserializeObject<Auto_Kong_Tiao>(zhfg[13]);
                                    Auto_Nei_Pei_Zhi mode_Auto_Nei_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Nei_Pei_Zhi>(zhfg[14]);
                                    Auto_Wai_Pei_Zhi mode_Auto_Wai_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Wai_Pei_Zhi>(zhfg[15]);
                                    Auto_Zuo_Yi mode_Auto_Zuo_Yi = JsonConvert.DeserializeObject<Auto_Zuo_Yi>(zhfg[16]);


                                    // Add followed by setting the state to Modified turns the
                                    // insert into an UPDATE of every mapped column. Each
                                    // deserialized object therefore needs its primary key filled,
                                    // and columns missing from the JSON overwrite stored values
                                    // with defaults.
                                    can_shu.Auto_AnQuans.Add(mode_Auto_An);
                                    // Add first puts the whole reachable graph in the Added state,
                                    // and this line then changes only the root entity to Modified.
                                    // A related object not covered by one of the explicit Modified
                                    // lines below would still be inserted.
                                    can_shu.Entry(mode_Auto_An).State = EntityState.Modified;

                                    can_shu.Auto_BianSuXiangs.Add(mode_Auto_Bian_Su_Xiang);
                                    can_shu.Entry(mode_Auto_Bian_Su_Xiang).State = EntityState.Modified;

                                    can_shu.Auto_BoLis.Add(mode_Auto_Bo_Li);
                                    can_shu.Entry(mode_Auto_Bo_Li).State = EntityState.Modified;


                                    can_shu.Auto_CanShus.Add(mode_Auto_Can_Shu);
                                    can_shu.Entry(mode_Auto_Can_Shu).State = EntityState.Modified;

                                    can_shu.Auto_CaoKongs.Add(mode_Auto_Cao_Kong);
                                    can_shu.Entry(mode_Auto_Cao_Kong).State = EntityState.Modified;

                                    can_shu.Auto_CheLuns.Add(mode_Auto_Che_Lun);
                                    can_shu.Entry(mode_Auto_Che_Lun).State = EntityState.Modified;

                                    can_shu.Auto_CheShengs.Add(mode_Auto_Che_Sheng);
                                    can_shu.Entry(mode_Auto_Che_Sheng).State = EntityState.Modified;

                                    can_shu.Auto_DengGuangs.Add(mode_Auto_Deng_Guang);
                                    can_shu.Entry(mode_Auto_Deng_Guang).State = EntityState.Modified;

                                    can_shu.Auto_DiPans.Add(mode_Auto_Di_Pan);
                                    can_shu.Entry(mode_Auto_Di_Pan).State = EntityState.Modified;

                                    can_shu.Auto_Dian_Dong_Ji.Add(mode_Auto_Dian_Dong_Ji);
                                    can_shu.Entry(mode_Auto_Dian_Dong_Ji).State = EntityState.Modified;

                                    can_shu.Auto_DuoMeiTis.Add(mode_Auto_Duo_Mei_Ti);
                                    can_shu.Entry(mode_Auto_Duo_Mei_Ti).State = EntityState.Modified;



                                    // The engine row is also taken from the Auto_Can_Shu object
                                    // here and attached as Modified, so its key must match an
                                    // existing local row or the save fails with a concurrency
                                    // error.
                                    can_shu.Auto_FaDongJis.Add(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji);
                                    // If the Auto_Can_Shu segment carries no engine object, this
                                    // Add receives null and throws ArgumentNullException before
                                    // anything in this context is saved.
                                    can_shu.Entry(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji).State = EntityState.Modified;

                                    can_shu.Auto_GaoKeJis.Add(mode_Auto_Gao_Ke_Ji);
                                    can_shu.Entry(mode_Auto_Gao_Ke_Ji).State = EntityState.Modified;

                                    can_shu.Auto_KongTiaos.Add(mode_Auto_Kong_Tiao);
                                    can_shu.Entry(mode_Auto_Kong_Tiao).State = EntityState.Modified;

                                    can_shu.Auto_NeiPeiZhis.Add(mode_Auto_Nei_Pei_Zhi);
                                    can_shu.Entry(mode_Auto_Nei_Pei_Zhi).State = EntityState.Modified;

                                    can_shu.Auto_WaiPeiZhis.Add(mode_Auto_Wai_Pei_Zhi);
                                    can_shu.Entry(mode_Auto_Wai_Pei_Zhi).State = EntityState.Modified;

                                    can_shu.Auto_ZuoYis.Add(mode_Auto_Zuo_Yi);
                                    can_shu.Entry(mode_Auto_Zuo_Yi).State = EntityState.Modified;

                                    // As in the add branch, the queue row is marked executed
                                    // only after this context saves.
                                    if (can_shu.SaveChanges() > 0)
                                    {
                                        rep_Auto_Cai_Ji_Car.Update(item.ID);
                                    }
                                }
                            }


                            // This 20 ms pause runs once per queue row, whatever the row's type,
                            // so 500 pending rows add about 10 seconds to the reported time.
                            Thread.Sleep(20);
                            double y = 0;
                            // The percentage uses i before the increment. For example, with 4 rows
                            // the bar reports 0, 25, 50 and then 100, because the last row is
                            // forced to 100 by the check below.
                            y = Convert.ToDouble(i) / Convert.ToDouble(list_Car_Cai_Ji_Excute.Count) * 100;

                            // This forces 100 on the last row, since i / Count never reaches 1
                            // before the increment.
                            if (i == list_Car_Cai_Ji_Excute.Count - 1)
                            {
                                y = 100;
                            }
                            // Here the first argument is the row count, where the copy loop passes
                            // a descriptive label. For a four-row queue the first parameter
                            // receives the text 4.
                            result = "<script>SetPorgressBar('" + list_Car_Cai_Ji_Excute.Count + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                            //不让进度条提示采集速度太快
                            Response.Write(result);
                            Response.Flush();
                            // i is incremented after the progress message, so the message for the
                            // first row carries 0 and the last carries Count - 1.
                            i = i + 1;
                        }
                        // This success message is sent once the loop ends, even when some rows
                        // were skipped or left unexecuted.
                        result = "<script>EndTrans('执行车型更新成功！！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(1000);

                        // i equals the number of rows processed after the loop, whatever each
                        // row's outcome was.
                        result = "<script>EndTrans('恭喜！共有" + i + "条车型数据更新成功！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        // The elapsed time here covers the queue fetch, the local store and the
                        // whole execution loop.
                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                    else
                    {
                        // When storing the fetched rows reports false, no queue row is executed in
                        // this run, including older pending ones.
                        result = "<script>EndTrans('车型更新状态采集失败！！');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Thread.Sleep(1000);
                        // The second Flush after the pause has nothing new to send. The timing
                        // message that follows is flushed on its own.
                        Response.Flush();
                        dt_end = DateTime.Now;
                        result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        Response.Close();
                    }
                }
                else
                {
                    // This runs the locally queued, unexecuted rows without fetching anything new
                    // from the service.
                    List<Cai_Ji_Car> list_Car_Cai_Ji_Excute = rep_Auto_Cai_Ji_Car.Get_NO_Excute();
                    // i is a double for the same floating-point percentage as in the branch above.
                    double i = 0;
                    page_count = list_Car_Cai_Ji_Excute.Count;

                    // This loop repeats the branch above row for row. A change to the delete, add
                    // or update handling has to be made in both loops to keep the two paths
                    // consistent.
                    foreach (var item in list_Car_Cai_Ji_Excute)
                    {
                        if (item.Cai_Type == "dele")
                        {
                            // Caiji_Dele receives the car ID, not the queue row ID, so the delete
                            // targets that car's local data as the repository defines it.
                            if (rep_Auto_Can_Shu.Caiji_Dele(item.Car_ID))
                            {
                                // A delete is marked executed only after Caiji_Delete returns
                                // true.
                                rep_Auto_Cai_Ji_Car.Update(item.ID);
                            }
                        }
                        else if (item.Cai_Type == "add")
                        {
                            using (Soltato_DB can_shu = new Soltato_DB())
                            {

                                // As in the other loop, a reply with fewer than 17 '^'-separated
                                // segments throws at the zhfg[16] read. All segments are parsed
                                // before any Add, so nothing is staged on can_shu when that
                                // happens.
                                string[] zhfg = ws.Get_Car_Entity_list(item.Car_ID, url.Host.ToString()).Split('^');
                                Auto_An_Quan mode_Auto_An = JsonConvert.DeserializeObject<Auto_An_Quan>(zhfg[0]);
                                Auto_Bian_Su_Xiang mode_Auto_Bian_Su_Xiang = JsonConvert.DeserializeObject<Auto_Bian_Su_Xiang>(zhfg[1]);
                                Auto_Bo_Li mode_Auto_Bo_Li = JsonConvert.DeserializeObject<Auto_Bo_Li>(zhfg[2]);
                                Auto_Can_Shu mode_Auto_Can_Shu = JsonConvert.DeserializeObject<Auto_Can_Shu>(zhfg[3]);
                                Auto_Cao_Kong mode_Auto_Cao_Kong = JsonConvert.DeserializeObject<Auto_Cao_Kong>(zhfg[4]);
                                Auto_Che_Lun mode_Auto_Che_Lun = JsonConvert.DeserializeObject<Auto_Che_Lun>(zhfg[5]);
                                Auto_Che_Sheng mode_Auto_Che_Sheng = JsonConvert.DeserializeObject<Auto_Che_Sheng>(zhfg[6]);
                                Auto_Deng_Guang mode_Auto_Deng_Guang = JsonConvert.DeserializeObject<Auto_Deng_Guang>(zhfg[7]);
                                Auto_Di_Pan mode_Auto_Di_Pan = JsonConvert.DeserializeObject<Auto_Di_Pan>(zhfg[8]);
                                Auto_Dian_Dong_Ji mode_Auto_Dian_Dong_Ji = JsonConvert.DeserializeObject<Auto_Dian_Dong_Ji>(zhfg[9]);
                                Auto_Duo_Mei_Ti mode_Auto_Duo_Mei_Ti = JsonConvert.DeserializeObject<Auto_Duo_Mei_Ti>(zhfg[10]);
                                Auto_Gao_Ke_Ji mode_Auto_Gao_Ke_Ji = JsonConvert.DeserializeObject<Auto_Gao_Ke_Ji>(zhfg[12]);
                                Auto_Kong_Tiao mode_Auto_Kong_Tiao = JsonConvert.DeserializeObject<Auto_Kong_Tiao>(zhfg[13]);
                                Auto_Nei_Pei_Zhi mode_Auto_Nei_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Nei_Pei_Zhi>(zhfg[14]);
                                Auto_Wai_Pei_Zhi mode_Auto_Wai_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Wai_Pei_Zhi>(zhfg[15]);
                                Auto_Zuo_Yi mode_Auto_Zuo_Yi = JsonConvert.DeserializeObject<Auto_Zuo_Yi>(zhfg[16]);


                                // can_shu is a fresh context for this row, so the SaveChanges
                                // below contains only the entities staged in this block and
                                // anything reachable from them.
                                can_shu.Auto_AnQuans.Add(mode_Auto_An);
                                can_shu.Entry(mode_Auto_An).State = EntityState.Added;

                                can_shu.Auto_BianSuXiangs.Add(mode_Auto_Bian_Su_Xiang);
                                can_shu.Entry(mode_Auto_Bian_Su_Xiang).State = EntityState.Added;

                                can_shu.Auto_BoLis.Add(mode_Auto_Bo_Li);
                                can_shu.Entry(mode_Auto_Bo_Li).State = EntityState.Added;


                                can_shu.Auto_CanShus.Add(mode_Auto_Can_Shu);
                                can_shu.Entry(mode_Auto_Can_Shu).State = EntityState.Added;

                                can_shu.Auto_CaoKongs.Add(mode_Auto_Cao_Kong);
                                can_shu.Entry(mode_Auto_Cao_Kong).State = EntityState.Added;

                                can_shu.Auto_CheLuns.Add(mode_Auto_Che_Lun);
                                can_shu.Entry(mode_Auto_Che_Lun).State = EntityState.Added;

                                can_shu.Auto_CheShengs.Add(mode_Auto_Che_Sheng);
                                can_shu.Entry(mode_Auto_Che_Sheng).State = EntityState.Added;

                                can_shu.Auto_DengGuangs.Add(mode_Auto_Deng_Guang);
                                can_shu.Entry(mode_Auto_Deng_Guang).State = EntityState.Added;

                                can_shu.Auto_DiPans.Add(mode_Auto_Di_Pan);
                                can_shu.Entry(mode_Auto_Di_Pan).State = EntityState.Added;

                                can_shu.Auto_Dian_Dong_Ji.Add(mode_Auto_Dian_Dong_Ji);
                                can_shu.Entry(mode_Auto_Dian_Dong_Ji).State = EntityState.Added;

                                can_shu.Auto_DuoMeiTis.Add(mode_Auto_Duo_Mei_Ti);
                                can_shu.Entry(mode_Auto_Duo_Mei_Ti).State = EntityState.Added;



                                // The engine entity comes from the Auto_Can_Shu navigation
                                // property, as in the other branches, so Auto_Can_Shu must carry
                                // it.
                                can_shu.Auto_FaDongJis.Add(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji);
                                // Because the engine comes from the Auto_Can_Shu graph, a car
                                // whose segment 3 has no engine object fails here, and its queue
                                // row stays pending.
                                can_shu.Entry(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji).State = EntityState.Added;

                                can_shu.Auto_GaoKeJis.Add(mode_Auto_Gao_Ke_Ji);
                                can_shu.Entry(mode_Auto_Gao_Ke_Ji).State = EntityState.Added;

                                can_shu.Auto_KongTiaos.Add(mode_Auto_Kong_Tiao);
                                can_shu.Entry(mode_Auto_Kong_Tiao).State = EntityState.Added;

                                can_shu.Auto_NeiPeiZhis.Add(mode_Auto_Nei_Pei_Zhi);
                                can_shu.Entry(mode_Auto_Nei_Pei_Zhi).State = EntityState.Added;

                                can_shu.Auto_WaiPeiZhis.Add(mode_Auto_Wai_Pei_Zhi);
                                can_shu.Entry(mode_Auto_Wai_Pei_Zhi).State = EntityState.Added;

                                can_shu.Auto_ZuoYis.Add(mode_Auto_Zuo_Yi);
                                can_shu.Entry(mode_Auto_Zuo_Yi).State = EntityState.Added;

                                // The queue row is marked executed only after this context's
                                // SaveChanges writes rows.
                                if (can_shu.SaveChanges() > 0)
                                {
                                    // The queue update happens only inside the using block, before
                                    // the context is disposed.
                                    rep_Auto_Cai_Ji_Car.Update(item.ID);
                                }
                            }


                        }
                        else if (item.Cai_Type == "update")
                        {
                            // Every segment needs a primary key that matches an existing local
                            // row. A key with no match makes SaveChanges throw
                            // DbUpdateConcurrencyException, which ends the action because nothing
                            // catches it.
                            using (Soltato_DB can_shu = new Soltato_DB())
                            {

                                string[] zhfg = ws.Get_Car_Entity_list(item.Car_ID, url.Host.ToString()).Split('^');
                                Auto_An_Quan mode_Auto_An = JsonConvert.DeserializeObject<Auto_An_Quan>(zhfg[0]);
                                Auto_Bian_Su_Xiang mode_Auto_Bian_Su_Xiang = JsonConvert.DeserializeObject<Auto_Bian_Su_Xiang>(zhfg[1]);
                                Auto_Bo_Li mode_Auto_Bo_Li = JsonConvert.DeserializeObject<Auto_Bo_Li>(zhfg[2]);
                                Auto_Can_Shu mode_Auto_Can_Shu = JsonConvert.DeserializeObject<Auto_Can_Shu>(zhfg[3]);
                                Auto_Cao_Kong mode_Auto_Cao_Kong = JsonConvert.DeserializeObject<Auto_Cao_Kong>(zhfg[4]);
                                Auto_Che_Lun mode_Auto_Che_Lun = JsonConvert.DeserializeObject<Auto_Che_Lun>(zhfg[5]);
                                Auto_Che_Sheng mode_Auto_Che_Sheng = JsonConvert.DeserializeObject<Auto_Che_Sheng>(zhfg[6]);
                                Auto_Deng_Guang mode_Auto_Deng_Guang = JsonConvert.DeserializeObject<Auto_Deng_Guang>(zhfg[7]);
                                Auto_Di_Pan mode_Auto_Di_Pan = JsonConvert.DeserializeObject<Auto_Di_Pan>(zhfg[8]);
                                Auto_Dian_Dong_Ji mode_Auto_Dian_Dong_Ji = JsonConvert.DeserializeObject<Auto_Dian_Dong_Ji>(zhfg[9]);
                                Auto_Duo_Mei_Ti mode_Auto_Duo_Mei_Ti = JsonConvert.DeserializeObject<Auto_Duo_Mei_Ti>(zhfg[10]);
                                Auto_Gao_Ke_Ji mode_Auto_Gao_Ke_Ji = JsonConvert.DeserializeObject<Auto_Gao_Ke_Ji>(zhfg[12]);
                                Auto_Kong_Tiao mode_Auto_Kong_Tiao = JsonConvert.DeserializeObject<Auto_Kong_Tiao>(zhfg[13]);
                                Auto_Nei_Pei_Zhi mode_Auto_Nei_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Nei_Pei_Zhi>(zhfg[14]);
                                Auto_Wai_Pei_Zhi mode_Auto_Wai_Pei_Zhi = JsonConvert.DeserializeObject<Auto_Wai_Pei_Zhi>(zhfg[15]);
                                Auto_Zuo_Yi mode_Auto_Zuo_Yi = JsonConvert.DeserializeObject<Auto_Zuo_Yi>(zhfg[16]);


                                // Add then Modified makes this an UPDATE by primary key for every
                                // mapped column.
                                can_shu.Auto_AnQuans.Add(mode_Auto_An);
                                // Entities left in the Added state by the graph, other than those
                                // set to Modified below, would be inserted instead of updated.
                                can_shu.Entry(mode_Auto_An).State = EntityState.Modified;

                                can_shu.Auto_BianSuXiangs.Add(mode_Auto_Bian_Su_Xiang);
                                can_shu.Entry(mode_Auto_Bian_Su_Xiang).State = EntityState.Modified;

                                can_shu.Auto_BoLis.Add(mode_Auto_Bo_Li);
                                can_shu.Entry(mode_Auto_Bo_Li).State = EntityState.Modified;


                                can_shu.Auto_CanShus.Add(mode_Auto_Can_Shu);
                                can_shu.Entry(mode_Auto_Can_Shu).State = EntityState.Modified;

                                can_shu.Auto_CaoKongs.Add(mode_Auto_Cao_Kong);
                                can_shu.Entry(mode_Auto_Cao_Kong).State = EntityState.Modified;

                                can_shu.Auto_CheLuns.Add(mode_Auto_Che_Lun);
                                can_shu.Entry(mode_Auto_Che_Lun).State = EntityState.Modified;

                                can_shu.Auto_CheShengs.Add(mode_Auto_Che_Sheng);
                                can_shu.Entry(mode_Auto_Che_Sheng).State = EntityState.Modified;

                                can_shu.Auto_DengGuangs.Add(mode_Auto_Deng_Guang);
                                can_shu.Entry(mode_Auto_Deng_Guang).State = EntityState.Modified;

                                can_shu.Auto_DiPans.Add(mode_Auto_Di_Pan);
                                can_shu.Entry(mode_Auto_Di_Pan).State = EntityState.Modified;

                                can_shu.Auto_Dian_Dong_Ji.Add(mode_Auto_Dian_Dong_Ji);
                                can_shu.Entry(mode_Auto_Dian_Dong_Ji).State = EntityState.Modified;

                                can_shu.Auto_DuoMeiTis.Add(mode_Auto_Duo_Mei_Ti);
                                can_shu.Entry(mode_Auto_Duo_Mei_Ti).State = EntityState.Modified;



                                // The engine row is attached as Modified from the Auto_Can_Shu
                                // navigation property, so its key must already exist locally.
                                can_shu.Auto_FaDongJis.Add(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji);
                                // Setting the engine entity to Modified means a car that has no
                                // engine row locally cannot be updated through this branch.
                                can_shu.Entry(mode_Auto_Can_Shu.Auto_Fa_Dong_Ji).State = EntityState.Modified;

                                can_shu.Auto_GaoKeJis.Add(mode_Auto_Gao_Ke_Ji);
                                can_shu.Entry(mode_Auto_Gao_Ke_Ji).State = EntityState.Modified;

                                can_shu.Auto_KongTiaos.Add(mode_Auto_Kong_Tiao);
                                can_shu.Entry(mode_Auto_Kong_Tiao).State = EntityState.Modified;

                                can_shu.Auto_NeiPeiZhis.Add(mode_Auto_Nei_Pei_Zhi);
                                can_shu.Entry(mode_Auto_Nei_Pei_Zhi).State = EntityState.Modified;

                                can_shu.Auto_WaiPeiZhis.Add(mode_Auto_Wai_Pei_Zhi);
                                can_shu.Entry(mode_Auto_Wai_Pei_Zhi).State = EntityState.Modified;

                                can_shu.Auto_ZuoYis.Add(mode_Auto_Zuo_Yi);
                                can_shu.Entry(mode_Auto_Zuo_Yi).State = EntityState.Modified;

                                // As in the other branches, the queue row is marked executed only after the save.
                                if (can_shu.SaveChanges() > 0)
                                {
                                    rep_Auto_Cai_Ji_Car.Update(item.ID);
                                }
                            }

                        }

                        // The pause runs for every row, including rows with an unknown Cai_Type
                        // that do no work.
                        Thread.Sleep(20);
                        double y = 0;
                        // This is the same percentage rule as the other incremental loop. With 5
                        // rows the bar reports 0, 20, 40, 60 and then 100.
                        y = Convert.ToDouble(i) / Convert.ToDouble(list_Car_Cai_Ji_Excute.Count) * 100;

                        // Comparing the double i with Count - 1 is exact, because i only holds
                        // whole numbers well inside the range doubles represent precisely.
                        if (i == list_Car_Cai_Ji_Excute.Count - 1)
                        {
                            y = 100;
                        }
                        // The second argument carries i as a whole-number string, for example 3
                        // for the fourth row, since double.ToString drops the fraction for whole
                        // values.
                        result = "<script>SetPorgressBar('" + list_Car_Cai_Ji_Excute.Count + "','" + i.ToString() + "','" + y.ToString() + "');</script>";
                        //不让进度条提示采集速度太快
                        Response.Write(result);
                        Response.Flush();
                        // i is advanced only here, so it ends equal to the number of rows looped
                        // over.
                        i = i + 1;
                    }
                    // page_count is the queue length captured before the loop, so it reports rows
                    // attempted, not rows saved.
                    result = "<script>EndTrans('恭喜！共有" + page_count + "条车型数据更新成功！');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    // dt_end is taken after the final message, so the reported time includes every
                    // per-row pause.
                    dt_end = DateTime.Now;
                    result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
                    //不让进度条提示采集速度太快
                    Response.Write(result);
                    Response.Flush();
                    Response.Close();

                }
            }
            }
            else
            {
                // No data is touched when car numbers differ between local tables. The
                // elapsed-time line is still sent so the page shows a finished state.
                result = "<script>EndTrans('车型参数数据不统一，请核实后再采集！！');</script>";
                //不让进度条提示采集速度太快
                Response.Write(result);
                // This branch is reached when Check_Car_No_IS_Same returns false. The message asks
                // the user to check the car parameter data before collecting again.
                Response.Flush();
                // The one-second pause lets the message be read before the timing line and the
                // Close that follow.
                Thread.Sleep(1000);
                 dt_end = DateTime.Now;
                 // The elapsed time here covers only the template output and the two service
                 // checks, since no data step ran.
                 result = "<script>SetTimeInfo('用时" + GetTimeSpan(dt_begin, dt_end) + "');</script>";
      
                Response.Write(result);
                Response.Flush();
                // Closing here ends the output. The return View that follows produces nothing the
                // browser receives.
                Response.Close();
            }

          
            // On every path that reaches this line, the response has already been closed, so the
            // view output is not delivered to the browser.
            return View();
        }

    }
}
