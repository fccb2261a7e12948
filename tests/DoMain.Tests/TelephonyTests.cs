/*
 * Runs the click-to-call handler Ser_Call against a TelExt service that reads its accounts and
 * call records from tab-separated files under WebRoot/App_Data/telext. The static constructor
 * copies the service URL from App.config into the SeldaNor settings, then starts one listener on
 * that URL's port for every test. Each test's constructor rewrites both files, sets the site's
 * login in Auto_Sys_Config through Config, and adds a dealer with short numbers 801 and 802. Send
 * passes a query to the handler, and Ids reads back the call ids it answered with, in order.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services.Protocols;
using DoMain.DB_Context;
using SeldaNor.ElneVo;
using SeldaNor.Server.User;
using TelExtStandIn;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The dealer's "400" call log and the web click-to-call (Server/User/Ser_Call.ashx) through the TelExtService
    /// client, with the telephony stand-in at the setting SeldaNor_ElneVo_TelExtService.</summary>
    public class TelephonyTests : StandInDatabase
    {
        /// <summary>
        /// Static and started once, so every test shares the listener and replaces its data files
        /// instead.
        /// </summary>
        static readonly TelExt provider;
        static TelephonyTests()
        {
            // Mono's settings provider reads the test host's own config: the setting is given the App.config value, as the site's Web.config gives it.
            string url = ((ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/SeldaNor.Properties.Settings")).Settings.Get("SeldaNor_ElneVo_TelExtService").Value.ValueXml.InnerText;
            ((ApplicationSettingsBase)typeof(TelExtService).Assembly.GetType("SeldaNor.Properties.Settings").GetProperty("Default").GetValue(null))["SeldaNor_ElneVo_TelExtService"] = url;
            // The port is taken from the same URL the client settings now hold, so the handler's
            // client reaches this listener.
            provider = new TelExt(Path.Combine(WebRoot, "App_Data", "telext"), new Uri(url).Port);
            provider.Start();
        }

        public TelephonyTests()
        {
            // The account's login, password and 7001 field match what Config stores as uid_400,
            // pwd_400 and WEBID_800.
            File.WriteAllText(provider.Accounts, "site400\ts3cret\t5001\t4008001234\t7001\n");
            // Calls to short numbers 801 and 802 of the site's 400 number, one before the dates asked, one to another account.
            File.WriteAllLines(provider.Calls, Enumerable.Range(1, 17).Select(i => i + "\t4008001234\t" + (i % 2 == 0 ? "802" : "801") + "\t1370000" + i.ToString("0000") + "\t2025-12-" + (i + 1).ToString("00") + " 10:00:00\t30\tHangUp\t")
                .Concat(new[] { "18\t4008001234\t801\t13700000018\t2025-11-20 10:00:00\t30\tHangUp\t", "19\t4008009999\t801\t13700000019\t2025-12-05 10:00:00\t30\tHangUp\t" }));
            Config(true);
            using (var db = new Soltato_DB())
            {
                // This company's short numbers 801 and 802 are the ones the 400_Dealer queries
                // report, with its Company_Name.
                db.Auto_Company_Infos.Add(new Models.Auto_Company_Info { User_ID = 1, Company_Name = "Star Audi 4S", EnterNO_400 = "801,802", If_400 = true, Vip_End_Time = DateTime.Now.AddDays(30) });
                db.SaveChanges();
            }
        }

        static void Config(bool is400)
        {
            using (var db = new Soltato_DB())
            {
                var config = db.Auto_Sys_Configs.Single();
                config.Is_400 = is400;
                config.uid_400 = "site400";
                config.pwd_400 = "s3cret";
                config.WEBID_800 = "7001";
                db.SaveChanges();
            }
            // The handler reads these settings from the cache under "config", so the entry is
            // dropped to make the new row take effect.
            HttpRuntime.Cache.Remove("config");
        }

        static string Send(string query, string form = "")
        {
            var output = new StringWriter();
            // Form fields are joined onto the query string rather than posted as a body.
            var context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("Server/User/Ser_Call.ashx", query + "&" + form, output));
            new Ser_Call().ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        static string[] Ids(string json)
        {
            // Collects the CallID values in the order they appear in the JSON.
            return Regex.Matches(json, "\"CallID\":\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void A_dealers_call_log_for_a_date_range_comes_in_pages_of_15_with_its_totals()
        {
            string page2 = Send("type=400&EnterNO_400=801,802&BeginTime=2025-12-01&EndTime=2025-12-31&pageindex=2");

            // 801's calls newest first, then 802's: page 2 holds the last two of 17, the earlier and the other account's left out.
            Assert.Equal(new[] { "4", "2" }, Ids(page2));
            // Call 4 is dated 2025-12-05 (day i+1 for i=4). With 17 calls in the range, pagecount
            // is 2, because 15 calls fill page 1 and 2 go on page 2.
            Assert.Contains("\"CallerID\":\"13700000004\",\"Number400\":\"4008001234\",\"ShortNum\":\"802\",\"Hold\":\"30\",\"WorkerBeginTime\":\"2025-12-05 10:00:00\",\"EndReason\":\"HangUp\",\"pagecount\":\"2\",\"count\":\"17\"", page2);
            // Calls to 801 on December 4 to 10 are ids 3, 5, 7 and 9. Call 9 at 2025-12-10 10:00
            // is left out, so an EndTime date does not reach 10:00 of that day.
            Assert.Equal(new[] { "7", "5", "3" }, Ids(Send("type=400&EnterNO_400=801&BeginTime=2025-12-04&EndTime=2025-12-10&pageindex=1")));
        }

        [Fact]
        public void A_web800_call_goes_on_record_and_shows_in_the_next_query_with_the_dealers_name()
        {
            // Records a web call from this caller to short number 802.
            Send("type=web800", "ShortNum=802&sCaller=13911112222&sCallerShow1=&sCalledShow1=");

            string log = Send("type=400_Dealer&BeginTime=&EndTime=&pageindex=1");
            // The new call gets id 20, next after the 19 lines written. With empty dates, none of
            // the 2025 records appears.
            Assert.Equal(new[] { "20" }, Ids(log));
            Assert.Contains("\"Company_Name\":\"Star Audi 4S\",\"CallID\":\"20\",\"CallerID\":\"13911112222\",\"Number400\":\"4008001234\",\"ShortNum\":\"802\"", log);
        }

        [Fact]
        public void The_dealers_call_log_gives_each_calls_recording_also_when_it_comes_in_pages()
        {
            // Fills each line's last, empty field with a recording name built from its call id,
            // for example rec4.wav.
            File.WriteAllLines(provider.Calls, File.ReadAllLines(provider.Calls).Select(l => l + "rec" + l.Split('\t')[0] + ".wav"));

            string page1 = Send("type=400_Dealer&BeginTime=2025-12-01&EndTime=2025-12-31&pageindex=1");
            Assert.Equal(15, Ids(page1).Length);
            // Each call on the page must carry its own recording, in the same order as the
            // CallIDs.
            Assert.Equal(Ids(page1).Select(id => "rec" + id + ".wav"), Regex.Matches(page1, "\"RecFile\":\"(.*?)\"").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void With_Is_400_off_no_log_is_asked_for_and_a_wrong_login_is_refused()
        {
            Config(false);
            // With Is_400 off, both query types answer a zero page count.
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send("type=400&EnterNO_400=801&BeginTime=&EndTime=&pageindex=1"));
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send("type=400_Dealer&BeginTime=&EndTime=&pageindex=1"));

            Config(true);
            // The account's password now differs from the pwd_400 that Config stored, so the
            // service refuses the login and the client raises a SoapHeaderException.
            File.WriteAllText(provider.Accounts, "site400\tchanged\t5001\t4008001234\t7001\n");
            Assert.Contains("LoginID or Pwd error", Assert.Throws<SoapHeaderException>(() => Send("type=400_Dealer&BeginTime=&EndTime=&pageindex=1")).Message);
        }
    }
}
