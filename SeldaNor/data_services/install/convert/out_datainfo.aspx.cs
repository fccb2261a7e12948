/*
 * Collects connection details for a source and a target SQL Server database and checks each one by
 * opening a connection and reading up to 10 rows from its news table. Two buttons test one side
 * each and report the result in a script alert. OK2 stores all eight values in Session, tests the
 * source and then the target, and moves on to out_datainfo1.aspx only when both succeed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace data_services.install.convert
{
    public class out_datainfo : System.Web.UI.Page
    {
        /// <summary>
        /// These controls are declared here and bound from the page markup. The order fields hold
        /// the source server and the new fields hold the target.
        /// </summary>
        protected HtmlForm client_next;
        protected TextBox txtorderip;
        protected TextBox txtorderusername;
        protected TextBox txtorderpassword;
        protected TextBox txtordername;
        protected TextBox txtnewip;
        protected TextBox txtnewusername;
        protected TextBox txtnewpassword;
        protected TextBox txtnewname;
        protected Button OK2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses SQL Server authentication with the given user and password. For example, ("srv",
        /// "db", "u", "p") gives "Data Source=srv;Initial Catalog=db;User ID=u;Password=p". The
        /// builder quotes values containing separators, so each text box maps to exactly one
        /// keyword.
        /// </summary>
        internal static string BuildConnectionString(string server, string database, string user, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.UserID = user;
            builder.Password = password;
            return builder.ConnectionString;
        }

        /// <summary>
        /// A test passes only if the server is reachable, the login works and auto_news can be
        /// read. The rows fetched are discarded.
        /// </summary>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            string m_strCon = BuildConnectionString(txtorderip.Text, txtordername.Text, txtorderusername.Text, txtorderpassword.Text);
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(m_strCon))
                {
                    conn.Open(); //连接SQL数据库
                    string strSql = "select top 10 *  from auto_news";
                    SqlCommand cmd = new SqlCommand(strSql, conn);    //在数据库中选择命令
                    SqlDataAdapter myda = new SqlDataAdapter(cmd); //创建要添加到数据集的数据适配器
                    myda.Fill(dt);
                    conn.Close();
                }

                // Text written during a postback event comes before the rendered page, so the
                // alert runs as the page loads.
                HttpContext.Current.Response.Write("<script>alert('数据库连接成功！')</script>");
            }
            catch
            {
                HttpContext.Current.Response.Write("<script>alert('数据库连接失败！')</script>");
            }
        }
        /// <summary>
        /// This queries Auto_News, which differs from auto_news only in case, so it relies on the
        /// target database using a case-insensitive collation.
        /// </summary>
        protected void btnOK1_Click(object sender, EventArgs e)
        {
            string m_strCon = BuildConnectionString(txtnewip.Text, txtnewname.Text, txtnewusername.Text, txtnewpassword.Text);
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(m_strCon))
                {
                    conn.Open(); //连接SQL数据库
                    string strSql = "select top 10 *  from Auto_News";
                    SqlCommand cmd = new SqlCommand(strSql, conn);    //在数据库中选择命令
                    SqlDataAdapter myda = new SqlDataAdapter(cmd); //创建要添加到数据集的数据适配器
                    myda.Fill(dt);
                    conn.Close();
                }

                HttpContext.Current.Response.Write("<script>alert('数据库连接成功！')</script>");
            }
            catch
            {
                HttpContext.Current.Response.Write("<script>alert('数据库连接失败！')</script>");
            }
        }
        /// <summary>
        /// All eight values go into Session before any test, so they are stored even when a test
        /// fails. Later requests can read them from there.
        /// </summary>
        protected void OK2_Click(object sender, EventArgs e)
        {
            //数据库连接
            Session["orderip"] = txtorderip.Text;
            Session["orderusername"] = txtorderusername.Text;
            Session["orderpassword"] = txtorderpassword.Text; ;
            Session["ordername"] = txtordername.Text;
            Session["newip"] = txtnewip.Text;
            Session["newusername"] = txtnewusername.Text;
            Session["newpassword"] = txtnewpassword.Text;
            Session["newname"] = txtnewname.Text;

            //原数据库连接
            string m_strCon = BuildConnectionString(txtorderip.Text, txtordername.Text, txtorderusername.Text, txtorderpassword.Text);
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(m_strCon))
                {
                    conn.Open(); //连接SQL数据库
                    string strSql = "select top 10 *  from auto_news";
                    SqlCommand cmd = new SqlCommand(strSql, conn);    //在数据库中选择命令
                    SqlDataAdapter myda = new SqlDataAdapter(cmd); //创建要添加到数据集的数据适配器
                    myda.Fill(dt);
                    conn.Close();
                }

            }
            catch
            {
                HttpContext.Current.Response.Write("<script>alert('数据源服务器连接失败！')</script>");
                // If the source test fails, the method returns here, so the target is not tested.
                return;
            }

            //新服务器库连接
            string m_strCon1 = BuildConnectionString(txtnewip.Text, txtnewname.Text, txtnewusername.Text, txtnewpassword.Text);
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection conn = new SqlConnection(m_strCon1))
                {
                    conn.Open(); //连接SQL数据库
                    string strSql = "select top 10 *  from Auto_News";
                    SqlCommand cmd = new SqlCommand(strSql, conn);    //在数据库中选择命令
                    SqlDataAdapter myda = new SqlDataAdapter(cmd); //创建要添加到数据集的数据适配器
                    myda.Fill(dt);
                    conn.Close();
                }
                // The redirect happens only after both tests succeed, because a source failure has
                // already returned.
                Response.Redirect("out_datainfo1.aspx");
            }
            catch
            {
                HttpContext.Current.Response.Write("<script>alert('目标服务器连接失败！')</script>");
            }


        }
    }
}
