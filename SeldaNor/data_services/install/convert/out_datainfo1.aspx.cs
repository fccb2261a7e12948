/*
 * Runs one step of a data conversion. On first load it builds two SQL Server connection strings
 * from session values, one for an old database and one for a new one. It reads news classes from
 * the old database and binds them to a repeater. When Next is clicked, it stores the posted class
 * IDs and the province, city and area values in session, then redirects to out_datainfo2.aspx. A
 * failure while querying only writes a message to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace data_services.install.convert
{
    /// <summary>
    /// out_datainfo 的摘要说明。
    /// </summary>
    public partial class out_datainfo1 : System.Web.UI.Page
    {
        /// <summary>
        /// These three public fields start at -1, and nothing in this class changes them.
        /// </summary>
        public int Province = -1;
        public int City = -1;
        public int Area = -1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The repeater is bound only on the first request. On postback, the values come from
            // the posted form instead.
            if (!IsPostBack)
            {
                SqlConnectionStringBuilder orderBuilder = new SqlConnectionStringBuilder();
                // Every session read here sits outside the try block below, so a missing key is
                // not handled by its catch.
                orderBuilder.DataSource = Session["orderip"].ToString();
                orderBuilder.InitialCatalog = Session["ordername"].ToString();
                orderBuilder.UserID = Session["orderusername"].ToString();
                orderBuilder.Password = Session["orderpassword"].ToString();
                string constr = orderBuilder.ConnectionString;
                SqlConnectionStringBuilder newBuilder = new SqlConnectionStringBuilder();
                newBuilder.DataSource = Session["newip"].ToString();
                newBuilder.InitialCatalog = Session["newname"].ToString();
                newBuilder.UserID = Session["newusername"].ToString();
                newBuilder.Password = Session["newpassword"].ToString();
                string consrnew = newBuilder.ConnectionString;
                DataTable DT = new DataTable();
                try
                {
                    using (SqlConnection conn = new SqlConnection(constr))
                    {
                        conn.Open();
                        // Rows whose type is '0' or '-1' are left out. The rest are ordered by
                        // rank, which is the order the repeater shows them in.
                        string sql = "select *  from auto_news_class where type<>'0' and type<>'-1' order by rank";
                        SqlCommand cmd1 = new SqlCommand(sql, conn);
                        SqlDataAdapter odaone = new SqlDataAdapter(cmd1);
                        odaone.Fill(DT);
                        conn.Close();
                    }
                    RP_NewsClass.DataSource = DT;
                    RP_NewsClass.DataBind();
                }
                catch
                {
                    // Any exception from opening, querying or binding ends up here, and it is
                    // reported only as a text message.
                    HttpContext.Current.Response.Write("数据库连接失败");
                }
            }
        }

        #region Web 窗体设计器生成的代码
        protected System.Web.UI.HtmlControls.HtmlForm client_next;
        protected System.Web.UI.WebControls.Repeater RP_NewsClass;
        protected System.Web.UI.WebControls.Button next;

        protected void next_Click(object sender, System.EventArgs e)
        {
            // Both IDs are read from the raw posted form rather than from server controls, so they
            // depend on field names in the rendered markup.
            string news_class = Request.Form["News_Class_ID"];
            string old_class = Request.Form["old_News_Class_ID"];
            // Request[...] searches the query string, form, cookies and server variables in turn,
            // so each value may come from any of these sources.
            Session["Province_ID"] = Request["Province"];
            Session["City_ID"] = Request["City"];
            Session["Area_ID"] = Request["Area"];
            
            Session["strNews_Class_ID"] = news_class;
            Session["strold_News_Class_ID"] = old_class;
            // Redirect(string) sends the redirect and then ends the current response.
            Response.Redirect("out_datainfo2.aspx");
        }

        #endregion
    }
}
