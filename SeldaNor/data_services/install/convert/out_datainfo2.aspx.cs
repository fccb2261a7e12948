/*
 * A page for the second step of moving news from one SQL Server database to another. Page_Load
 * only checks that the session holds the plan and sends the user back to out_datainfo1.aspx if it
 * does not. next_Click does the work: it reads rows from the old database through Select on one
 * connection and writes them through Bll_AutoNews on a second connection under a single
 * transaction. It finishes by redirecting to the third step. Both handlers rely only on session
 * state, not on the page fields, across the postback.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using data_services_bll;

namespace data_services.install.convert
{
    public partial class out_datainfo2 : System.Web.UI.Page
    {
        /// <summary>
        /// Filled from the session on the first load only and not read again by this class;
        /// next_Click uses the session directly.
        /// </summary>
        public string orderip = "";
        public string orderusername = "";
        public string orderpassword = "";
        public string ordername = "";
        public string newip = "";
        public string newusername = "";
        public string newpassword = "";
        public string newname = "";
        public string Province_ID = "";
        public string City_ID = "";
        public string Area_ID = "";
        public string strNews_Class_ID = "";
        public string strold_News_Class_ID = "";
        /// <summary>
        /// The values are read only on first load; on postback the fields stay at their empty
        /// defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // If any of the thirteen session keys is missing, ToString throws and the user is
                // sent back to the first migration page, so the previous page must store all of
                // them.
                try
                {
                    orderip = Session["orderip"].ToString();
                    orderusername = Session["orderusername"].ToString();
                    orderpassword = Session["orderpassword"].ToString();
                    ordername = Session["ordername"].ToString();
                    newip = Session["newip"].ToString();
                    newusername = Session["newusername"].ToString();
                    newpassword = Session["newpassword"].ToString();
                    newname = Session["newname"].ToString();
                    Province_ID = Session["Province_ID"].ToString();
                    City_ID = Session["City_ID"].ToString();
                    Area_ID = Session["Area_ID"].ToString();
                    strNews_Class_ID = Session["strNews_Class_ID"].ToString();
                    strold_News_Class_ID = Session["strold_News_Class_ID"].ToString();
                }
                catch
                {
                    // The redirect ends the response, so a partly filled set of fields is never
                    // used.
                    Response.Redirect("out_datainfo1.aspx");
                }
            }
        }

        protected HtmlForm client_next;
        protected Button next;

        /// <summary>
        /// Copies the old database's news of each class mapped on out_datainfo1 into the new one through Bll_AutoNews,
        /// keeping each News_ID, under the new class and its parent class and in the area chosen, in one transaction,
        /// then goes to out_datainfo3. The plan is read from the session, as the fields are empty on this postback.
        /// </summary>
        protected void next_Click(object sender, EventArgs e)
        {
            // The two lists are paired by position. Old class i maps to new class i, so news_class
            // must have at least as many entries as old_class or indexing throws. For example,
            // "3,5" with "12," moves class 3 into 12 and skips class 5.
            string[] old_class = Session["strold_News_Class_ID"].ToString().Split(',');
            string[] news_class = Session["strNews_Class_ID"].ToString().Split(',');
            // order_conn only reads from the old database and conn only writes to the new one. The
            // using blocks close both even when an insert throws.
            using (SqlConnection order_conn = new SqlConnection(out_datainfo.BuildConnectionString(Session["orderip"].ToString(), Session["ordername"].ToString(), Session["orderusername"].ToString(), Session["orderpassword"].ToString())))
            using (SqlConnection conn = new SqlConnection(out_datainfo.BuildConnectionString(Session["newip"].ToString(), Session["newname"].ToString(), Session["newusername"].ToString(), Session["newpassword"].ToString())))
            {
                order_conn.Open();
                conn.Open();
                // Only writes on conn are in the transaction. If any step throws, Commit is never
                // reached and disposing the connection rolls back every copied row; the exception
                // then skips the redirect.
                SqlTransaction ac = conn.BeginTransaction();
                for (int i = 0; i < old_class.Length; i++)
                {
                    // A class left on 请选择新闻分类 posts an empty value: its news stay behind.
                    if (news_class[i] == "")
                        continue;
                    // A non-numeric entry throws here and aborts the whole run.
                    int news_class_id = Convert.ToInt32(news_class[i]);
                    SqlCommand cmd = new SqlCommand("select Pid from Auto_News_Class where News_Class_ID=@News_Class_ID", conn, ac);
                    cmd.Parameters.AddWithValue("@News_Class_ID", news_class_id);
                    // ExecuteScalar returns null when the class row is absent, and Convert.ToInt32
                    // turns that into a parent id of 0.
                    int news_class_pid = Convert.ToInt32(cmd.ExecuteScalar());
                    foreach (DataRow news in Select(order_conn, "auto_news", "News_Class_ID", Convert.ToInt32(old_class[i])).Rows)
                    {
                        // The child tables below are looked up and written with this same id,
                        // which ties them to the copied news row.
                        int news_id = Convert.ToInt32(news["News_ID"]);
                        // The text columns use "as string", so NULL becomes null. The Convert
                        // calls on numeric, date and boolean columns throw on NULL, which rolls
                        // back the transaction. CityID takes Area_ID, not City_ID.
                        Bll_AutoNews.insertnews(new AutoNews { NewsID = news_id, ItemNameChang = news["Item_Name_Chang"] as string, ItemNameDuan = news["Item_Name_Duan"] as string,
                            ItemColor = news["Item_Color"] as string, AuthorName = news["Author_Name"] as string, SourceItem = news["Source_Item"] as string,
                            LinkUrl = news["Link_Url"] as string, CreateTime = Convert.ToDateTime(news["Create_Time"]), PicPath = news["Pic_Path"] as string,
                            ZhuanTiID = news["Zhuan_Ti_ID"] as string, NewsClassID = news_class_id, IfPost = Convert.ToBoolean(news["If_Post"]),
                            IfGood = Convert.ToBoolean(news["If_Good"]), Views = Convert.ToInt32(news["Views"]), CityID = Session["Area_ID"].ToString(),
                            MemoSum = news["Memo_Sum"] as string, NewsKey = news["News_Key"] as string, Link = news["Link"] as string,
                            IfLink = Convert.ToBoolean(news["If_Link"]), NewsType = news["News_type"] as string, UserID = Convert.ToInt32(news["User_ID"]),
                            IfGuDing = Convert.ToBoolean(news["If_Gu_Ding"]), Rank = Convert.ToInt32(news["Rank"]), NewsClassPid = news_class_pid }, conn, ac);
                        // Car links are rewritten with the new class and parent ids. Company and
                        // body rows carry no class, so they are copied as they are.
                        foreach (DataRow car in Select(order_conn, "auto_news_car", "News_ID", news_id).Rows)
                            Bll_AutoNews.insert_news_car(new AutoNewsCar { NewsID = news_id, CarID = Convert.ToInt32(car["Car_ID"]), NewsClassID = news_class_id, NewsClassPid = news_class_pid, CreateTime = Convert.ToDateTime(car["Create_Time"]) }, conn, ac);
                        foreach (DataRow company in Select(order_conn, "auto_news_company", "News_ID", news_id).Rows)
                            Bll_AutoNews.insert_news_Company(new AutoNewsCompany { NewsID = news_id, CompanyID = Convert.ToInt32(company["Company_ID"]), CreateTime = Convert.ToDateTime(company["Create_Time"]) }, conn, ac);
                        foreach (DataRow main in Select(order_conn, "auto_news_main", "News_ID", news_id).Rows)
                            Bll_AutoNews.insert_news_Main(new AutoNewsMain { NewsID = news_id, NewsHtml = main["News_Html"] as string }, conn, ac);
                    }
                }
                ac.Commit();
            }
            // Reached only after Commit, once both connections are disposed.
            Response.Redirect("out_datainfo3.aspx");
        }

        /// <summary>The rows of the old database's table whose column holds the value.</summary>
        static DataTable Select(SqlConnection conn, string table, string column, int value)
        {
            // Only the value goes in as a parameter; the table and column names are joined into
            // the text, and every caller passes fixed names.
            SqlCommand cmd = new SqlCommand("select * from " + table + " where " + column + "=@value", conn);
            cmd.Parameters.AddWithValue("@value", value);
            DataTable dt = new DataTable();
            // Fill leaves the already open connection open, so repeated calls reuse it. Each call
            // is a separate query against the old database.
            new SqlDataAdapter(cmd).Fill(dt);
            return dt;
        }
    }
}
