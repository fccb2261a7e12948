/*
 * Moves car specification data from a remote SOAP service into the local database and shows each
 * step in the browser as it happens. Repositories come from the class's Unity container, and the
 * configured site domain supplies the host sent with every remote call. One batch count from the
 * service sets the loop length for all tables. For each table and batch number, a JSON reply is
 * deserialized into typed entities, queued on the one shared context and saved before the next
 * batch is requested. Progress goes out as flushed script tags that call functions defined by the
 * template, so the template must reach the browser first.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using SeldaNor.Server_Caiji;
using Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class MCarController : Controller
    {
        /// <summary>
        /// Streams progress to the browser as script calls written straight into the response. It
        /// fills the sixteen specification tables only when model data is consistent and no car
        /// data exists yet. Each table is fetched and saved batch by batch.
        /// </summary>
        public ActionResult Car_Caiji_Test()
        {
            // One context serves every table and every batch. Entities saved in earlier batches
            // stay tracked while later ones are added.
            Soltato_DB db = new Soltato_DB();
            // The interface mappings are registered on every request before resolving. The
            // concrete types are then resolved directly.
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            // The resolves below ask for the concrete repository classes. Unity can build those
            // through their constructors even without a registration, so these interface mappings
            // do not decide what the resolves return.
            my_container.RegisterType<IRep_Cai_Ji_Car, Rep_Cai_Ji_Car>();
            var t = my_container.Resolve<Rep_Cai_Ji_Car>();
            // Registering the same interface again on a later request replaces the earlier mapping
            // instead of adding a second one. Repeated requests therefore do not pile up
            // registrations.
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // re_config is used only once, to load the configuration row whose domain later
            // becomes the key sent with every remote call.
            var re_config = my_container.Resolve<Rep_Auto_Sys_Config>();
            // re_cs serves three reads: the consistency check, the car count that gates
            // collection, and the same count again at the end, when it supplies the total shown to
            // the user.
            var re_cs = my_container.Resolve<Rep_Auto_Can_Shu>();
            // Each batch is a separate remote call on this client. A failed call throws out of the
            // whole action, so tables and batches saved before it stay in the database.
            Brand_CaijiSoapClient client = new Brand_CaijiSoapClient();
            // Supplies the site domain. Its host identifies this site to the remote service.
            Auto_Sys_Config dc = re_config.Sele_Config();
            //开始采集时间
            DateTime dt1 = DateTime.Now;
            //开始采集
            //读取开始采集自定义用户控件
            string path_htm = Server.MapPath("~/common/Process_Bar/Car_Precess_Bar.htm");
            // The progress page template is read as gb2312, so the file must be saved in that
            // encoding or the Chinese text will be garbled.
            var sr = new StreamReader(path_htm, Encoding.GetEncoding("gb2312"));
            // The whole template is loaded as one string and written once, unchanged. A missing
            // file already throws when the reader is opened, before anything has been sent to the
            // browser.
            string content = sr.ReadToEnd();
            // Closing the reader before the first write means the file is not held open during the
            // long download that follows.
            sr.Close();
            //添加开始采集用户控件
            Response.Write(content);
            // Flushing here sends the progress page before any script call. The BeginTrans,
            // EndTrans, SetPorgressBar and SetTimeInfo functions it defines must exist in the
            // browser before the first script tag arrives.
            Response.Flush();
            //自定义Uri域名
            Uri u = new Uri(dc.Site_Domain);
            // Every message is placed inside single quotes in a script tag. Message text must not
            // contain a single quote or a closing script tag.
            string js = "<script>BeginTrans('采集即将开始，请稍等！');</script>";
            // Response.Write only adds to the output buffer, and the Flush after it pushes the tag
            // to the browser at once. That is why every message in this action is a Write followed
            // by a Flush. Leaving out one Flush delays that message until the next flush.
            Response.Write(js);
            // The template flush has already sent the response headers. From here on an exception
            // cannot change the status code, and the browser keeps whatever has been streamed so
            // far.
            Response.Flush();
            // The short pauses give the browser time to draw each message before the next one
            // replaces it.
            Thread.Sleep(10);
            js = "<script>BeginTrans('采集即将开始，分析中......');</script>";
            Response.Write(js);
            Response.Flush();
            // Before any check runs, the pauses add up to 210 milliseconds: 10 after the first
            // message and 200 after this one.
            Thread.Sleep(200);
            //界面进度条运动速度
            int plus_speed = 0;
            //1.检测版本参数数据一致性
            //2.检测车型采集是否有数据

            if (re_cs.Check_Car_No_IS_Same())
            {
                //检测是否有采集车型数据
                if (re_cs.Sele_All_Car_Count() == 0)
                {

                    //1.采集车型数据
                    int parts;
                    #region 采集Auto_Can_Shu、Auto_Fa_Dong_Ji
                    // This start time is not used for any message. The elapsed time shown to the
                    // user comes from dt1.
                    DateTime start = DateTime.Now;
                    start.ToLocalTime();
                    // These two messages go out before the service is asked for the batch count.
                    // They reach the browser even when that call is slow or throws.
                    js = "<script>BeginTrans('第一段采集，数据量较大，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    // Each pause blocks the request thread, so nothing else happens on this
                    // request while it sleeps.
                    Thread.Sleep(100);
                    js = "<script>BeginTrans('开始采集Auto_Can_Shu表和Auto_Fa_Dong_Ji表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    // Together with the 210 milliseconds above, the fixed pauses before the first
                    // remote call come to 410 milliseconds.
                    Thread.Sleep(100);
                    // The remote service reports how many batches to fetch, keyed by the
                    // configured site host. Every table below reuses this one count, so all tables
                    // are assumed to be split into the same number of batches. If it returns zero
                    // or less, no loop body runs and only the start and end messages reach the
                    // browser.
                    parts = client.Get_paragraph_Count_Test(u.Host.ToString());

                    // With automatic change detection off, Add and Entry skip a full scan of every
                    // tracked entity. That keeps large batches fast, because this one context
                    // keeps tracking everything added across all tables. The setting stays off for
                    // the rest of the request.
                    db.Configuration.AutoDetectChangesEnabled = false;
                    // Batch numbers start at 1 and end at parts inclusive, matching the numbering
                    // the service is asked for.
                    for (int k = 1; k <= parts; k++)
                    {
                        // Each batch sends three script tags: this BeginTrans, the EndTrans after
                        // queueing, then either SetPorgressBar or the failure messages. With parts
                        // = 5, a table that succeeds sends 15 batch tags plus its own start and
                        // end messages.
                        js = "<script>BeginTrans('Auto_Can_Shu表和Auto_Fa_Dong_Ji表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // The table name passed to the service is spelled with different casing
                        // from table to table. The service's own handling decides which spellings
                        // it accepts. A JSON reply of null makes this list null, and the foreach
                        // below then throws.
                        List<Auto_Can_Shu> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Can_Shu>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "auto_can_shu", k));
                        plus_speed = 0;
                        // percents is rebuilt from scratch on every batch, so no value carries
                        // over from the previous batch or the previous table.
                        double percents = 0;
                        // Share of batches done for the current table, restarting for each table.
                        // For example, with parts = 4 and k = 3 this gives 75.
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        // plus_speed is reset to zero just above, so this branch runs only when
                        // parts is 1. In every other case the last batch still gives 100, because
                        // k equals parts there.
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        // A reply holding an empty JSON array gives an empty list. This loop then
                        // queues nothing, and the save below returns zero.
                        foreach (Auto_Can_Shu list in Car_List_1)
                        {
                            // Add already puts the new entity in the Added state, and the state
                            // assignment after it sets that same state again. The row is inserted
                            // whichever of the two lines runs.
                            db.Auto_CanShus.Add(list);

                            // Marks the entity as Added explicitly, so each downloaded row is
                            // inserted as new on the next SaveChanges.
                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        // This is sent after the batch is queued and before it is saved, so the
                        // browser shows it while SaveChanges runs.
                        js = "<script>EndTrans('开始采集Auto_Can_Shu表第" + k + "批次数据……');</script>";
                        // The batch number in this text and in the progress call below is the same
                        // k, so a saved batch shows the same number in both places.
                        Response.Write(js);
                        Response.Flush();
                        // SaveChanges returns the number of rows written. An empty batch therefore
                        // returns zero and takes the failure branch, the same as a batch that
                        // saved nothing.
                        if (db.SaveChanges() > 0)
                        {
                            // percents is turned into text with the server's current culture. The
                            // browser function name is spelled exactly as the progress page
                            // expects.
                            js = "<script>SetPorgressBar('Auto_Can_Shu表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            // SetPorgressBar receives three quoted strings: the label, the batch
                            // number and the percentage. The percentage is not rounded, so a share
                            // such as one third of 100 reaches the browser with many decimal
                            // places.
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            // The failure text is the same for every table. Which table failed is
                            // shown only by the EndTrans message sent just before the save.
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            // end is taken only on this path. Its difference from dt1 covers
                            // everything since the request began, including every table already
                            // finished.
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            // SetTimeInfo is the last script sent on every path that closes the
                            // response: this failure path, the success path and the consistency
                            // failure below.
                            Response.Write(js);
                            Response.Flush();
                            // The failure branch reports elapsed time, closes the response and
                            // leaves the action. Later batches and tables are not fetched or
                            // saved.
                            Response.Close();
                            // Close has already ended the connection, so the view returned here
                            // renders nothing the browser receives. It is the early return that
                            // stops all later batches and tables.
                            return View();
                        }
                    }

                    // Reaching this message means each batch of the table saved at least one row.
                    // A batch count of zero or less also reaches it directly, because the loop
                    // body never runs.
                    js = "<script>EndTrans('Auto_Can_Shu表和Auto_Fa_Dong_Ji表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();


                    #endregion

                    #region 采集Auto_An_Quan
                    // Every later table opens the same way: a start message, then batches 1 to
                    // parts, where parts is the single count fetched for the first table.
                    js = "<script>BeginTrans('开始采集Auto_An_Quan表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //2.采集Auto_An_Quan
                    client.Get_paragraph_Count_Test(u.Host.ToString());
                    
                    // Same loop shape as the first table: fetch, queue as Added, save, then report
                    // progress or failure.
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_An_Quan表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // The reply arrives as one JSON string and is turned into a typed list in
                        // a single step. The whole batch is therefore downloaded before any of its
                        // rows is queued.
                        List<Auto_An_Quan> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_An_Quan>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_An_Quan", k));
                        plus_speed = 0;
                        double percents = 0;
                        // k is converted to double before dividing. With integer division, k = 1
                        // and parts = 4 would give 1 / 4 = 0, and the bar would stay at 0 until
                        // the last batch.
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        // Reaching this loop means every batch of Auto_Can_Shu saved rows, because
                        // any failure there has already returned from the action.
                        foreach (Auto_An_Quan list in Car_List_1)
                        {
                            // All sets belong to the same db instance, so the save below would
                            // also write anything still pending on other sets. After the previous
                            // table's last successful save nothing else is pending, so only this
                            // table's rows go out.
                            db.Auto_AnQuans.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_An_Quan表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // Entities saved by earlier batches become Unchanged after their save.
                        // This call therefore inserts only the rows queued in the current batch,
                        // and its return value counts just those entries.
                        if (db.SaveChanges() > 0)
                        {
                            // The label names the table and the batch, and the total after it is
                            // parts, which is the same figure for every table.
                            js = "<script>SetPorgressBar('Auto_An_Quan表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    // Like the first table, this end message is sent only after all batches
                    // succeeded. The next table then starts without any pause in between.
                    js = "<script>EndTrans('Auto_An_Quan表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Bian_Su_Xiang
                    // Tables are processed strictly one after another. This one starts only after
                    // every batch of Auto_An_Quan has been saved and reported.
                    js = "<script>BeginTrans('开始采集Auto_Bian_Su_Xiang表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //3.采集Auto_Bian_Su_Xiang
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Bian_Su_Xiang表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // JsonConvert fills properties by name and falls back to a
                        // case-insensitive match when no exact name exists. JSON properties with
                        // no match are ignored, and entity properties absent from the JSON keep
                        // their default values.
                        List<Auto_Bian_Su_Xiang> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Bian_Su_Xiang>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Bian_Su_Xiang", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Bian_Su_Xiang list in Car_List_1)
                        {
                            // The list is typed to this entity, so each downloaded object can only
                            // go into the set for its own table.
                            db.Auto_BianSuXiangs.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Bian_Su_Xiang表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // SaveChanges wraps the inserts of one call in a database transaction. A
                        // batch that throws part way leaves none of its own rows, while batches
                        // saved before it stay committed.
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Bian_Su_Xiang表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Bian_Su_Xiang表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Bo_Li
                    js = "<script>BeginTrans('开始采集Auto_Bo_Li表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //4.采集Auto_Bo_Li
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Bo_Li表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // Malformed JSON makes DeserializeObject throw. Like a failed remote call,
                        // that ends the action by exception, so neither the failure message nor
                        // SetTimeInfo is sent.
                        List<Auto_Bo_Li> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Bo_Li>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Bo_Li", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Bo_Li list in Car_List_1)
                        {
                            db.Auto_BoLis.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Bo_Li表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // Only a zero return takes the failure branch. A save that throws, for
                        // example on a database constraint, is not caught here and ends the action
                        // instead.
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Bo_Li表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Bo_Li表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Cao_Kong
                    js = "<script>BeginTrans('开始采集Auto_Cao_Kong表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //5.采集Auto_Cao_Kong
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Cao_Kong表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // u.Host is the host name alone, without scheme, port or path. Two
                        // configured domains that differ only in those parts send the same key to
                        // the service.
                        List<Auto_Cao_Kong> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Cao_Kong>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Cao_Kong", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Cao_Kong list in Car_List_1)
                        {
                            db.Auto_CaoKongs.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Cao_Kong表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Cao_Kong表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Cao_Kong表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Che_Lun
                    js = "<script>BeginTrans('开始采集Auto_Che_Lun表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //6.采集Auto_Che_Lun
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Che_Lun表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // Every batch of every table is a separate round trip. With parts = 5, the
                        // sixteen tables make 80 data calls and 80 saves after the count call.
                        List<Auto_Che_Lun> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Che_Lun>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Che_Lun", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Che_Lun list in Car_List_1)
                        {
                            db.Auto_CheLuns.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Che_Lun表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Che_Lun表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Che_Lun表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Che_Sheng
                    js = "<script>BeginTrans('开始采集Auto_Che_Sheng表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //7.采集Auto_Che_Sheng
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Che_Sheng表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // The type argument here and the set the rows are added to below must name
                        // the same entity. The set decides which table the rows are written to.
                        List<Auto_Che_Sheng> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Che_Sheng>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Che_Sheng", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Che_Sheng list in Car_List_1)
                        {
                            db.Auto_CheShengs.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Che_Sheng表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Che_Sheng表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Che_Sheng表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Deng_Guang
                    js = "<script>BeginTrans('开始采集Auto_Deng_Guang表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //8.采集Auto_Deng_Guang
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Deng_Guang表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Deng_Guang> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Deng_Guang>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Deng_Guang", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Deng_Guang list in Car_List_1)
                        {
                            // Rows from all tables stay tracked by this context until the request
                            // ends. Its memory use grows with the total number of rows collected,
                            // not with the size of one batch.
                            db.Auto_DengGuangs.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Deng_Guang表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Deng_Guang表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Deng_Guang表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Di_Pan
                    js = "<script>BeginTrans('开始采集Auto_Di_Pan表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //9.采集Auto_Di_Pan
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Di_Pan表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Di_Pan> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Di_Pan>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Di_Pan", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Di_Pan list in Car_List_1)
                        {
                            db.Auto_DiPans.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Di_Pan表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Di_Pan表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Di_Pan表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Dian_Dong_Ji
                    js = "<script>BeginTrans('开始采集Auto_Dian_Dong_Ji表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //10.采集Auto_Dian_Dong_Ji
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Dian_Dong_Ji表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Dian_Dong_Ji> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Dian_Dong_Ji>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Dian_Dong_Ji", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Dian_Dong_Ji list in Car_List_1)
                        {
                            // Unlike the other sets, this one is reached through a property
                            // spelled with underscores, the same spelling as its entity type.
                            db.Auto_Dian_Dong_Ji.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Dian_Dong_Ji表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Dian_Dong_Ji表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Dian_Dong_Ji表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Duo_Mei_Ti
                    js = "<script>BeginTrans('开始采集Auto_Duo_Mei_Ti表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //11.采集Auto_Duo_Mei_Ti
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Duo_Mei_Ti表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // The call sends only the host, the table name and k. No page size or
                        // offset goes with it, so what batch k holds is decided entirely by the
                        // service.
                        List<Auto_Duo_Mei_Ti> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Duo_Mei_Ti>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Duo_Mei_Ti", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Duo_Mei_Ti list in Car_List_1)
                        {
                            db.Auto_DuoMeiTis.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Duo_Mei_Ti表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Duo_Mei_Ti表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Duo_Mei_Ti表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Gao_Ke_Ji
                    js = "<script>BeginTrans('开始采集Auto_Gao_Ke_Ji表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //12.采集Auto_Gao_Ke_Ji
                    for (int k = 1; k <= parts; k++)
                    {
                        // Because the percentage restarts with each table, the bar climbs to 100
                        // sixteen times in a run that finishes.
                        js = "<script>BeginTrans('Auto_Gao_Ke_Ji表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Gao_Ke_Ji> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Gao_Ke_Ji>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Gao_Ke_Ji", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Gao_Ke_Ji list in Car_List_1)
                        {
                            db.Auto_GaoKeJis.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Gao_Ke_Ji表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Gao_Ke_Ji表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Gao_Ke_Ji表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Kong_Tiao
                    js = "<script>BeginTrans('开始采集Auto_Kong_Tiao表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //13.采集Auto_Kong_Tiao
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Kong_Tiao表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Kong_Tiao> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Kong_Tiao>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Kong_Tiao", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Kong_Tiao list in Car_List_1)
                        {
                            db.Auto_KongTiaos.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Kong_Tiao表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Kong_Tiao表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            // Unlike the consistency failure path below, this path sends the
                            // elapsed time right after the failure text, without a pause.
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Kong_Tiao表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Nei_Pei_Zhi
                    js = "<script>BeginTrans('开始采集Auto_Nei_Pei_Zhi表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //14.采集Auto_Nei_Pei_Zhi
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Nei_Pei_Zhi表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // Each table name sent matches its entity type name exactly, except the
                        // first, which is requested as auto_can_shu in lower case.
                        List<Auto_Nei_Pei_Zhi> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Nei_Pei_Zhi>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Nei_Pei_Zhi", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Nei_Pei_Zhi list in Car_List_1)
                        {
                            db.Auto_NeiPeiZhis.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Nei_Pei_Zhi表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Nei_Pei_Zhi表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            // The failure message, the elapsed time and the close happen in that
                            // order, so the reported time includes the save that returned zero.
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Nei_Pei_Zhi表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Wai_Pei_Zhi
                    js = "<script>BeginTrans('开始采集Auto_Wai_Pei_Zhi表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //15.采集Auto_Wai_Pei_Zhi
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Wai_Pei_Zhi表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        List<Auto_Wai_Pei_Zhi> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Wai_Pei_Zhi>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Wai_Pei_Zhi", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        // The loop variable is named cs here but plays the same role as list in
                        // the other tables.
                        foreach (Auto_Wai_Pei_Zhi cs in Car_List_1)
                        {
                            db.Auto_WaiPeiZhis.Add(cs);

                            db.Entry(cs).State = System.Data.Entity.EntityState.Added;
                        }
                        js = "<script>EndTrans('开始采集Auto_Wai_Pei_Zhi表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            // As in every table, progress is reported only after the save returns,
                            // so the bar never runs ahead of what is stored.
                            js = "<script>SetPorgressBar('Auto_Wai_Pei_Zhi表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Wai_Pei_Zhi表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    #region 采集Auto_Zuo_Yi
                    js = "<script>BeginTrans('开始采集Auto_Zuo_Yi表数据，请耐心等待......');</script>";
                    Response.Write(js);
                    Response.Flush();
                    //16.采集Auto_Zuo_Yi
                    for (int k = 1; k <= parts; k++)
                    {
                        js = "<script>BeginTrans('Auto_Zuo_Yi表开始第" + k + "段采集，请耐心等待......');</script>";
                        Response.Write(js);
                        Response.Flush();
                        // This is the last table. Once its loop ends without returning, the
                        // summary messages below follow.
                        List<Auto_Zuo_Yi> Car_List_1 = JsonConvert.DeserializeObject<List<Auto_Zuo_Yi>>(client.Caiji_Car_initialize_Test(u.Host.ToString(), "Auto_Zuo_Yi", k));
                        plus_speed = 0;
                        double percents = 0;
                        percents = (Convert.ToDouble(k) / parts) * 100;
                        if (plus_speed == parts - 1)
                        {
                            percents = 100;
                        }

                        foreach (Auto_Zuo_Yi list in Car_List_1)
                        {
                            db.Auto_ZuoYis.Add(list);

                            db.Entry(list).State = System.Data.Entity.EntityState.Added;
                        }
                        // For this last table, the EndTrans before each save is the final
                        // per-batch message. After the last save, the summary follows.
                        js = "<script>EndTrans('开始采集Auto_Zuo_Yi表第" + k + "批次数据……');</script>";
                        Response.Write(js);
                        Response.Flush();
                        if (db.SaveChanges() > 0)
                        {
                            js = "<script>SetPorgressBar('Auto_Zuo_Yi表第" + k + "批次采集>>共" + parts.ToString() + "','" + k.ToString() + "','" + percents.ToString() + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                        }
                        else
                        {
                            js = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(js);
                            Response.Flush();
                            DateTime end = DateTime.Now;
                            js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                            Response.Write(js);
                            Response.Flush();
                            Response.Close();
                            return View();
                        }
                    }
                    js = "<script>EndTrans('Auto_Zuo_Yi表数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    #endregion

                    // This point is reached once every table's loop has finished and no batch
                    // reported failure.
                    js = "<script>EndTrans('车型数据采集结束！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    // The half-second pause keeps the end message on screen before the total
                    // replaces it.
                    Thread.Sleep(500);
                    // The total is queried again from the database after all saves, so it counts
                    // what was actually stored.
                    js = "<script>EndTrans('恭喜！共有" + re_cs.Sele_All_Car_Count() + "条车型数据采集成功！');</script>";
                    Response.Write(js);
                    Response.Flush();
                    // On the success path the fixed pauses come to 1,910 milliseconds: 410 before
                    // the first remote call, then 500 and 1,000 here.
                    Thread.Sleep(1000);
                    DateTime dt2 = DateTime.Now;
                    // Elapsed time runs from the start of the request (dt1) through all tables and
                    // pauses, not just the download.
                    js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, dt2) + "');</script>";
                    Response.Write(js);
                    Response.Flush();
                    // Close ends the connection after the time info, and the method then falls
                    // through to the final return.
                    Response.Close();
                }
            }
            else
            {
                // Reached when the consistency check fails. Nothing is downloaded, and the message
                // asks for the data to be checked first.
                js = "<script>EndTrans('车型参数数据不统一，请核实后再采集！！');</script>";
                Response.Write(js);
                Response.Flush();
                // The one-second pause keeps the warning visible before the elapsed time replaces
                // it. With the 210 milliseconds spent earlier, this path pauses 1,210 milliseconds
                // in total.
                Thread.Sleep(1000);
                DateTime end = DateTime.Now;
                // On this path the elapsed time covers only the template read, the check and the
                // pauses, since no data was fetched.
                js = "<script>SetTimeInfo('用时" + GetTimeSpan(dt1, end) + "');</script>";
                Response.Write(js);
                Response.Flush();
                // The view returned after this close is rendered once the browser is already
                // disconnected.
                Response.Close();
            }
            // When car data already exists, no branch above closes the response. The view is then
            // rendered after the template and opening messages.
            return View();
        }
    }
}
