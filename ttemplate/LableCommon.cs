/*
 * Renders HTML tag templates by reading a template file, running a SQL query and filling @name@
 * placeholders with column values and computed URLs. tag_loop and tag_loop_all forward to
 * tag_loops. tag_loops loads the template from the skeleton folder named by get_cur("0"), fetches
 * a DataSet through ADO and picks a branch by exact table name. Each branch either fills the whole
 * file row by row or repeats every {loop}...{/loop} block once per row, using LableDate, LablePic
 * and LableURL to format single values. tag_if and LableIf resolve {if(...)}...{/if} blocks
 * against a row or a row counter. Every render that gets past the early returns ends by replacing
 * the literal {Config.Site_Domain} with the configured site domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using DoMain.Models;
using DoMain.Repository;
using DoMain.DB_Context;
namespace ttemplate
{
    /// <summary>
    /// Has only static methods and declares no fields. Each call to tag_loops builds its own
    /// repositories, ADO helper and data context, and the class itself keeps nothing between calls.
    /// </summary>
    public class LableCommon
    {
        public static string LableDate(string d, int i)
        {
            // Convert.ToDateTime reads the text with the current culture. Text it cannot parse
            // throws FormatException, and a null string yields DateTime.MinValue rather than an
            // exception.
            DateTime d2=Convert.ToDateTime(d);
            string date="";
            // Formats for i: 1 full date and time, 2 short date, 3 long date, 4 month and day
            // joined by a dash, 5 the culture's month-day pattern, 6 year, dash, month, and
            // anything else year and month run together.
            switch(i)
            {
                case 1:
                    date=d2.ToString();
                    break;
                case 2:
                    date=d2.ToShortDateString();
                    break;
                case 3:
                    date=d2.ToLongDateString();
                    break;
                case 4:
                    // MM and dd are zero-padded and the dash is a literal. Month 3, day 7 prints
                    // as 03-07 whatever the culture.
                    date=string.Format("{0:MM-dd}",d2);
                    break;
                case 5:
                    // The single letter M on its own is the standard month-day pattern, so its
                    // wording and order follow the current culture rather than a fixed layout.
                    date=string.Format("{0:M}",d2);
                    break;
                case 6:
                    date = string.Format("{0:yyyy-MM}", d2);
                    break;
                default:
                    // Any i outside 1 to 6, including 0 and negative values, lands here. It gives
                    // the four-digit year followed directly by the zero-padded month, six digits
                    // in all.
                    date = string.Format("{0:yyyyMM}", d2);
                    break;
            }
            return date;
        }

        /// <summary>
        /// Returns the image path for a row. With t false, pic is rewritten to its thumbnail
        /// variant; an empty result falls back to the no-picture image of the current template
        /// skeleton. pic must not be null when t is false, because Replace is called on it; callers
        /// pass DataRow values through ToString, which gives "" for DBNull.
        /// </summary>
        public static string LablePic(string pic, bool t)
        {
            Rep_template_cur tcur = new Rep_template_cur();
            // get_cur("0") supplies the skeleton folder name in value. It is called on every call,
            // even when pic is non-empty and the fallback is not needed.
            template_cur cur = tcur.get_cur("0");
            // Thumbnail rewrite: every ".." is removed, then each listed extension gains _small in
            // front of it. For example, ../up/a.jpg becomes /up/a_small.jpg. Extension matching is
            // case-sensitive, so a.JPG keeps its name apart from the dot removal.
            if (!t)
                pic = pic.Replace("..", "").Replace(".jpg", "_small.jpg").Replace(".jpeg", "_small.jpeg").Replace(".gif", "_small.gif").Replace(".bmp", "_small.bmp").Replace(".png", "_small.png");
            // The empty check comes after the rewrite, so an empty pic passes through the rewrite
            // unchanged and still reaches the fallback. The fallback is
            // /template/<skeleton>/images/small_nopic.gif whether or not t is set.
            pic = pic == "" ?"/template/"+ cur.value +"/images/small_nopic.gif": pic;
            return pic ;
        }
        /// <summary>
        /// Loads a tag template as text from template/&lt;ske&gt;/tag/&lt;temp&gt;.html under the
        /// application base directory. tag_loops passes the current skeleton name as ske; for temp
        /// hot and ske blue the path ends in template/blue/tag/hot.html.
        /// </summary>
        public static string Lablefile(string temp,string ske)
        {
            string file = "";
            
                // The base directory is joined without adding a separator, so the path depends on
                // BaseDirectory ending with one. ReadAllText throws when the file is absent, so a
                // "" result here only comes from an existing file with no content.
                file = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory.ToString()+"template/" + ske + "/tag/" + temp + ".html");
            return file;
        }
        public static string LableURL(string table, DataRow dr,string domain)
        {
            string url="";
            switch(table)
            {
                case "auto_news":
                    // If_Link is compared as text. In tag_loops it comes from a string column that
                    // was assigned a bool, which the column stores as "True" or "False". For
                    // "False" the link is domain joined directly to the row's link value;
                    // otherwise Link_Url is used as it stands.
                    if (dr["if_link"].ToString() == "False")
                        url =  domain + dr["link"].ToString();
                    else
                        url =  dr["Link_Url"].ToString();
                    break;
                case "auto_car_tg":
                    // This case returns a path with no domain in front, unlike the auto_news case,
                    // so a browser resolves it against the host serving the page. Tg_ID 5 gives
                    // /huodong/topic/5.
                    url ="/huodong/topic/" + dr["Tg_ID"].ToString();
                    break;
                default:
                    url = "";
                    break;
            }
            return url;
        }
        /// <summary>
        /// Maps a short key to a fixed user-facing message that tag_loops returns in place of
        /// rendered HTML. tag_loops uses "file" for empty template text and "con" for a null
        /// DataSet. Unknown keys return "", so a caller passing one through would emit nothing.
        /// </summary>
        public static string GetErrMsg(string type)
        {
            switch (type)
            {
                case "table":
                    return "数据表不能为空！";
                case "temp":
                    return "标签模板不能为空！";
                case "file":
                    return "请确认模板文件是否存在！";
                case "con":
                    return "数据读取出错！请确认标签调用是否正确！";
                default: return "";
            }
            
        }
        /// <summary>
        /// Forwards to tag_loops with cif and table swapped into its parameter order. cif becomes
        /// ifpic and decides whether picture paths are rewritten to thumbnails.
        /// </summary>
        public static string tag_loop(string temp, string strSQL, string datetype, bool cif, string table,bool ifchang)
        {
            return tag_loops(temp, strSQL, datetype, table, cif,ifchang);
        }
        /// <summary>
        /// Forwards exactly as tag_loop does with the same arguments, so both give the same output
        /// for the same inputs.
        /// </summary>
        public static string tag_loop_all(string temp, string strSQL, string datetype, bool cif, string table,bool ifchang)
        {
            return tag_loops(temp, strSQL, datetype, table, cif,ifchang);
        }
        public static string tag_loops(string temp, string strSQL, string datetype, string table, bool ifpic,bool ifchang)
        {
            // The skeleton from get_cur("0") decides which template folder is read. config
            // supplies Site_Domain and If_Domain for every URL built below.
            Rep_template_cur tcur = new Rep_template_cur();
            template_cur cur = tcur.get_cur("0");
            // r2car and rlogin are created before the branch is chosen. Among the branches, r2car
            // is read only by 2car_Company and rlogin only by Auto_Company_Info.
            Rep_Auto_2car r2car = new Rep_Auto_2car();
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            Rep_Auto_Login rlogin=new Rep_Auto_Login();
            string file = Lablefile(temp, cur.value);
            // Only text that is exactly "" triggers the "file" message. A template of whitespace
            // alone continues and renders as that whitespace.
            if (file == "")
                return GetErrMsg("file");
            ADO ado=new ADO();
            // db is the data context behind the LINQ lookups of companies and pinned news; one
            // instance serves every lookup in the render.
            Soltato_DB db = new Soltato_DB();
            // strSQL already holds the whole query, and ToString on a string returns the same
            // text, so nothing is added to the statement here.
            DataSet ds = ado.GetDataSet(strSQL.ToString());
            // A null DataSet returns the "con" message. A non-null DataSet must hold at least one
            // table, since Tables[0] is read next.
            if (ds == null)
                return GetErrMsg("con");
            int rcount = ds.Tables[0].Rows.Count;
            // With zero rows the template is discarded and a fixed no-data text is returned in its
            // place. The {Config.Site_Domain} substitution at the end is not reached in this case.
            if (rcount == 0)
            {
                file = "暂无数据！";
                return file;
            }
            // Singleline lets . cross line breaks, so a loop body may span lines. The lazy +? ends
            // each match at the first {/loop}, so loops cannot nest, and IgnoreCase also accepts
            // {LOOP}. The braces are literal because they do not form a quantifier. An empty
            // {loop}{/loop} does not match, since + needs at least one character.
            Regex r = new Regex("{loop}(.+?){/loop}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            MatchCollection ms = r.Matches(file);
            // i is the number of loop blocks. 0 selects whole-file mode, where markers anywhere in
            // the template are filled directly. A positive count selects block mode, where only
            // block bodies are repeated per row and markers outside the blocks are left as they
            // are.
            int i = ms.Count;
            // count tracks how many rows have been written; block mode resets it to 0 at the start
            // of each block.
            int count = 0;
            // Auto_Special rows need title, Template_ID, Special_ID and Special_Pic columns. The
            // link goes to a zhuanti page whose middle segment depends on Template_ID.
            if (table == "Auto_Special")
            {
                // Whole-file mode: string.Replace swaps every occurrence, so the first row fills
                // all @title@, @link@ and @pic_path@ markers and later rows find none left. With
                // three rows only the first row's values appear, though the loop still runs three
                // times.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        string zt="";
                        // Template_ID 3 maps to chezhan, 1 or 4 to newcar, and every other value,
                        // including empty, to kaiye. The test compares text, so "03" would fall to
                        // kaiye.
                        if (dr["Template_ID"].ToString() == "3")
                        {
                            zt="chezhan";
                        }
                        else if (dr["Template_ID"].ToString() == "1"|| dr["Template_ID"].ToString() == "4")
                        {
                            zt="newcar";
                        }
                        else
                        {
                            zt="kaiye";
                        }
                        // For Template_ID 4 and Special_ID 12 the link is Site_Domain +
                        // /zhuanti/newcar/12. This branch always uses Site_Domain as the prefix,
                        // whatever If_Domain holds.
                        file = file.Replace("@link@", config.Site_Domain + "/zhuanti/" + zt + "/" + dr["Special_ID"].ToString());
                        // ifpic decides whether the Special_Pic path becomes its _small variant.
                        // An empty path gives the skeleton's no-picture image.
                        file = file.Replace("@pic_path@", LablePic(dr["Special_Pic"].ToString(), ifpic));
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    // Block mode: each block body is copied once per row, the copy is filled, and
                    // the copies are joined in row order. A body <li>@title@</li> with rows titled
                    // A and B becomes <li>A</li><li>B</li>, which then replaces the whole
                    // {loop}...{/loop} block.
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts="";
                        count=0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ts restarts from the unfilled body for each row. That is what gives
                            // every row its own copy, instead of working on markers the previous
                            // row already consumed.
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            string zt="";
                        if (dr["Template_ID"].ToString() == "3")
                        {
                            zt="chezhan";
                        }
                        else if (dr["Template_ID"].ToString() == "1"|| dr["Template_ID"].ToString() == "4")
                        {
                            zt="newcar";
                        }
                        else
                        {
                            zt="kaiye";
                        }
                            ts = ts.Replace("@link@", config.Site_Domain + "/zhuanti/" + zt + "/" + dr["Special_ID"].ToString());
                            ts = ts.Replace("@pic_path@", LablePic(dr["Special_Pic"].ToString(), ifpic));
                            temp_this += ts;
                            count++;
                        }
                        // Group 0 is the full block text, and Replace changes every identical
                        // occurrence. Two blocks with the same text are therefore both filled
                        // during the first pass, and the second pass finds nothing left to
                        // replace.
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Car_Brand")
            {
                // Auto_Car_Brand fills brand name, Brand_Pin_Yin and brand ID with no further
                // lookups. In whole-file mode only the first row's values reach the output, as in
                // the branch above.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@brand_name@", dr["Brand_Name"].ToString());
                        file = file.Replace("@brand_zimu@", dr["Brand_Pin_Yin"].ToString());
                        file = file.Replace("@brand_id@", dr["Brand_ID"].ToString());
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            // These column names differ in case from the whole-file branch.
                            // DataRow lookups fall back to a case-insensitive match, so brand_name
                            // and Brand_Name read the same column.
                            ts = ts.Replace("@brand_name@", dr["brand_name"].ToString());
                            ts = ts.Replace("@brand_zimu@", dr["Brand_Pin_Yin"].ToString());
                            ts = ts.Replace("@brand_id@", dr["brand_id"].ToString());
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Car_Price")
            {
                // Auto_Car_Price rows only need a user_id. For each one, the newest price row of
                // that user is queried, and its car parameters, brand and company are loaded to
                // fill titles, pictures, prices, contact details and links.
                if (i == 0)
                {
                    Rep_Auto_Can_Shu cs = new Rep_Auto_Can_Shu();
                    Rep_Auto_Car_Brand cb = new Rep_Auto_Car_Brand();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // user_id goes through Convert.ToInt32 before being joined into the text,
                        // so only digits and a sign reach the SQL. top 1 with order by Price_Date
                        // desc picks that user's most recent price row.
                        string sql = "select top 1* from Auto_Car_Price where USER_ID=" + Convert.ToInt32(dr["user_id"]) + " order by Price_Date desc";
                        // Each user must have at least one price row. An empty result makes
                        // Rows[0] throw IndexOutOfRangeException, which ends the whole render.
                        DataRow row = ado.GetDataSet(sql).Tables[0].Rows[0];
                        // Car_ID from the price row selects the parameter entity, whose Brand_ID
                        // then selects the brand. The brand supplies Brand_Logo_Pic for @car_logo@
                        // and Url4 for @car_pic@.
                        Auto_Can_Shu can_shu = cs.Get_Entity(Convert.ToInt32(row["Car_ID"]));
                        Auto_Car_Brand car_brand = cb.Get_Entity(can_shu.Brand_ID);
                        file = file.Replace("@title@", can_shu.车型名称);
                        file = file.Replace("@car_logo@", car_brand.Brand_Logo_Pic);
                        file = file.Replace("@car_pic@", car_brand.Url4);
                        file = file.Replace("@factory_price@", can_shu.厂商指导价.ToString());
                        // @dealer_price@ comes from the price row, while @factory_price@ comes
                        // from the parameter entity, so the two prices are read from different
                        // records.
                        file = file.Replace("@dealer_price@", row["Dealer_Price"].ToString());
                        int user_id = Convert.ToInt32(row["User_ID"]);
                        // FirstOrDefault returns null when no company has this User_ID, and the
                        // property reads that follow would then throw NullReferenceException.
                        // Every price row's user therefore needs a company record.
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        // @company_name@ takes Company_Short_Name and @company_tel@ takes
                        // Xiao_Shou_Tel. Chaining the two Replace calls has the same effect as two
                        // separate statements.
                        file = file.Replace("@company_name@", company.Company_Short_Name).Replace("@company_tel@", company.Xiao_Shou_Tel);
                        // A datetype of "" leaves @date@ in place. Any other value must parse as
                        // an integer; int.Parse throws FormatException for text such as "short".
                        if (datetype != "")
                            file = file.Replace("@date@", LableDate(row["Price_Date"].ToString(), int.Parse(datetype)));
                        // An empty sale_info is replaced by a fixed fallback message, so
                        // @sale_info@ never ends up blank in this branch.
                        if (row["sale_info"].ToString() == "")
                            file = file.Replace("@sale_info@", "暂无优惠");
                        else
                            file = file.Replace("@sale_info@", row["sale_info"].ToString());

                        // If_Domain true builds subdomain-style links by replacing every www in
                        // Site_Domain. With a host starting with www and Brand_ID 7, the car link
                        // is the matching car host plus /7/. A Site_Domain without www is left
                        // unchanged by Replace, so the links then stay on the main host.
                        if (config.If_Domain)
                        {
                            file = file.Replace("@car_link@", config.Site_Domain.Replace("www", "car") + "/" + car_brand.Brand_ID + "/");
                            file = file.Replace("@car_name@", car_brand.Brand_Name);
                            // Company link priority: an open company with a non-empty Top_Dns uses
                            // Top_Dns, an open company without one uses Erji_Dns, and a company
                            // that is not open gets a link under the main site.
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    // Theme_ID 4 selects /dealer/ paths and points @price_link@ at
                                    // the car page /cars/<Car_ID>. Any other theme selects /vip/
                                    // paths and points @price_link@ at the same /inquery/ page as
                                    // @xunjia_url@. For user 8, car 30 and Theme_ID 4 the result
                                    // is Top_Dns + /dealer/8/cars/30.
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@price_link@", company.Top_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        file = file.Replace("@shijia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        file = file.Replace("@price_link@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        file = file.Replace("@shijia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                    }
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@price_link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        file = file.Replace("@shijia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        file = file.Replace("@price_link@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        file = file.Replace("@shijia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Erji_Dns + "/vip/" + company.User_ID +"/inquery/");
                                    }
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // Company not open: the host comes from Site_Domain with www
                                // swapped for dealer or vip according to the theme. @company_url@
                                // is that host plus /<User_ID>.
                                if (company.Theme_ID == 4)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                    file = file.Replace("@price_link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                    file = file.Replace("@shijia_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/drive/");
                                    file = file.Replace("@xunjia_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/inquery/");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                    file = file.Replace("@price_link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/inquery/");
                                    file = file.Replace("@shijia_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/drive/");
                                    file = file.Replace("@xunjia_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/inquery/");
                                }
                            }
                        }
                        else
                        {
                            // If_Domain false builds path-style links on Site_Domain itself. The
                            // car link becomes Site_Domain + /car/<Brand_ID>/, and companies that
                            // are not open get /dealer/ or /vip/ paths under it.
                            file = file.Replace("@car_link@", config.Site_Domain + "/car/" + car_brand.Brand_ID + "/");
                            file = file.Replace("@car_name@", car_brand.Brand_Name);
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@price_link@", company.Top_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        file = file.Replace("@shijia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        file = file.Replace("@price_link@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        file = file.Replace("@shijia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                    }
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@price_link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        file = file.Replace("@shijia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        file = file.Replace("@price_link@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        file = file.Replace("@shijia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/drive/");
                                        file = file.Replace("@xunjia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                    }
                                }
                            }
                            else
                            {
                                if (company.Theme_ID == 4)
                                {
                                    // Path style, company not open, Theme_ID 4 and user 8:
                                    // @company_url@ is Site_Domain + /dealer/8 and @shijia_url@ is
                                    // Site_Domain + /dealer/8/drive/.
                                    file = file.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                    file = file.Replace("@price_link@", config.Site_Domain + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                    file = file.Replace("@shijia_url@", config.Site_Domain + "/dealer/" + company.User_ID + "/drive/");
                                    file = file.Replace("@xunjia_url@", config.Site_Domain + "/dealer/" + company.User_ID + "/inquery/");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                    file = file.Replace("@price_link@", config.Site_Domain + "/vip/" + company.User_ID + "/inquery/");
                                    file = file.Replace("@shijia_url@", config.Site_Domain + "/vip/" + company.User_ID + "/drive/");
                                    file = file.Replace("@xunjia_url@", config.Site_Domain + "/vip/" + company.User_ID + "/inquery/");
                                }
                            }
                        }

                        count++;
                    }
                }
                else
                {
                    // Block mode for prices applies the same lookups and link rules per row into
                    // the block copy. The two repositories are created once here and shared across
                    // all blocks and rows.
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    Rep_Auto_Can_Shu cs =new Rep_Auto_Can_Shu();
                        Rep_Auto_Car_Brand cb = new Rep_Auto_Car_Brand();
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                        // The price query and entity lookups sit inside both the block loop and
                        // the row loop. Two blocks over ten rows issue twenty price queries plus
                        // the matching entity and company lookups.
                        string sql = "select top 1* from Auto_Car_Price where USER_ID=" + Convert.ToInt32(dr["user_id"]) + " order by Price_Date desc";
                        DataRow row = ado.GetDataSet(sql).Tables[0].Rows[0];
                            ts = temps;
                            Auto_Can_Shu can_shu =cs.Get_Entity(Convert.ToInt32(row["Car_ID"]));
                            Auto_Car_Brand car_brand = cb.Get_Entity(can_shu.Brand_ID);
                            ts = ts.Replace("@car_logo@", car_brand.Brand_Logo_Pic);
                            ts = ts.Replace("@car_pic@", car_brand.Url4);
                            ts = ts.Replace("@title@", can_shu.车型名称);
                            ts = ts.Replace("@factory_price@", can_shu.厂商指导价.ToString());
                            ts = ts.Replace("@dealer_price@", row["Dealer_Price"].ToString());
                            int user_id=Convert.ToInt32(row["User_ID"]);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            ts = ts.Replace("@company_name@", company.Company_Short_Name).Replace("@company_tel@", company.Xiao_Shou_Tel);
                            if (datetype != "")
                                ts = ts.Replace("@date@", LableDate(row["Price_Date"].ToString(), int.Parse(datetype)));
                            if (row["sale_info"].ToString() == "")
                                ts = ts.Replace("@sale_info@", "暂无优惠");
                            else
                                ts = ts.Replace("@sale_info@", row["sale_info"].ToString());
                            // Same If_Domain, If_Open, Top_Dns and Theme_ID rules as whole-file
                            // mode, written into ts instead of file.
                            if (config.If_Domain)
                            {
                                ts = ts.Replace("@car_link@", config.Site_Domain.Replace("www", "car") + "/" + car_brand.Brand_ID + "/");
                                ts = ts.Replace("@car_name@", car_brand.Brand_Name);
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@price_link@", company.Top_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                            ts = ts.Replace("@shijia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@price_link@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                            ts = ts.Replace("@shijia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        }
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@price_link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                            ts = ts.Replace("@shijia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@price_link@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                            ts = ts.Replace("@shijia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Erji_Dns+"/vip/"+ company.User_ID + "/inquery/");
                                        }
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                        ts = ts.Replace("@price_link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        ts = ts.Replace("@shijia_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/drive/");
                                        ts = ts.Replace("@xunjia_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                        ts = ts.Replace("@price_link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/inquery/");
                                        ts = ts.Replace("@shijia_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/drive/");
                                        ts = ts.Replace("@xunjia_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/inquery/");
                                    }
                                }
                            }
                            else
                            {
                                ts = ts.Replace("@car_link@", config.Site_Domain + "/car/" + car_brand.Brand_ID + "/");
                                ts = ts.Replace("@car_name@", car_brand.Brand_Name);
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@price_link@", company.Top_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                            ts = ts.Replace("@shijia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Top_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@price_link@", company.Top_Dns + "/vip/" + company.User_ID + "/inquery/");
                                            ts = ts.Replace("@shijia_url@", company.Top_Dns + "/vip/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Top_Dns + "/vip/" + company.User_ID +"/inquery/");
                                        }
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@price_link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                            ts = ts.Replace("@shijia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Erji_Dns + "/dealer/" + company.User_ID + "/inquery/");
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@price_link@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                            ts = ts.Replace("@shijia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/drive/");
                                            ts = ts.Replace("@xunjia_url@", company.Erji_Dns + "/vip/" + company.User_ID + "/inquery/");
                                        }
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                        ts = ts.Replace("@price_link@", config.Site_Domain + "/dealer/" + company.User_ID + "/cars/" + row["Car_ID"]);
                                        ts = ts.Replace("@shijia_url@", config.Site_Domain + "/dealer/" + company.User_ID + "/drive/");
                                        ts = ts.Replace("@xunjia_url@", config.Site_Domain + "/dealer/" + company.User_ID + "/inquery/");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                        ts = ts.Replace("@price_link@", config.Site_Domain + "/vip/" + company.User_ID + "/inquery/");
                                        ts = ts.Replace("@shijia_url@", config.Site_Domain + "/vip/" + company.User_ID + "/drive/");
                                        ts = ts.Replace("@xunjia_url@", config.Site_Domain + "/vip/" + company.User_ID + "/inquery/");
                                    }
                                }
                            }
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_zulin_price")
            {
                // Auto_zulin_price rows already carry the display values (brand_name, the three
                // price columns, yajing, baoxianfei, company_name, pic_path, tel), which are
                // copied straight in. Only the company links need a lookup.
                if (i == 0)
                {
                    Rep_Auto_Can_Shu cs = new Rep_Auto_Can_Shu();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // @title@ takes brand_name here rather than a title column, and pic_path
                        // is copied without going through LablePic, so ifpic has no effect on it.
                        file = file.Replace("@title@", dr["brand_name"].ToString());
                        file = file.Replace("@day_price@", dr["day_price"].ToString());
                        file = file.Replace("@week_price@", dr["week_price"].ToString());
                        file = file.Replace("@month_price@", dr["month_price"].ToString());
                        file = file.Replace("@yajing@", dr["yajing"].ToString());
                        file = file.Replace("@baoxianfei@", dr["baoxianfei"].ToString());
                        file = file.Replace("@company_name@", dr["company_name"].ToString());
                        file = file.Replace("@pic_path@", dr["pic_path"].ToString());
                        file = file.Replace("@tel@", dr["tel"].ToString());
                        // The company is found by matching company_ID against User_ID. No match
                        // leaves company null, and the link code below would then throw
                        // NullReferenceException.
                        int user_id = Convert.ToInt32(dr["company_ID"]);
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        if (datetype != "")
                            file = file.Replace("@date@", LableDate(dr["create_time"].ToString(), int.Parse(datetype)));
                        // Links in this branch ignore Theme_ID. Open companies use Top_Dns or
                        // Erji_Dns; companies that are not open use a zulin host (If_Domain true)
                        // or a /zulin/ path under Site_Domain.
                        if (config.If_Domain)
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    // Every price link ends in /price/1 as a fixed last segment.
                                    // For user 8 under Top_Dns it reads Top_Dns +
                                    // /zulin/8/price/1.
                                    file = file.Replace("@price_link@", company.Top_Dns + "/zulin/" + company.User_ID + "/price/1");
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    file = file.Replace("@price_link@", company.Erji_Dns + "/zulin/" + company.User_ID + "/price/1");
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // With www swapped for zulin, the home link of a company that is
                                // not open is that host plus /<User_ID>.
                                file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID);
                                file = file.Replace("@price_link@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID + "/price/1");
                            }
                        }
                        else
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                    file = file.Replace("@price_link@", company.Top_Dns + "/zulin/" + company.User_ID + "/price/1");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                    file = file.Replace("@price_link@", company.Erji_Dns + "/zulin/" + company.User_ID + "/price/1");
                                }
                            }
                            else
                            {
                                // Path style for a company that is not open: user 8 gives
                                // Site_Domain + /zulin/8, and the price link adds /price/1.
                                file = file.Replace("@company_url@", config.Site_Domain + "/zulin/" + company.User_ID);
                                file = file.Replace("@price_link@", config.Site_Domain + "/zulin/" + company.User_ID + "/price/1");
                            }
                        }
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        // Block mode repeats the same fields and link rules for each row, into a
                        // fresh copy of the body for each block.
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["brand_name"].ToString());
                            ts = ts.Replace("@day_price@", dr["day_price"].ToString());
                            ts = ts.Replace("@week_price@", dr["week_price"].ToString());
                            ts = ts.Replace("@month_price@", dr["month_price"].ToString());
                            ts = ts.Replace("@yajing@", dr["yajing"].ToString());
                            ts = ts.Replace("@baoxianfei@", dr["baoxianfei"].ToString());
                            ts = ts.Replace("@company_name@", dr["company_name"].ToString());
                            ts = ts.Replace("@pic_path@", dr["pic_path"].ToString());
                            ts = ts.Replace("@tel@", dr["tel"].ToString());
                            int user_id = Convert.ToInt32(dr["company_ID"]);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            if (datetype != "")
                                ts = ts.Replace("@date@", LableDate(dr["create_time"].ToString(), int.Parse(datetype)));
                            if (config.If_Domain)
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@price_link@", company.Top_Dns + "/zulin/" + company.User_ID + "/price/1");
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@price_link@", company.Erji_Dns + "/zulin/" + company.User_ID + "/price/1");
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID);
                                    ts = ts.Replace("@price_link@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID + "/price/1");
                                }
                            }
                            else
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        ts = ts.Replace("@price_link@", company.Top_Dns + "/zulin/" + company.User_ID + "/price/1");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        ts = ts.Replace("@price_link@", company.Erji_Dns + "/zulin/" + company.User_ID + "/price/1");
                                    }
                                }
                                else
                                {
                                    ts = ts.Replace("@company_url@", config.Site_Domain + "/zulin/" + company.User_ID);
                                    ts = ts.Replace("@price_link@", config.Site_Domain + "/zulin/" + company.User_ID + "/price/1");
                                }
                            }
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Friend_Link")
            {
                // Auto_Friend_Link needs only the title and Link_Url columns and makes no lookups.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        file = file.Replace("@link@", dr["Link_Url"].ToString());
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            ts = ts.Replace("@link@", dr["Link_Url"].ToString());
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }

            else if (table == "Auto_2car")
            {
                // Auto_2car rows fill title, Html_Path as the link, Cover_Pic as the picture,
                // price, Car_Distance and the year. Pictures are not passed through LablePic, so
                // ifpic has no effect here.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        file = file.Replace("@link@", dr["Html_Path"].ToString());
                        file = file.Replace("@pic_path@", dr["Cover_Pic"].ToString());
                        file = file.Replace("@price@", dr["price"].ToString());
                        file = file.Replace("@distance@",dr["Car_Distance"].ToString());
                        // The year column must hold a DateTime; a DBNull or any other type makes
                        // the cast throw InvalidCastException. Only the Year part is printed, as a
                        // plain number with no month.
                        DateTime d = (DateTime)dr["year"];
                        file = file.Replace("@year@", d.Year.ToString());
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts ="";
                        count=0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            ts = ts.Replace("@link@", dr["Html_Path"].ToString());
                            ts = ts.Replace("@pic_path@", dr["Cover_Pic"].ToString());
                            ts = ts.Replace("@price@", dr["price"].ToString());
                            ts = ts.Replace("@distance@", dr["Car_Distance"].ToString());
                            DateTime d = (DateTime)dr["year"];
                            ts = ts.Replace("@year@", d.Year.ToString());
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Company_HR")
            {
                // Auto_Company_HR rows link to a /job page of the posting company, found through
                // User_ID, with the same host priority as the price branch.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        int user_id = Convert.ToInt32(dr["User_ID"]);
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        file = file.Replace("@company_name@", company.Company_Short_Name);
                        if (config.If_Domain)
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    // Theme_ID 4 gives <host>/dealer/<User_ID>/job and any other
                                    // theme gives <host>/vip/<User_ID>/job. User 8 under Top_Dns
                                    // with a theme other than 4 gives Top_Dns + /vip/8/job.
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/job");
                                    else
                                        file = file.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/job");
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/job");
                                    else
                                        file = file.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/job");
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // Company not open and If_Domain true: both @company_url@ and
                                // @link@ use the dealer or vip host built from Site_Domain, and
                                // the link adds /job.
                                if (company.Theme_ID == 4)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/job");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/job");
                                }
                            }
                        }
                        else
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/job");
                                    else
                                        file = file.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/job");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/job");
                                    else
                                        file = file.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/job");
                                }
                            }
                            else
                            {
                                if (company.Theme_ID == 4)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain + "/dealer/" + company.User_ID + "/job");
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain + "/vip/" + company.User_ID + "/job");
                                }
                            }
                        }

                        // When datetype is not empty, the row must have a Create_Time column, the
                        // only date source for @date@ in this branch.
                        if (datetype != "")
                            file = file.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                        // Columns.Contains ignores case, so a Pic_Path or pic_path column both
                        // enable the picture, and dr["pic_path"] then reads that same column.
                        if (dr.Table.Columns.Contains("Pic_Path"))
                            file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        // @font@ is filled only when a column named fontcolor exists, and
                        // Item_Color must then exist too, since the value comes from it. A
                        // non-empty value such as #f00 gives color:#f00; and an empty one gives
                        // font-weight:bold;.
                        if (dr.Table.Columns.Contains("fontcolor"))
                            file = file.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            int user_id = Convert.ToInt32(dr["User_ID"]);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            ts = ts.Replace("@company_name@", company.Company_Short_Name);
                            if (config.If_Domain)
                            {

                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/job");
                                        else
                                            ts = ts.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/job");

                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/job");
                                        else
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/job");
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/job");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/job");
                                    }
                                }
                            }
                            else
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/job");
                                        else
                                            ts = ts.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/job");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/job");
                                        else
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/job");
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain + "/dealer/" + company.User_ID + "/job");
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain + "/vip/" + company.User_ID + "/job");
                                    }
                                }
                            }
                            if (datetype != "")
                                ts = ts.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                            if (dr.Table.Columns.Contains("pic_path"))
                                ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            if (dr.Table.Columns.Contains("fontcolor"))
                                ts = ts.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "2car_Company")
            {
                // 2car_Company rows show a company: title serves as both @title@ and
                // @company_name@. Telephone and address come from the company record found by
                // User_ID.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        int user_id = Convert.ToInt32(dr["User_ID"]);
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        file = file.Replace("@company_name@", dr["title"].ToString());
                        file = file.Replace("@company_tel@", company.Xiao_Shou_Tel);
                        file = file.Replace("@company_address@", company.Address);
                        if (config.If_Domain)
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // Companies that are not open link to a listing under an ershou
                                // host, ending in /c/<User_ID>_0_0_0; user 8 gives the ershou host
                                // + /c/8_0_0_0.
                                file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "ershou") + "/c/" + company.User_ID + "_0_0_0");
                            }
                        }
                        else
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                file = file.Replace("@company_url@", config.Site_Domain + "/ershou/c/" + company.User_ID + "_0_0_0");
                            }
                        }
                        if (dr.Table.Columns.Contains("pic_path"))
                            file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        if (dr.Table.Columns.Contains("fontcolor"))
                            file = file.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                        // @count@ comes from r2car.get_count_by_company_ID for the same user ID,
                        // one call per row. In whole-file mode the call still runs for rows whose
                        // markers were already filled.
                        int count1 = r2car.get_count_by_company_ID(Convert.ToInt32(dr["user_ID"]));
                        file = file.Replace("@count@", count1.ToString());
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        // Block mode does the same per-row lookups, so the count call runs once
                        // per row for every block.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;

                            ts = ts.Replace("@title@", dr["title"].ToString());
                            int user_id = Convert.ToInt32(dr["User_ID"]);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            ts = ts.Replace("@company_tel@", company.Xiao_Shou_Tel);
                            ts = ts.Replace("@company_address@", company.Address);
                            ts = ts.Replace("@company_name@", dr["title"].ToString());
                            if (config.If_Domain)
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "ershou") + "/c/" + company.User_ID + "_0_0_0");
                                }
                            }
                            else
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    ts = ts.Replace("@company_url@", config.Site_Domain + "/ershou/c/" + company.User_ID + "_0_0_0");
                                }
                            }
                            if (dr.Table.Columns.Contains("pic_path"))
                                ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            if (dr.Table.Columns.Contains("fontcolor"))
                                ts = ts.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                            int count1 = r2car.get_count_by_company_ID(Convert.ToInt32(dr["user_ID"]));
                            ts = ts.Replace("@count@", count1.ToString());
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Company_Info")
            {
                // Auto_Company_Info rows pick a company's home link. For companies that are not
                // open, the user's login type decides which section of the site the link points
                // into.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // @title@ reads company_name and @company_name@ reads Company_Short_Name
                        // from the query row itself, while phone and address come from the
                        // looked-up company record.
                        file = file.Replace("@title@", dr["company_name"].ToString());
                        int user_id = Convert.ToInt32(dr["User_ID"]);
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        // The login record of the same user supplies User_Type, which is consulted
                        // only when the company is not open.
                        Auto_Login login = rlogin.Sele_by_ID(user_id);
                        file = file.Replace("@company_name@", dr["Company_Short_Name"].ToString());
                        file = file.Replace("@company_tel@", company.Xiao_Shou_Tel);
                        file = file.Replace("@company_address@", company.Address);
                        if (config.If_Domain)
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // User_Type 5 or 6 gives a dealer host (Theme_ID 4) or a vip host.
                                // 7 gives ershou with the /c/<id>_0_0_0 suffix, 9 gives zulin, and
                                // every other type, including 0, gives shangjia. For type 9 and
                                // user 8 the link is the zulin host plus /8.
                                if (login.User_Type == 5 || login.User_Type == 6)
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                    }
                                    else
                                    {
                                        file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                    }
                                }
                                else if (login.User_Type == 7)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "ershou") + "/c/" + company.User_ID + "_0_0_0");
                                }
                                else if (login.User_Type == 9)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "shangjia") + "/" + company.User_ID);
                                }
                            }
                        }
                        else
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                // Path-style form of the same user-type rules: dealer or vip,
                                // ershou, zulin and shangjia sections under Site_Domain, each
                                // ending with the user ID.
                                if (login.User_Type == 5 || login.User_Type == 6)
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        file = file.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                    }
                                    else
                                    {
                                        file = file.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                    }
                                }
                                else if (login.User_Type == 7)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/ershou//c/" + company.User_ID + "_0_0_0");
                                }
                                else if (login.User_Type == 9)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/zulin/" + company.User_ID);
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/shangjia/" + company.User_ID);
                                }
                            }
                        }
                        if (dr.Table.Columns.Contains("pic_path"))
                            file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        if (dr.Table.Columns.Contains("fontcolor"))
                            file = file.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));

                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["company_name"].ToString());
                            int user_id = Convert.ToInt32(dr["User_ID"]);
                            // Block mode reads the same two records per row; here login is read
                            // before the company. Both are only read, so the order does not change
                            // the output.
                            Auto_Login login = rlogin.Sele_by_ID(user_id);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            ts = ts.Replace("@company_tel@", company.Xiao_Shou_Tel);
                            ts = ts.Replace("@company_address@", company.Address);
                            ts = ts.Replace("@company_name@", dr["Company_Short_Name"].ToString());
                            // Open companies link to Top_Dns or Erji_Dns whatever their User_Type;
                            // only companies that are not open go through the type rules.
                            if (config.If_Domain)
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    if (login.User_Type == 5 || login.User_Type == 6)
                                    {
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                        }
                                    }
                                    else if (login.User_Type == 7)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "ershou") + "/c/" + company.User_ID + "_0_0_0");
                                    }
                                    else if (login.User_Type == 9)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "zulin") + "/" + company.User_ID);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "shangjia") + "/" + company.User_ID);
                                    }
                                }
                            }
                            else
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                    }
                                }
                                else
                                {
                                    if (login.User_Type == 5 || login.User_Type == 6)
                                    {
                                        if (company.Theme_ID == 4)
                                        {
                                            ts = ts.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                        }
                                        else
                                        {
                                            ts = ts.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                        }
                                    }
                                    else if (login.User_Type == 7)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/ershou//c/" + company.User_ID + "_0_0_0");
                                    }
                                    else if (login.User_Type == 9)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/zulin/" + company.User_ID);
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/shangjia/" + company.User_ID);
                                    }
                                }
                            }
                            if (dr.Table.Columns.Contains("pic_path"))
                                ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            if (dr.Table.Columns.Contains("fontcolor"))
                                ts = ts.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_News_Company")
            {
                // Auto_News_Company rows are news items of a company. Title, views and Memo_Sum
                // come from the row, and @link@ points to the company's shownews page for news_ID.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        file = file.Replace("@views@", dr["views"].ToString());
                        file = file.Replace("@memo_sum@", dr["Memo_Sum"].ToString());
                        int user_id = Convert.ToInt32(dr["company_ID"]);
                        Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                        file = file.Replace("@company_name@", company.Company_Short_Name);
                        if (config.If_Domain)
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    // With Theme_ID 4, news 21 and user 8 under Top_Dns, the link
                                    // is Top_Dns + /dealer/8/shownews/21; other themes use vip in
                                    // place of dealer.
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    else
                                        file = file.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    else
                                        file = file.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                }
                            }
                            else
                            {
                                if (company.Theme_ID == 4)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                            }
                        }
                        else
                        {
                            if (company.If_Open)
                            {
                                if (company.Top_Dns != null && company.Top_Dns != "")
                                {
                                    file = file.Replace("@company_url@", company.Top_Dns);
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    else
                                        file = file.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", company.Erji_Dns);
                                    if (company.Theme_ID == 4)
                                        file = file.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    else
                                        file = file.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                            }
                            else
                            {
                                if (company.Theme_ID == 4)
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                                else
                                {
                                    file = file.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                    file = file.Replace("@link@", config.Site_Domain + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                }
                            }
                        }
                        if (datetype != "")
                            file = file.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                        if (dr.Table.Columns.Contains("pic_path"))
                            file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        if (dr.Table.Columns.Contains("fontcolor"))
                            file = file.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            // Block mode uses the same columns and link rules, so one template
                            // body works in either mode.
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            ts = ts.Replace("@views@", dr["views"].ToString());
                            ts = ts.Replace("@memo_sum@", dr["Memo_Sum"].ToString());
                            int user_id = Convert.ToInt32(dr["company_ID"]);
                            Auto_Company_Info company = db.Auto_Company_Infos.Where<Auto_Company_Info>(c => c.User_ID == user_id).FirstOrDefault<Auto_Company_Info>();
                            ts = ts.Replace("@company_name@", company.Company_Short_Name);
                            if (config.If_Domain)
                            {

                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                        else
                                            ts = ts.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                        else
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/");
                                        ts = ts.Replace("@link@", config.Site_Domain.Replace("www", "dealer") + "/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/");
                                        ts = ts.Replace("@link@", config.Site_Domain.Replace("www", "vip") + "/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                }
                            }
                            else
                            {
                                if (company.If_Open)
                                {
                                    if (company.Top_Dns != null && company.Top_Dns != "")
                                    {
                                        ts = ts.Replace("@company_url@", company.Top_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Top_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                        else
                                            ts = ts.Replace("@link@", company.Top_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", company.Erji_Dns);
                                        if (company.Theme_ID == 4)
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                        else
                                            ts = ts.Replace("@link@", company.Erji_Dns + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                }
                                else
                                {
                                    if (company.Theme_ID == 4)
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/dealer/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain + "/dealer/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                    else
                                    {
                                        ts = ts.Replace("@company_url@", config.Site_Domain + "/vip/" + company.User_ID);
                                        ts = ts.Replace("@link@", config.Site_Domain + "/vip/" + company.User_ID + "/shownews/" + dr["news_ID"].ToString());
                                    }
                                }
                            }
                            if (datetype != "")
                                ts = ts.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                            if (dr.Table.Columns.Contains("pic_path"))
                                ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            if (dr.Table.Columns.Contains("fontcolor"))
                                ts = ts.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : ((dr["Item_Color"].ToString() == "0") ? "" : "font-weight:bold;"));
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else if (table == "Auto_Car_Tg")
            {
                // Auto_Car_Tg rows fill title, start and end dates, Tg_about as @memo_sum@, an
                // optional picture and a link.
                if (i == 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        // Begin_Time and End_Time go through Convert.ToDateTime and
                        // ToShortDateString, so they take the current culture's short date and
                        // ignore datetype.
                        file = file.Replace("@begin_time@", Convert.ToDateTime(dr["Begin_Time"]).ToShortDateString());
                        file = file.Replace("@end_time@", Convert.ToDateTime(dr["End_Time"]).ToShortDateString());
                        file = file.Replace("@memo_sum@", dr["Tg_about"].ToString());
                        // A non-empty Link_Url wins. Otherwise the link is Site_Domain +
                        // /huodong/topic/<Tg_ID>; Tg_ID 5 gives Site_Domain + /huodong/topic/5.
                        if (dr["Link_Url"].ToString() != "")
                            file = file.Replace("@link@", dr["Link_Url"].ToString());
                        else
                            file = file.Replace("@link@", config.Site_Domain + "/huodong/topic/" + dr["Tg_ID"].ToString());
                        if (dr.Table.Columns.Contains("pic_path"))
                            file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        count++;
                    }
                }
                else
                {
                    string temps = "";
                    string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            ts = ts.Replace("@begin_time@", Convert.ToDateTime(dr["Begin_Time"]).ToShortDateString());
                            ts = ts.Replace("@end_time@", Convert.ToDateTime(dr["End_Time"]).ToShortDateString());
                            ts = ts.Replace("@memo_sum@", dr["Tg_about"].ToString());
                            if (dr["Link_Url"].ToString() != "")
                                ts = ts.Replace("@link@", dr["Link_Url"].ToString());
                            else
                                ts = ts.Replace("@link@", config.Site_Domain + "/huodong/topic/" + dr["Tg_ID"].ToString());
                            if (dr.Table.Columns.Contains("pic_path"))
                                ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            else
            {
                // Handles every other table name by treating rows as news items. The columns
                // title, News_ID, Postion_ID, Rank, views, Memo_Sum, If_Link, Link_Url,
                // news_class_name, Create_Time, link, pic_path and Item_Color must all exist, or
                // the indexer throws. Both lists are pre-sized to the row count.
                List<Auto_News> listNews = new List<Auto_News>(ds.Tables[0].Rows.Count);
                List<Auto_News> old_news = new List<Auto_News>(ds.Tables[0].Rows.Count);

                // Rows are copied into Auto_News objects. Item_Name_Chang and Item_Name_Duan both
                // get the same title, so ifchang only changes the title shown for pinned items
                // loaded from the database.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Auto_News n = new Auto_News();
                    n.Item_Name_Chang=dr["title"].ToString();
                    n.Item_Name_Duan = dr["title"].ToString();
                    // The numeric fields go through ToString and Convert.ToInt32. An empty value
                    // throws FormatException, and a DBNull becomes "" and fails the same way.
                    n.News_ID = Convert.ToInt32(dr["News_ID"].ToString());
                    n.Postion_ID = Convert.ToInt32(dr["Postion_ID"].ToString());
                    n.Rank = Convert.ToInt32(dr["Rank"].ToString());
                    n.Views = Convert.ToInt32(dr["views"].ToString());
                    n.Memo_Sum = dr["Memo_Sum"].ToString();
                    // Convert.ToBoolean accepts a bool or the text True or False; a DBNull If_Link
                    // throws InvalidCastException.
                    n.If_Link =Convert.ToBoolean(dr["If_Link"]);
                    n.Link_Url = dr["Link_Url"].ToString();
                    n.News_Class_Name = dr["news_class_name"].ToString();
                    n.Create_Time =Convert.ToDateTime(dr["Create_Time"]);
                    n.Link = dr["link"].ToString();
                    n.Create_Time = Convert.ToDateTime(dr["Create_Time"].ToString());
                    n.Pic_Path = dr["pic_path"].ToString();
                    n.Item_Color = dr["Item_Color"].ToString();
                    old_news.Add(n);
                }
                // The first row's Postion_ID applies to the whole list. FirstOrDefault cannot
                // return null here, because zero rows already returned early.
                int Postion_ID = old_news.FirstOrDefault().Postion_ID;//专区ID
                if (Postion_ID == 0)//不是专区就全部添加到新的集合
                {
                    foreach (Auto_News n in old_news)
                    {
                        listNews.Add(n);
                    }
                }
                else
                {
                    // Rank slots 1 up to the row count are filled in order: a pinned item for the
                    // slot wins, otherwise the next unused query row is taken. With rows A, B, C
                    // and a pinned item P at rank 2, the list becomes A, P, B, and C is dropped
                    // because only three slots exist.
                    for (int i1 = 1; i1 <=ds.Tables[0].Rows.Count; i1++)//第一次循环 将置顶加入
                    {
                        // The pinned lookup filters on the same Postion_ID, the slot's Rank and
                        // If_Gu_Ding, taking the newest by Create_Time when several share a slot.
                        // It runs once per slot, so N rows mean N queries.
                        Auto_News news = db.Auto_Newss.Where(c => c.Postion_ID == Postion_ID && c.Rank == i1 && c.If_Gu_Ding == true).OrderByDescending(c => c.Create_Time).FirstOrDefault();
                        if (news != null)
                        {
                            // A pinned entity comes from the data context, so for that slot its
                            // own fields are shown, not those of any query row.
                            listNews.Add(news);
                        }
                        else if (old_news != null)
                        {
                            foreach (Auto_News p in old_news)
                            {
                                // Duplicates are found by News_ID against everything already in
                                // listNews, pinned items included. A query row that was already
                                // added as a pinned item is skipped when filling later slots.
                                if (listNews.Where(c=>c.News_ID==p.News_ID).Count() == 0)
                                {
                                    listNews.Add(p);
                                    break;
                                }
                            }
                        }
                    }
                }
                // The list is projected into an all-string DataTable so the output loops can
                // handle news like any other DataRow and pass it to LableURL. Each assigned value
                // is converted to text by its column: If_Link becomes "True" or "False" and
                // Create_Time the current culture's date-time text.
                DataTable newsTable = new DataTable();
                newsTable.Columns.Add(new DataColumn("title", typeof(string)));
                newsTable.Columns.Add(new DataColumn("views", typeof(string)));
                newsTable.Columns.Add(new DataColumn("memo_sum", typeof(string)));
                newsTable.Columns.Add(new DataColumn("news_class_name", typeof(string)));
                newsTable.Columns.Add(new DataColumn("link", typeof(string)));
                newsTable.Columns.Add(new DataColumn("date", typeof(string)));
                newsTable.Columns.Add(new DataColumn("Pic_Path", typeof(string)));
                newsTable.Columns.Add(new DataColumn("Item_Color", typeof(string)));
                newsTable.Columns.Add(new DataColumn("If_Link", typeof(string)));
                newsTable.Columns.Add(new DataColumn("Link_Url", typeof(string)));
                newsTable.Columns.Add(new DataColumn("Create_Time", typeof(string)));
                foreach (Auto_News new1 in listNews)
                {
                    DataRow row = newsTable.NewRow();
                    // ifchang picks Item_Name_Chang over Item_Name_Duan. For rows built from the
                    // query, both hold the same title.
                    if (ifchang)
                        row["title"] = new1.Item_Name_Chang;
                    else
                        row["title"] = new1.Item_Name_Duan;
                    row["views"] = new1.Views;
                    row["memo_sum"] = new1.Memo_Sum;
                    row["news_class_name"] = new1.News_Class_Name;
                    row["link"] = new1.Link;
                    // The date column is filled, but @date@ below is taken from Create_Time, which
                    // holds the same value as text.
                    row["date"] = new1.Create_Time;
                    row["Pic_Path"] = new1.Pic_Path;
                    row["Item_Color"] = new1.Item_Color;
                    row["If_Link"] = new1.If_Link;
                    row["Link_Url"] = new1.Link_Url;
                    // Create_Time stored as culture text is parsed back by LableDate under the
                    // same culture. Fractional seconds are not kept in that text.
                    row["Create_Time"] = new1.Create_Time;
                    newsTable.Rows.Add(row);

                }
                // Whole-file news mode: as in the other branches, the first list entry fills every
                // marker.
                if (i == 0) 
                {
                    foreach (DataRow dr in newsTable.Rows)
                    {
                        file = file.Replace("@title@", dr["title"].ToString());
                        file = file.Replace("@views@", dr["views"].ToString());
                        file = file.Replace("@memo_sum@", dr["Memo_Sum"].ToString());
                        file = file.Replace("@news_class_name@", dr["news_class_name"].ToString());
                        // LableURL gets the branch's table name, so @link@ only gets an address
                        // when table is exactly auto_news; other names falling into this branch
                        // give an empty link.
                        file = file.Replace("@link@", LableURL(table, dr,config.Site_Domain));
                        if (datetype != "")
                            file = file.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                        // @pic_path@ is filled without the column check the company branches use,
                        // because newsTable always has Pic_Path, which dr["pic_path"] reads
                        // ignoring case.
                        file = file.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                        // For news, @font@ becomes color:<Item_Color>; for a non-empty value and
                        // nothing for an empty one. The company branches give bold text instead
                        // when Item_Color is empty.
                        file = file.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : "");
                        count++;
                    }
                }
                else
                {
                     string temps = "";
                     string temp_this = "";
                    string ts = "";
                    for (int j = 0; j < i; j++)
                    {
                        temps = ms[j].Groups[1].ToString();
                        temp_this = "";
                        ts = "";
                        count = 0;
                        // Block mode walks newsTable, so the pinned-slot order applies the same
                        // way in every block.
                        foreach (DataRow dr in newsTable.Rows)
                        {
                            ts = temps;
                            ts = ts.Replace("@title@", dr["title"].ToString());
                            ts = ts.Replace("@views@", dr["views"].ToString());
                            ts = ts.Replace("@memo_sum@", dr["Memo_Sum"].ToString());
                            ts = ts.Replace("@news_class_name@", dr["news_class_name"].ToString());
                            ts = ts.Replace("@link@", LableURL(table, dr, config.Site_Domain));
                            if (datetype != "")
                                ts = ts.Replace("@date@", LableDate(dr["Create_Time"].ToString(), int.Parse(datetype)));
                            ts = ts.Replace("@pic_path@", LablePic(dr["pic_path"].ToString(), ifpic));
                            ts = ts.Replace("@font@", ("" != dr["Item_Color"].ToString()) ? ("color:" + dr["Item_Color"].ToString() + ";") : "");
                            temp_this += ts;
                            count++;
                        }
                        file = file.Replace(ms[j].Groups[0].ToString(), temp_this);
                    }
                }
            }
            // {Config.Site_Domain} is matched case-sensitively and replaced last. It is therefore
            // filled inside loop bodies, in the surrounding template and in any row text that
            // contained it.
            string file2 = file.Replace("{Config.Site_Domain}", config.Site_Domain);
		   return file2;
        }
        /// <summary>
        /// Resolves {if(...)}body{/if} blocks in file. A rows condition compares cur against a
        /// number; any other first word names a column of dr whose value is compared through
        /// LableIf. A true condition leaves the body without its tags, and a false one removes the
        /// whole block.
        /// </summary>
        public static string tag_if(string file, DataRow dr, int cur, int all)
        {
            // Group 1 runs from after if to the closing brace and group 2 is the body up to the
            // first {/if}, so blocks cannot nest. All matches come from the text as it was before
            // any replacement.
            Regex r = new Regex("{if([\\s\\S]+?)}(.+?){/if}", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            MatchCollection ms = r.Matches(file);
            string[] temp_this;
            foreach (Match m in ms)
            {
                // Parentheses are stripped and the rest is split on commas without trimming, so
                // (rows,%,2,0) gives rows, %, 2 and 0. A space after a comma, as in (rows, =, 1),
                // makes the operator " =" and sends it to the default case.
                temp_this = m.Groups[1].ToString().Replace("(", "").Replace(")", "").Split(',');
                // Only the exact lowercase word rows selects the counter form; any other text,
                // including Rows, is taken as a column name.
                if (temp_this[0] == "rows")
                {
                    switch (temp_this[1])
                    {
                        case "=":
                            // int.Parse on the third part throws FormatException for text that is
                            // not a number, and a condition with fewer than three parts throws
                            // IndexOutOfRangeException.
                            if (cur == int.Parse(temp_this[2]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        case ">":
                            if (cur > int.Parse(temp_this[2]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        // % needs four parts and tests whether cur modulo the third part equals
                        // the fourth. With (rows,%,2,0), cur 4 keeps the body and cur 3 drops it;
                        // a divisor of 0 throws DivideByZeroException.
                        case "%":
                            if (cur % int.Parse(temp_this[2]) == int.Parse(temp_this[3]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        case "<":
                            if (cur < int.Parse(temp_this[2]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        case ">=":
                            if (cur >= int.Parse(temp_this[2]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        case "<=":
                            if (cur <= int.Parse(temp_this[2]))
                                file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                            else
                                file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                        // Operators other than =, >, %, <, >= and <= remove the block, so != has
                        // no rows form.
                        default:
                            file = file.Replace(m.Groups[0].ToString(), "");
                            break;
                    }
                }
                else
                {
                    // The column named by the first part must exist in dr, and dr must not be
                    // null; its value is compared as text through LableIf. Each Replace swaps
                    // every identical copy of the matched block, so duplicate blocks are all
                    // decided by the first match.
                    if (LableIf(dr[temp_this[0]].ToString(), temp_this[1], temp_this[2]))
                        file = file.Replace(m.Groups[0].ToString(), m.Groups[2].ToString());
                    else
                        file = file.Replace(m.Groups[0].ToString(), "");
                }
            }
            return file;
        }
        /// <summary>
        /// Compares d1 with d2 using the operator in d: = and != compare the raw strings, while the
        /// ordering operators parse both sides as integers. d1 "5", d "&gt;", d2 "3" gives true;
        /// any other operator gives false.
        /// </summary>
        public static bool LableIf(string d1, string d, string d2)
        {
            bool temp = false;
            switch (d)
            {
                case "=":
                    // String equality is ordinal and case-sensitive, so "05" and "5" are not equal
                    // here.
                    if (d1 == d2)
                        temp = true;
                    else
                        temp = false;
                    break;
                case ">":
                    // Both sides must be integer text; "5.0" or "" makes int.Parse throw
                    // FormatException rather than return false.
                    if (int.Parse(d1) > int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "<":
                    if (int.Parse(d1) < int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case ">=":
                    if (int.Parse(d1) >= int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "<=":
                    if (int.Parse(d1) <= int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "!=":
                    if (d1 != d2)
                        temp = true;
                    else
                        temp = false;
                    break;
                default:
                    temp = false;
                    break;
            }
            return temp;
        }
        /// <summary>
        /// Returns the negation of each comparison, parsing both sides as integers for every
        /// operator except !=. d1 "5", d "&gt;", d2 "3" gives false. Unknown operators give false,
        /// the same result as LableIf, not its opposite.
        /// </summary>
        public static bool LableElse(string d1, string d, string d2)
        {
            bool temp;
            switch (d)
            {
                case "=":
                    // = is negated numerically here, so "05" and "5" count as equal and give
                    // false, and text that is not a number throws FormatException.
                    if (int.Parse(d1) != int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case ">":
                    if (int.Parse(d1) <= int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "<":
                    if (int.Parse(d1) >= int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case ">=":
                    if (int.Parse(d1) < int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "<=":
                    if (int.Parse(d1) > int.Parse(d2))
                        temp = true;
                    else
                        temp = false;
                    break;
                case "!=":
                    // != is negated to plain string equality, so "a" and "a" give true without any
                    // parsing.
                    if (d1 == d2)
                        temp = true;
                    else
                        temp = false;
                    break;
                default:
                    temp = false;
                    break;
            }
            return temp;
        }
        /// <summary>
        /// Builds an upload path from a comma-separated picture list: the first non-empty entry is
        /// filed under a folder named by its first six characters. table auto_2car selects the 2car
        /// folder, and every other value the user folder.
        /// </summary>
        private static string GetPic(string pic, string table)
        {
            if (table == "auto_2car")
                table = "2car";
            else
                table = "user";
            // Split keeps empty entries, so ",b.jpg" yields "" then "b.jpg", and the loop skips to
            // the second entry.
            string[] pics = pic.Split(',');
            string p = "";
            for (int i = 0; i < pics.Length; i++)
            {
                if (pics[i] != "")
                {
                    // An entry shorter than six characters makes Substring throw
                    // ArgumentOutOfRangeException. For entry abcdef1.jpg with auto_2car the path
                    // is /uploadfile/2car/abcdef/abcdef1.jpg.
                    p = "/uploadfile/" + table + "/" + pics[i].Substring(0, 6) + "/" + pics[i];
                    break;
                }
            }
            // An empty list, or one with only empty entries, leaves p empty. The fixed no-picture
            // image under /content/images is returned, not the skeleton-specific one that LablePic
            // uses.
            if (p == "" || p.IndexOf(",") > 0)
            {
                p = "/content/images/small_nopic.gif";
            }
		   return p;
        }
    }
}
