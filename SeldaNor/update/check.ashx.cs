/*
 * Tests whether a SQL Server database can be reached with credentials posted in a form. When the
 * posted type is "check", it builds a connection string from the address, database name, user and
 * password fields, tries to open the connection, and writes a success or failure message as the
 * response body.
 */
using System;
using System.Web;
using System.Data.SqlClient;


namespace SeldaNor.update
{
    public class check : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            string cc = HttpUtility.UrlDecode(context.Request.Form["type"]);                       
            // Any other type value, including a missing one, leaves the response empty.
            if(cc=="check")
            {
                string ip = HttpUtility.UrlDecode(context.Request.Form["ip"]);
                string identifier = HttpUtility.UrlDecode(context.Request.Form["username"]); 
                string pwd = HttpUtility.UrlDecode(context.Request.Form["password"]); 
                string dbname = HttpUtility.UrlDecode(context.Request.Form["name"]);

                SqlConnectionStringBuilder sqlInstance = new SqlConnectionStringBuilder();
                // Missing fields become empty strings because the builder's properties do not
                // accept null.
                sqlInstance.DataSource = ip ?? "";
                sqlInstance.InitialCatalog = dbname ?? "";
                sqlInstance.UserID = identifier ?? "";
                sqlInstance.Password = pwd ?? "";
                using (SqlConnection cnn = new SqlConnection(sqlInstance.ConnectionString))
                {
                    try
                    {
                        cnn.Open();
                        context.Response.Write("数据库连接成功");
                    }
                    catch (Exception )
                    {
                        // Any exception from opening the connection, such as bad credentials or an
                        // unreachable server, gives the same failure message with no detail.
                        context.Response.Write("数据库连接失败");
                    }
                }
            }            
        }          
        public bool IsReusable
        {
            get
            {
                // Returning false means ASP.NET does not reuse this handler instance for another
                // request.
                return false;
            }
        }
    }
}
