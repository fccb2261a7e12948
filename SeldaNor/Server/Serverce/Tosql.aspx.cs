/*
 * Handles posted requests from signed-in sessions that either test a SQL Server connection or run
 * SQL statements, using a server, database, user name and password sent in the form. The "type"
 * field picks the branch. Both branches build their connection string through
 * BuildConnectionString and answer with a short plain-text success or failure message.
 */
namespace SeldaNor.Server.Serverce
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Tosql : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            string typeflag = HttpUtility.UrlDecode(context.Request.Form["type"]);
            // Session state is readable here only because the class implements
            // IRequiresSessionState; without a User_ID the request ends with an empty response.
            if (context.Session["User_ID"] == null)
            {
                return;
            }
            // Opening the connection is the whole test; any exception, such as a bad host or
            // login, becomes the failure message.
            if (typeflag == "check")
            {
                string ip = HttpUtility.UrlDecode(context.Request.Form["ip"]);
                string zh = HttpUtility.UrlDecode(context.Request.Form["username"]);
                string mm = HttpUtility.UrlDecode(context.Request.Form["password"]);
                string Database = HttpUtility.UrlDecode(context.Request.Form["name"]);
                string connStr = BuildConnectionString(ip, Database, zh, mm);

                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    try
                    {
                        conn.Open();
                        context.Response.Write("数据库连接成功");

                    }
                    catch (Exception e)
                    {
                        context.Response.Write("数据库连接失败");
                    }
                }
            }

            if (typeflag == "run")
            {
                string ip = HttpUtility.UrlDecode(context.Request.Form["ip"]);
                string zh = HttpUtility.UrlDecode(context.Request.Form["username"]);
                string mm = HttpUtility.UrlDecode(context.Request.Form["password"]);
                string Database = HttpUtility.UrlDecode(context.Request.Form["name"]);
                string strsql = HttpUtility.UrlDecode(context.Request.Form["strsql"]);
                // Statements are split on semicolons and empty pieces are dropped, so "A;;B;"
                // yields two statements.
                string[] sqlarr = strsql.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                string connStr = BuildConnectionString(ip, Database, zh, mm);
                try
                {
                    // Each statement gets its own connection and no transaction, so the first
                    // failure stops the loop while earlier statements stay applied. The success
                    // message is written only after every statement has run.
                    for (int i = 0; i < sqlarr.Length; i++)
                    {

                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            string sql = sqlarr[i];
                            SqlCommand cmd = new SqlCommand(sql, conn);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                    context.Response.Write("运行成功");
                }
                catch
                {
                    context.Response.Write("运行失败");
                }
            }

        }

        /// <summary>
        /// The builder quotes each value into valid connection-string syntax, and null fields
        /// become empty strings.
        /// </summary>
        private static string BuildConnectionString(string dataSource, string database, string userId, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource ?? "";
            builder.InitialCatalog = database ?? "";
            builder.UserID = userId ?? "";
            builder.Password = password ?? "";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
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
