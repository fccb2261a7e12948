/*
 * Gathers shared helpers: HTML option and select-list builders, DES text encryption with the class
 * key, SMS gateway calls, whole-database backup, raw SQL execution, pager HTML, a text file under
 * /data and a cache wrapper. The SMS methods build form fields in Gateway, which URL-encodes them
 * and hands them to postSMS; postSMS POSTs to the address in AppSettings, and Sent maps a reply to
 * one fixed success text. Backup and ExeSql go through Run, whose provider Factory reads from the
 * EFCTP connection-string entry. strEFCTP decrypts that entry with the same key Encrypt uses.
 * Every pager variant passes Pager a delegate that turns a page number into a link.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 公共方法：加密、短信、备份、分页、SQL、缓存
    /// </summary>
    public class Rep_Auto_Public : IRep_Auto_Public
    {
        /// <summary>
        /// One EF context per repository instance; Get_Get_Car_Qulity, pailiang and Sele_Name query
        /// through it.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// Serves as both DES key and IV; Rep_EncryptPassword uses only the first 8 characters, so
        /// the string must be at least 8 long.
        /// </summary>
        private const string DesKey = "CHANGEME";
        /// <summary>
        /// Shared by all instances, and System.Random is not thread-safe, so RndNum locks on it
        /// while drawing digits.
        /// </summary>
        private static readonly Random rnd = new Random();

        /// <summary>
        /// DES 加密
        /// </summary>
        public string Encrypt(string Text)
        {
            // Key and IV are the same string, so Decrypt (DecryptDES, key reused as IV) reverses
            // this Base64 output.
            return new Rep_EncryptPassword().DESEncrypt(Text, DesKey, DesKey);
        }

        /// <summary>
        /// DES 解密
        /// </summary>
        public string Decrypt(string Text)
        {
            return new Rep_EncryptPassword().DecryptDES(Text, DesKey);
        }

        /// <summary>
        /// 是否4S店保养的选项，表单值 "0" 为是，"1" 为否
        /// </summary>
        public string Get_If_4S_Bao_Yang(bool b)
        {
            // Exactly one option carries selected: true marks 是 (value 0), false marks 否 (value
            // 1).
            return Option("0", "是", b) + Option("1", "否", !b);
        }

        /// <summary>
        /// 车况选项：与所选分类同级的 Auto_Class，值为 Class_ID；id 不存在时为空
        /// </summary>
        public string Get_Get_Car_Qulity(int id)
        {
            Auto_Class cur = objDB.Auto_Classs.FirstOrDefault(c => c.Class_ID == id);
            if (cur == null)
            {
                // An unknown id yields no options rather than an error.
                return "";
            }
            StringBuilder sb = new StringBuilder();
            // Siblings share the chosen row's Pid and include the row itself, which is the one
            // marked selected; e.g. id 7 under Pid 3 lists every class with Pid 3 in Rank order.
            foreach (Auto_Class item in objDB.Auto_Classs.Where(c => c.Pid == cur.Pid).OrderBy(c => c.Rank))
            {
                sb.Append(Option(item.Class_ID.ToString(), item.Item_Name, item.Class_ID == id));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 是否评估价，值 "0" 为是，"1" 为否
        /// </summary>
        public List<SelectListItem> Pinggu(bool if_pinggu)
        {
            // The value mapping is the reverse of Select_Toped: here 0 means yes.
            return new List<SelectListItem>
            {
                new SelectListItem { Value = "0", Text = "是", Selected = if_pinggu },
                new SelectListItem { Value = "1", Text = "否", Selected = !if_pinggu }
            };
        }

        /// <summary>
        /// 是否精选，值 "1" 为是，"0" 为否
        /// </summary>
        public List<SelectListItem> Select_Toped(bool b)
        {
            return new List<SelectListItem>
            {
                new SelectListItem { Value = "1", Text = "是", Selected = b },
                new SelectListItem { Value = "0", Text = "否", Selected = !b }
            };
        }

        /// <summary>
        /// 车系在产车型的发动机排量，如 "1.6L 1.8L"
        /// </summary>
        public string pailiang(int Brand_ID)
        {
            // Only rows still in production with an engine record count; zero or negative
            // displacements are dropped, duplicates collapse, and values sort ascending.
            List<double> list = objDB.Auto_CanShus.Where(c => c.Brand_ID == Brand_ID && c.If_Make == true && c.Auto_Fa_Dong_Ji != null)
                .Select(c => c.Auto_Fa_Dong_Ji.Pai_Liang).Where(p => p > 0).Distinct().OrderBy(p => p).ToList();
            // Each value prints with one decimal and an L suffix, joined by spaces: 1.6 and 2 give
            // "1.6L 2.0L"; no matching rows give an empty string.
            return string.Join(" ", list.Select(p => p.ToString("0.0") + "L"));
        }

        /// <summary>
        /// 短信签名，如 "【站点名】"；未配置站点名时为空
        /// </summary>
        public string sms_code()
        {
            // A null config or an empty site name yields no signature at all, not empty brackets.
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            if (config == null || string.IsNullOrEmpty(config.Site_Name))
            {
                return "";
            }
            return "【" + config.Site_Name + "】";
        }

        /// <summary>
        /// 程序版本（程序集版本）
        /// </summary>
        public string ver()
        {
            return typeof(Rep_Auto_Public).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// 程序日期（程序集文件的修改日期）
        /// </summary>
        public string ver_date()
        {
            // Reflects the last write to the assembly file on disk, formatted yyyy-MM-dd.
            return File.GetLastWriteTime(typeof(Rep_Auto_Public).Assembly.Location).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 把表单串 str POST 到 AppSettings["sms_gateway"]，返回网关应答；出错时返回错误信息
        /// </summary>
        public string postSMS(string str)
        {
            try
            {
                // The body goes out UTF-8 as a URL-encoded form, so str must already be encoded,
                // as Gateway builds it.
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The reply is trimmed so Sent can compare it exactly; a missing sms_gateway
                    // setting or a network failure lands in the catch.
                    return wc.UploadString(ConfigurationManager.AppSettings["sms_gateway"], str).Trim();
                }
            }
            catch (Exception ex)
            {
                // Exceptions become their message text, so callers receive a string either way.
                return ex.Message;
            }
        }

        /// <summary>
        /// 地区名称，找不到时为空
        /// </summary>
        public string Sele_Name(string area_ID)
        {
            // Projects only Name so a single column is fetched; a missing area gives "".
            return objDB.Auto_Areas.Where(a => a.Area_ID == area_ID).Select(a => a.Name).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// 短信通道二：参数由调用方 URL 编码后传入；发送成功时返回 "发送成功"
        /// </summary>
        public string SendSMSMethod(string username, string password, string method, string mobile, string msg)
        {
            // Arguments arrive URL-encoded and are decoded here because Gateway encodes every
            // field again; without Dec they would be sent double-encoded.
            string r = Gateway(method, Dec(username), Dec(password), Dec(mobile), Dec(msg));
            // Only sendsms replies are normalised through Sent; other methods return the raw
            // reply.
            return method == "sendsms" ? Sent(r) : r;
        }

        /// <summary>
        /// 短信通道二的剩余条数（uid 已 URL 编码）
        /// </summary>
        public string SMS_GetBasic(string username, string password)
        {
            // Same decoding as SendSMSMethod, with mobile and msg sent empty.
            return Gateway("getbasic", Dec(username), Dec(password), "", "");
        }

        /// <summary>
        /// 整库备份到 Downloadurl（数据库服务器上的文件路径），成功返回 1，失败 0
        /// </summary>
        public int dataBackup(string Downloadurl)
        {
            // Backs up whichever database the connection is attached to (DB_NAME()); the path is
            // bound as a parameter and resolved on the database server, and WITH INIT overwrites
            // backup sets already in that file. BACKUP reports no row count, so Run turns its -1
            // into 1, and any exception gives 0.
            return Run("DECLARE @db sysname = DB_NAME(); BACKUP DATABASE @db TO DISK = @path WITH INIT", strEFCTP(), "@path", Downloadurl);
        }

        /// <summary>
        /// SQL Server 只能整库备份：备份到 Downloadurl 目录下的 "表名_编号.bak"
        /// </summary>
        public int dataBackup_table(string num, string tablename, string Downloadurl)
        {
            // Table name and num only shape the file name; the whole database is still backed up.
            // num "3" and tablename "News" give News_3.bak inside Downloadurl.
            return dataBackup(Path.Combine(Downloadurl, tablename + "_" + num + ".bak"));
        }

        /// <summary>
        /// n 位随机数字串
        /// </summary>
        public string RndNum(int VcodeNum)
        {
            StringBuilder sb = new StringBuilder();
            lock (rnd)
            {
                // Each pass appends one digit 0-9, so leading zeros occur and the length equals
                // VcodeNum; zero or negative gives "".
                for (int i = 0; i < VcodeNum; i++)
                {
                    sb.Append(rnd.Next(10));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 分页，链接为 url/strparam_页码，strparam 为空时 url/页码
        /// </summary>
        public string mypage(string url, string strparam, int total, int pageId, int pageSize)
        {
            // url "/news" with strparam "5" gives links like /news/5_3; an empty strparam gives
            // /news/3.
            string head = url + "/" + (string.IsNullOrEmpty(strparam) ? "" : strparam + "_");
            return Pager(i => head + i, total, pageId, pageSize);
        }

        /// <summary>
        /// 文章内容分页：静态页 url.html、url_2.html…；url 为空时 ?page=页码 加 strparam
        /// </summary>
        public string mypage_content(string url, string strparam, int total, int pageId, int pageSize)
        {
            if (string.IsNullOrEmpty(url))
            {
                // strparam follows the number directly: "&id=9" on page 2 gives ?page=2&id=9.
                return Pager(i => "?page=" + i + strparam, total, pageId, pageSize);
            }
            // Page 1 has no suffix: url "a/b" gives a/b.html, a/b_2.html, a/b_3.html.
            return Pager(i => url + (i > 1 ? "_" + i : "") + ".html", total, pageId, pageSize);
        }

        /// <summary>
        /// 按原样执行查询，返回结果表
        /// </summary>
        public DataTable GetTable(string Sql, string ConnectionString)
        {
            // The provider comes from the EFCTP entry even though the connection string is the
            // caller's, so both must target the same database type.
            DbProviderFactory f = Factory();
            using (DbConnection conn = f.CreateConnection())
            {
                conn.ConnectionString = ConnectionString;
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = Sql;
                DbDataAdapter da = f.CreateDataAdapter();
                da.SelectCommand = cmd;
                DataTable dt = new DataTable();
                // Fill opens and closes the connection itself; exceptions propagate here, unlike
                // ExeSql.
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 按原样执行语句，返回影响行数；不计行数的语句（备份、还原等）成功时为 1，出错为 0
        /// </summary>
        public int ExeSql(string Sql, string ConnectionString)
        {
            // No parameter is bound, and Run turns every exception into 0.
            return Run(Sql, ConnectionString, null, null);
        }

        /// <summary>
        /// 连接串 EFCTP 的 ADO.NET 连接串；不含 "Data Source" 时为 DES 密文，先解密
        /// </summary>
        public string strEFCTP()
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["EFCTP"];
            if (cs == null)
            {
                // A missing EFCTP entry yields "", which dataBackup then hands to Run.
                return "";
            }
            string s = cs.ConnectionString;
            // A string is taken as plain only if it contains "Data Source" in any case; anything
            // else is treated as Base64 DES ciphertext, and Decrypt throws if it is not.
            return s.IndexOf("Data Source", StringComparison.OrdinalIgnoreCase) < 0 ? Decrypt(s) : s;
        }

        /// <summary>
        /// 同 mypage
        /// </summary>
        public string mypage_News(string url, string strparam, int total, int pageId, int pageSize)
        {
            return mypage(url, strparam, total, pageId, pageSize);
        }

        /// <summary>
        /// 同 mypage
        /// </summary>
        public string mypage2(string url, string strparam, int total, int pageId, int pageSize)
        {
            return mypage(url, strparam, total, pageId, pageSize);
        }

        /// <summary>
        /// 报价分页，链接为 url/页码
        /// </summary>
        public string mypage_price(string url, int total, int page, int size)
        {
            // Pager clamps page into 1..pages.
            return Pager(i => url + "/" + i, total, page, size);
        }

        /// <summary>
        /// 读取 /data/tree.txt，不存在时为空
        /// </summary>
        public string stringtree()
        {
            // Needs a live HttpContext; the virtual path maps under the site root.
            string file = HttpContext.Current.Server.MapPath(TreeFile);
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "";
        }

        /// <summary>
        /// 写入 /data/tree.txt
        /// </summary>
        public void poststringtree(string tree)
        {
            string file = HttpContext.Current.Server.MapPath(TreeFile);
            // Creates the data folder first so the write does not fail on a missing directory; a
            // null tree writes an empty file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, tree ?? "", Encoding.UTF8);
        }

        /// <summary>
        /// 同 dataBackup_table
        /// </summary>
        public int dataBackup_table_news(string num, string tablename, string Downloadurl)
        {
            return dataBackup_table(num, tablename, Downloadurl);
        }

        /// <summary>
        /// 根据Key 得到 Value
        /// </summary>
        public object Get_Cach(string cach_key)
        {
            return DataCache.GetCache(cach_key);
        }

        /// <summary>
        /// 设置 Cach，null 不缓存并返回 false
        /// </summary>
        public bool Set_Cach(object o, string cach_key)
        {
            // null is still handed to DataCache; the result only reports whether o was non-null,
            // not anything DataCache did.
            DataCache.SetCache(cach_key, o);
            return o != null;
        }

        /// <summary>
        /// 短信通道一：发送成功时返回 "发送成功"，否则返回网关应答或错误信息
        /// </summary>
        public string SendSMS(string username, string password, string mobile, string msg)
        {
            // Credentials and text go to Gateway as given, unlike SendSMSMethod, which URL-decodes
            // first.
            return Sent(Gateway("sendsms", username, password, mobile, msg));
        }

        /// <summary>
        /// 短信通道一的余额
        /// </summary>
        public string GetBalance(string username, string password)
        {
            // Same form fields as sending, with mobile and msg left empty.
            return Gateway("balance", username, password, "", "");
        }

        /// <summary>
        /// 短信账号注册
        /// </summary>
        public string registSMS(string username, string password)
        {
            return Gateway("regist", username, password, "", "");
        }

        /// <summary>
        /// 读取虚拟路径 url 处的文件（UTF-8）
        /// </summary>
        public string string_ReadFile(string url)
        {
            // Throws if the file is missing, unlike stringtree.
            return File.ReadAllText(HttpContext.Current.Server.MapPath(url), Encoding.UTF8);
        }

        /// <summary>
        /// 手机号格式检查：1 开头的 11 位
        /// </summary>
        public bool CheckPhoneIsAble(string phone)
        {
            // Trims before matching, and the second digit must be 3-9: an 11-digit string starting
            // 13 passes, one starting 12 or only 10 digits long fails.
            return phone != null && Regex.IsMatch(phone.Trim(), @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// Virtual path shared by stringtree and poststringtree.
        /// </summary>
        private const string TreeFile = "/data/tree.txt";

        private static string Option(string value, string text, bool selected)
        {
            // Only text is HTML-encoded; value goes in verbatim, which holds for the digit values
            // passed in this class.
            return "<option value=\"" + value + "\"" + (selected ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(text) + "</option>";
        }

        private static string Dec(string s)
        {
            // Null becomes "" so Gateway still sends every field.
            return HttpUtility.UrlDecode(s ?? "");
        }

        /// <summary>
        /// 以表单字段 method/user/pwd/mobile/msg 请求短信网关
        /// </summary>
        private string Gateway(string method, string user, string pwd, string mobile, string msg)
        {
            // Each field is encoded on its own, so an & or = inside a message cannot split the
            // form.
            return postSMS("method=" + HttpUtility.UrlEncode(method) + "&user=" + HttpUtility.UrlEncode(user) + "&pwd=" + HttpUtility.UrlEncode(pwd)
                + "&mobile=" + HttpUtility.UrlEncode(mobile) + "&msg=" + HttpUtility.UrlEncode(msg));
        }

        /// <summary>
        /// 网关应答 "0"、"ok"、"success" 或含 "成功" 视为发送成功
        /// </summary>
        private static string Sent(string r)
        {
            // Exact comparison works because postSMS trims the reply; a reply containing 成功
            // anywhere also counts. An exception message from postSMS comes back unchanged.
            bool ok = r == "0" || r.Equals("ok", StringComparison.OrdinalIgnoreCase) || r.Equals("success", StringComparison.OrdinalIgnoreCase) || r.Contains("成功");
            return ok ? "发送成功" : r;
        }

        /// <summary>
        /// EFCTP 所写的提供程序，缺省 SqlClient
        /// </summary>
        private static DbProviderFactory Factory()
        {
            // A missing EFCTP entry or an empty ProviderName means SqlClient.
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["EFCTP"];
            try
            {
                return DbProviderFactories.GetFactory(cs == null || string.IsNullOrEmpty(cs.ProviderName) ? "System.Data.SqlClient" : cs.ProviderName);
            }
            catch (Exception)
            {
                // An unregistered provider name also falls back to SqlClient instead of failing.
                return System.Data.SqlClient.SqlClientFactory.Instance;
            }
        }

        /// <summary>
        /// 执行语句（可带一个参数），返回影响行数，无行数时 1，出错 0
        /// </summary>
        private int Run(string Sql, string ConnectionString, string name, object value)
        {
            try
            {
                using (DbConnection conn = Factory().CreateConnection())
                {
                    conn.ConnectionString = ConnectionString;
                    DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = Sql;
                    // Five minutes, to let long statements such as BACKUP finish.
                    cmd.CommandTimeout = 300;
                    if (name != null)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = name;
                        // ADO.NET expects DBNull.Value, not null, for SQL NULL.
                        p.Value = value ?? (object)DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    conn.Open();
                    int n = cmd.ExecuteNonQuery();
                    // ExecuteNonQuery gives -1 for statements without a row count, mapped to 1 so
                    // success is not read as 0; an UPDATE touching no rows still returns 0.
                    return n < 0 ? 1 : n;
                }
            }
            catch (Exception)
            {
                // Any failure, including a bad connection string, collapses to 0.
                return 0;
            }
        }

        /// <summary>
        /// 分页 HTML：首页、上一页、当前页前后各 4 页、下一页、末页；total 45、pageSize 10 为 5 页
        /// </summary>
        private static string Pager(Func<int, string> href, int total, int pageId, int pageSize)
        {
            // Ceiling division with at least one page: total 45, pageSize 10 gives (45+9)/10 = 5;
            // total 0 or a non-positive pageSize gives 1.
            int pages = pageSize > 0 ? Math.Max(1, (total + pageSize - 1) / pageSize) : 1;
            // Clamps pageId into 1..pages: 0 becomes 1, and 9 with 5 pages becomes 5.
            int cur = Math.Min(Math.Max(pageId, 1), pages);
            StringBuilder sb = new StringBuilder("<div id=\"pager\"><ul class=\"pages\">");
            // On page 1, first and previous render as plain pgEmpty items.
            sb.Append(PageItem(href, 1, "首页", cur > 1)).Append(PageItem(href, cur - 1, "上一页", cur > 1));
            // Window of at most nine numbers: page 3 of 5 shows 1-5, page 10 of 20 shows 6-14.
            for (int i = Math.Max(1, cur - 4); i <= Math.Min(pages, cur + 4); i++)
            {
                // The current page is plain text, never a link.
                sb.Append(i == cur ? "<li class=\"pgCurrent\">" + i + "</li>" : PageItem(href, i, i.ToString(), true));
            }
            // On the last page, next and last render plain; with a single page all four navigation
            // items are plain.
            sb.Append(PageItem(href, cur + 1, "下一页", cur < pages)).Append(PageItem(href, pages, "末页", cur < pages));
            return sb.Append("</ul></div>").ToString();
        }

        private static string PageItem(Func<int, string> href, int page, string text, bool link)
        {
            // The link target is attribute-encoded while text goes in raw, which holds for the
            // fixed labels and digits used here; the anchor wraps the li.
            return link ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(href(page)) + "\"><li>" + text + "</li></a>" : "<li class=\"pgEmpty\">" + text + "</li>";
        }
    }
}
