/*
 * Runs the one-time database setup step of an installer over HTTP. It reads the connection
 * details, site name, domain and admin credentials that earlier steps stored in the session,
 * builds a SQL Server connection string and checks that a connection opens. It then picks one of
 * four installers from the session's sqltype ("SQL2005" or "SQL2008") and ifdate ("1" or "2").
 * Each path first calls deletetable to drop a fixed list of tables; only if that returns "1" does
 * it run a script file, set the site name and domain, add the admin user and write the ok.txt
 * marker through WriteFile. ProcessRequest checks that marker first, so once any installer has
 * succeeded, later requests get "0" and the database is not touched. Replies are plain text: "1"
 * for success, "0" for already installed or an unexpected exception, or a Chinese failure message.
 */
using System;
using System.Web;
using System.IO;
using System.Data.SqlClient;
using System.Text;

namespace SeldaNor.install
{
    /// <summary>
    /// Implementing IRequiresSessionState is what gives this handler a populated context.Session;
    /// without it Session would be null and the first session read in ProcessRequest would throw.
    /// </summary>
    public class install_datainfo : IHttpHandler
        , System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 初始化数据库
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            //已安装则不再执行
            if (File.Exists(context.Server.MapPath("~/install") + "/ok.txt"))
            {
                // The marker file is the only guard against a second run. "0" is also what the
                // outer catch writes, so from this reply alone the client cannot tell an
                // already-installed site from an exception.
                context.Response.Write("0");
                return;
            }
           
            // Every session key read here must have been set before this request. ToString on a
            // missing entry throws before the try below, so that exception leaves the handler
            // instead of producing "0".
            string sqltype = context.Session["sqltype"].ToString();
            // ifdate picks the script family: "1" runs the plain script and "2" runs the _data
            // script. Any other value, or an sqltype other than the two handled, writes nothing,
            // so the response is empty.
            string ifdate = context.Session["ifdate"].ToString();

            // Server, database name, SQL login and its password. These are used only to build
            // connStr.
            string txt_server = context.Session["txt_server"].ToString();
            // Database name; it becomes the builder's InitialCatalog, so every later statement
            // runs in this database.
            string txt_sql = context.Session["txt_sql"].ToString();
            string txt_name = context.Session["txt_name"].ToString();
            string password = context.Session["password"].ToString();

            // Site name, site URL, admin user name and admin password. They are handed to the
            // chosen installer, which writes them to Auto_Sys_Config and Auto_User.
            string txt_InternetName=context.Session["txt_InternetName"].ToString();
            string txt_Url = context.Session["txt_Url"].ToString();
            string txt_admin = context.Session["txt_admin"].ToString();
            string pwd = context.Session["pwd"].ToString();

            // The builder escapes values such as a password containing ';' so they cannot break
            // the connection string into extra keys. Because UserID and Password are set and
            // integrated security is left off, SQL Server authentication is used.
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
            connBuilder.DataSource = txt_server;
            connBuilder.InitialCatalog = txt_sql;
            connBuilder.UserID = txt_name;
            connBuilder.Password = password;
            // connStr is the only thing the installers and deletetable receive for reaching the
            // database; each of them opens its own connections from it.
            string connStr = connBuilder.ConnectionString;

            // Any exception from the branches below becomes the reply "0". The installers and
            // deletetable catch their own errors and return text instead, so this catch mainly
            // covers the code between those calls.
            try
            {             
                //验证数据库连接
                SqlConnection myConn = new SqlConnection(connStr);

                // The connection is opened before any table is dropped, so a wrong server,
                // database or login fails here without changing anything.
                try
                {
                    // This connection serves only as the check; the later steps open their own.
                    myConn.Open();

                }
                catch(Exception a)
                {
                    // Any open failure, whatever its cause, produces this single message and ends
                    // the request.
                    context.Response.Write("数据库连接失败");
                    return;

                }              

                //SQL2005安装方式
                    if (sqltype == "SQL2005")
                {                 
                    //判断是否存在表，删除
                    if (ifdate == "1")//首次安装
                        {
                            // Both install modes drop the known tables first, so a rerun after a
                            // partial install starts from a cleared schema. deletetable returns
                            // "1" or an error text.
                            string data = deletetable(connStr);

                            // Only the exact string "1" counts as success. Otherwise the error
                            // text from deletetable is sent back unchanged and no script runs.
                            if (data == "1")
                            {

                                // Runs car2005.sql, then the config update and the admin insert.
                                // Its "1" or failure message becomes the reply.
                                string result = SQL2005(connStr, txt_InternetName, txt_Url, txt_admin, pwd);

                                context.Response.Write(result);//安装成功

                            }
                            else
                                context.Response.Write(data);//清除所有表

                        }
                        // This is a separate if rather than else-if, but ifdate cannot equal both
                        // "1" and "2", so at most one of the two blocks runs.
                        if (ifdate == "2")//清除后安装
                        {
                            string data = deletetable(connStr);

                            if (data == "1")
                            {

                                // Same steps as the first-install branch, but the script is
                                // car2005_data.sql.
                                string result = SQL2005_data(connStr, txt_InternetName, txt_Url, txt_admin, pwd);

                                context.Response.Write(result);//安装成功

                            }
                            else
                                context.Response.Write(data);//清除所有表


                        }                    

                }
                //SQL2008安装方式
                else if (sqltype == "SQL2008")
                {
                    //判断是否存在表，删除
                    if (ifdate == "1")//首次安装
                        {
                            // The SQL2008 branch mirrors the SQL2005 one. Only the installer
                            // method called, and so the script file read, is different.
                            string data = deletetable(connStr);

                            if (data == "1")
                            {

                                // Reads car2008.sql.
                                string result = SQL2008(connStr, txt_InternetName, txt_Url, txt_admin, pwd);

                                context.Response.Write(result);//安装成功

                            }
                            else
                                context.Response.Write(data);//清除所有表

                        }
                        else if (ifdate == "2")//清除后安装
                        {
                            string data = deletetable(connStr);

                            if (data == "1")
                            {

                                // Reads car2008_data.sql.
                                string result = SQL2008_data(connStr, txt_InternetName, txt_Url, txt_admin, pwd);

                                context.Response.Write(result);//安装成功

                            }
                            else
                                context.Response.Write(data);//清除所有表


                        } 
                }             

            }
            catch
            {
                context.Response.Write("0");
            }
        }

        /// <summary>
        /// SQL2005数据库安装方式
        /// </summary>
        /// <param name="connStr">数据库连接字符</param>
        /// <param name="txt_InternetName">公司名字</param>
        /// <param name="txt_Url">域名</param>
        /// <param name="txt_admin">管理员用户名</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public string SQL2005(string connStr,string txt_InternetName,string txt_Url,string txt_admin,string pwd)
        {
            // Every step below shares this one catch, so any failure, from a missing script file
            // to a failed insert, returns the same message. Steps that already ran are not undone,
            // because each runs on its own connection without a transaction, and ok.txt is not
            // written, so the install can be run again.
            try
            {
                //查找到Car.sql数据
                string path = HttpContext.Current.Server.MapPath("~/install") + "/";
                // The whole script runs batch by batch on this one open connection.
                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    string strSQL;

                    // Encoding.Default reads the file using the system's default code page. The
                    // script must be saved in that encoding for any non-ASCII text in it to come
                    // through intact.
                    StreamReader file = new StreamReader(path + "car2005.sql", System.Text.Encoding.Default);
                    strSQL = file.ReadToEnd();//执的SQL脚本去执行

                    // The script is cut at every occurrence of the exact, case-sensitive substring
                    // "GO", not only at lines holding it alone, so the script must not contain
                    // uppercase GO anywhere else. For "CREATE TABLE A (x int)\nGO\nINSERT A VALUES
                    // (1)" this gives two pieces, each run as its own command. RemoveEmptyEntries
                    // drops only zero-length pieces; a piece of whitespace alone is still
                    // executed.
                    foreach (string s in strSQL.Split(new string[] { "GO" }, System.StringSplitOptions.RemoveEmptyEntries))//以GO作为分隔符
                    {
                        // The result of each batch is not checked. The first batch that throws
                        // stops the loop, and later batches are not run.
                        SqlCommand cmd = new SqlCommand(s.ToString(), cn);
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();

                }

                //修改公司名字和域名
                using (SqlConnection FootballConnection = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection.Open();
                    // The script must create a config row with ID 1. If no such row exists, this
                    // update changes nothing and raises no error, and the site name and domain are
                    // not stored.
                    string Sql = "update Auto_Sys_Config set Site_Domain=@Site_Domain,Site_Name=@Site_Name where ID='1'";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection);
                    // Parameters keep the user-entered URL and name out of the SQL text.
                    FootballCommand.Parameters.AddWithValue("@Site_Domain", txt_Url);
                    FootballCommand.Parameters.AddWithValue("@Site_Name", txt_InternetName);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection.Close();

                }

                //添加管理员账户
                using (SqlConnection FootballConnection1 = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection1.Open();
                    // Last_IP, Login_Count, Rank and Role_ID are fixed literals. In this method
                    // If_Dele is 'True', while the other three installers insert 'False'.
                    string Sql = "insert into Auto_User([User_Name], " +
                                  "[Pass_Word], [Last_IP], [Last_Time], [Login_Count], [Rank], [If_Dele], [Role_ID]) " +
                                  "values(@User_Name,@Pass_Word,'',@Last_Time,'0','0','True','1')";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection1);
                    FootballCommand.Parameters.AddWithValue("@User_Name", txt_admin);
                    // The stored password is the result of the shared EncryptPassword field called
                    // with "MD5", not the plain text that was entered.
                    FootballCommand.Parameters.AddWithValue("@Pass_Word", EncryptPassword.EncryptPassword(pwd, "MD5"));
                    // Last_Time is the server's local time at install.
                    FootballCommand.Parameters.AddWithValue("@Last_Time", DateTime.Now);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection1.Close();
                }


                // Written only after every database step has succeeded; once it exists,
                // ProcessRequest refuses later runs. An exception from WriteFile lands in the
                // catch below, so the reply is the failure message even though the database is
                // already set up.
                WriteFile(HttpContext.Current.Server.MapPath("~/install") + "/ok.txt", "");


                // ProcessRequest sends this back unchanged, and the client compares against the
                // exact string "1".
                return "1";
            }
            catch
            {
                return "对不起！安装失败";
            }
        }

        /// <summary>
        /// SQL2005数据库清除内数据
        /// </summary>
        /// <param name="connStr">数据库连接字符</param>
        /// <param name="txt_InternetName">公司名字</param>
        /// <param name="txt_Url">域名</param>
        /// <param name="txt_admin">管理员用户名</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public string SQL2005_data(string connStr, string txt_InternetName, string txt_Url, string txt_admin, string pwd)
        {
            // Same sequence as SQL2005: run the script, set the site name and domain, add the
            // admin, then write ok.txt. Only the script file and the If_Dele value differ.
            try
            {
                //查找到Car_data.sql数据
                string path = HttpContext.Current.Server.MapPath("~/install") + "/";
                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    string strSQL;

                    // car2005_data.sql is read into memory in full before any batch runs.
                    StreamReader file = new StreamReader(path + "car2005_data.sql", System.Text.Encoding.Default);

                    strSQL = file.ReadToEnd();//执的SQL脚本去执行

                    // Split the same way as in SQL2005, so the same rule about the text "GO"
                    // applies to this file.
                    foreach (string s in strSQL.Split(new string[] { "GO" }, System.StringSplitOptions.RemoveEmptyEntries))//以GO作为分隔符
                    {

                        SqlCommand cmd = new SqlCommand(s.ToString(), cn);
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();

                }


                //修改公司名字和域名
                using (SqlConnection FootballConnection = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection.Open();
                    // As in SQL2005, this relies on the script leaving a config row with ID 1.
                    string Sql = "update Auto_Sys_Config set Site_Domain=@Site_Domain,Site_Name=@Site_Name where ID='1'";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection);
                    FootballCommand.Parameters.AddWithValue("@Site_Domain", txt_Url);
                    FootballCommand.Parameters.AddWithValue("@Site_Name", txt_InternetName);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection.Close();
                }


                //添加管理员账户
                using (SqlConnection FootballConnection1 = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection1.Open();
                    // If_Dele is 'False' here.
                    string Sql = "insert into Auto_User([User_Name], " +
                                  "[Pass_Word], [Last_IP], [Last_Time], [Login_Count], [Rank], [If_Dele], [Role_ID]) " +
                                  "values(@User_Name,@Pass_Word,'',@Last_Time,'0','0','False','1')";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection1);
                    FootballCommand.Parameters.AddWithValue("@User_Name", txt_admin);
                    // The password goes through the same EncryptPassword call as in SQL2005, so
                    // accounts created by any installer are stored the same way.
                    FootballCommand.Parameters.AddWithValue("@Pass_Word", EncryptPassword.EncryptPassword(pwd, "MD5"));
                    FootballCommand.Parameters.AddWithValue("@Last_Time", DateTime.Now);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection1.Close();
                }


                // Marker write, as in SQL2005. It is reached only if all earlier steps succeeded.
                WriteFile(HttpContext.Current.Server.MapPath("~/install") + "/ok.txt", "");

                return "1";
            }
            catch
            {
                return "对不起！安装失败";
            }
        }





        /// <summary>
        /// This method has no summary. It is SQL2005 with car2008.sql as the script and 'False' for
        /// If_Dele, and is called when sqltype is "SQL2008" and ifdate is "1".
        /// </summary>
        public string SQL2008(string connStr, string txt_InternetName, string txt_Url, string txt_admin, string pwd)
        {
            try
            {
                //查找到Car.sql数据
                string path = HttpContext.Current.Server.MapPath("~/install") + "/";
                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    string strSQL;

                    // Read with the default code page, like the 2005 scripts.
                    StreamReader file = new StreamReader(path + "car2008.sql", System.Text.Encoding.Default);
                    strSQL = file.ReadToEnd();//执的SQL脚本去执行

                    // Same "GO" splitting rule; a batch that throws ends the script and the method
                    // returns the failure message.
                    foreach (string s in strSQL.Split(new string[] { "GO" }, System.StringSplitOptions.RemoveEmptyEntries))//以GO作为分隔符
                    {
                        SqlCommand cmd = new SqlCommand(s.ToString(), cn);
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();

                }

                //修改公司名字和域名
                using (SqlConnection FootballConnection = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection.Open();
                    // Needs the config row with ID 1 from car2008.sql.
                    string Sql = "update Auto_Sys_Config set Site_Domain=@Site_Domain,Site_Name=@Site_Name where ID='1'";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection);
                    FootballCommand.Parameters.AddWithValue("@Site_Domain", txt_Url);
                    FootballCommand.Parameters.AddWithValue("@Site_Name", txt_InternetName);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection.Close();

                }

                //添加管理员账户
                using (SqlConnection FootballConnection1 = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection1.Open();
                    // Same fixed literals as the other installers, with If_Dele 'False'.
                    string Sql = "insert into Auto_User([User_Name], " +
                                  "[Pass_Word], [Last_IP], [Last_Time], [Login_Count], [Rank], [If_Dele], [Role_ID]) " +
                                  "values(@User_Name,@Pass_Word,'',@Last_Time,'0','0','False','1')";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection1);
                    FootballCommand.Parameters.AddWithValue("@User_Name", txt_admin);
                    FootballCommand.Parameters.AddWithValue("@Pass_Word", EncryptPassword.EncryptPassword(pwd, "MD5"));
                    FootballCommand.Parameters.AddWithValue("@Last_Time", DateTime.Now);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection1.Close();
                }


                // Marks the install as done, so later requests answer "0".
                WriteFile(HttpContext.Current.Server.MapPath("~/install") + "/ok.txt", "");


                return "1";
            }
            catch
            {
                return "对不起！安装失败";
            }
        }


        /// <summary>
        /// Called when sqltype is "SQL2008" and ifdate is "2". It is identical to SQL2008 apart
        /// from reading car2008_data.sql.
        /// </summary>
        public string SQL2008_data(string connStr, string txt_InternetName, string txt_Url, string txt_admin, string pwd)
        {
            try
            {
                //查找到Car_data.sql数据
                string path = HttpContext.Current.Server.MapPath("~/install") + "/";
                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    string strSQL;

                    // The whole file is read before any batch runs.
                    StreamReader file = new StreamReader(path + "car2008_data.sql", System.Text.Encoding.Default);

                    strSQL = file.ReadToEnd();//执的SQL脚本去执行

                    // Same "GO" splitting rule as in the other installers.
                    foreach (string s in strSQL.Split(new string[] { "GO" }, System.StringSplitOptions.RemoveEmptyEntries))//以GO作为分隔符
                    {

                        SqlCommand cmd = new SqlCommand(s.ToString(), cn);
                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();

                }


                //修改公司名字和域名
                using (SqlConnection FootballConnection = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection.Open();
                    // Updates the row with ID 1 that car2008_data.sql must create.
                    string Sql = "update Auto_Sys_Config set Site_Domain=@Site_Domain,Site_Name=@Site_Name where ID='1'";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection);
                    FootballCommand.Parameters.AddWithValue("@Site_Domain", txt_Url);
                    FootballCommand.Parameters.AddWithValue("@Site_Name", txt_InternetName);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection.Close();
                }


                //添加管理员账户
                using (SqlConnection FootballConnection1 = new SqlConnection(connStr))
                {
                    //连接数据库得到连接字符串
                    FootballConnection1.Open();
                    string Sql = "insert into Auto_User([User_Name], " +
                                  "[Pass_Word], [Last_IP], [Last_Time], [Login_Count], [Rank], [If_Dele], [Role_ID]) " +
                                  "values(@User_Name,@Pass_Word,'',@Last_Time,'0','0','False','1')";
                    SqlCommand FootballCommand = new SqlCommand(Sql, FootballConnection1);
                    FootballCommand.Parameters.AddWithValue("@User_Name", txt_admin);
                    // Same password transformation as in the other installers.
                    FootballCommand.Parameters.AddWithValue("@Pass_Word", EncryptPassword.EncryptPassword(pwd, "MD5"));
                    FootballCommand.Parameters.AddWithValue("@Last_Time", DateTime.Now);
                    FootballCommand.ExecuteNonQuery();
                    FootballConnection1.Close();
                }


                // Written last, so a failure in any earlier step leaves the site installable
                // again.
                WriteFile(HttpContext.Current.Server.MapPath("~/install") + "/ok.txt", "");

                return "1";
            }
            catch
            {
                return "对不起！安装失败";
            }
        }



        /// <summary>
        /// Used by all four installers to transform the admin password before it is stored. Because
        /// IsReusable is false, ASP.NET creates a new handler for each request, and with it a new
        /// instance of this field.
        /// </summary>
        private DoMain.Repository.Rep_EncryptPassword EncryptPassword = new DoMain.Repository.Rep_EncryptPassword();


        /// <summary>
        /// 删除数据库内表
        /// </summary>
        /// <param name="connStr">链接数据库连接字符串</param>
        /// <returns></returns>
        public string deletetable(string connStr)
        {
            // Every drop shares this catch. The first failing drop returns the error text and
            // leaves the remaining tables in place, while tables already dropped stay gone,
            // because each drop commits on its own connection.
            try
            {

                string strSQL = "";

                // object_id returns null when no object of that name exists. On an empty database
                // each statement therefore does nothing, and the method still returns "1".
                strSQL = "if object_id('Auto_Driver') is not null  drop table Auto_Driver";

                // A new connection is opened and closed for each table. With SqlClient's default
                // connection pooling, these usually reuse one physical connection.
                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Car_Price') is not null  drop table Auto_Car_Price";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                // Only the tables named in this list are dropped; any other table in the database
                // is left alone.
                strSQL = "if object_id('Auto_Order') is not null drop table Auto_Order";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_Info') is not null drop table Auto_Company_Info";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Person') is not null drop table Auto_Person";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Login') is not null drop table Auto_Login";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_2car') is not null drop table Auto_2car";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_2car_Buy') is not null drop table Auto_2car_Buy";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_About') is not null drop table Auto_About";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Advertising') is not null drop table Auto_Advertising";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_An_Quan') is not null drop table Auto_An_Quan";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Area') is not null drop table Auto_Area";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Bian_Su_Xiang') is not null drop table Auto_Bian_Su_Xiang";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Bo_Li') is not null drop table Auto_Bo_Li";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Can_Shu') is not null drop table Auto_Can_Shu";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Cao_Kong') is not null drop table Auto_Cao_Kong";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Car_Brand') is not null drop table Auto_Car_Brand";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Car_Tg') is not null drop table Auto_Car_Tg";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Car_Tg_BM') is not null drop table Auto_Car_Tg_BM";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Che_Lun') is not null drop table Auto_Che_Lun";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Che_Sheng') is not null  drop table Auto_Che_Sheng";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_City') is not null drop table Auto_City";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }
                strSQL = "if object_id('Auto_Class') is not null  drop table Auto_Class";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Client_Info') is not null drop table Auto_Client_Info";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_HR') is not null drop table Auto_Company_HR";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_Message') is not null drop table Auto_Company_Message";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_Pic') is not null drop table Auto_Company_Pic";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_View') is not null drop table Auto_Company_View";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Company_Worker') is not null drop table Auto_Company_Worker";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Controller_Action') is not null drop table Auto_Controller_Action";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Controller_Action_Role') is not null  drop table Auto_Controller_Action_Role";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Coupon') is not null drop table Auto_Coupon";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Deng_Guang') is not null drop table Auto_Deng_Guang";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Di_Pan') is not null drop table Auto_Di_Pan";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Dian_Dong_Ji') is not null drop table Auto_Dian_Dong_Ji";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Duo_Mei_Ti') is not null drop table Auto_Duo_Mei_Ti";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Fa_Dong_Ji') is not null drop table Auto_Fa_Dong_Ji";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Fei_Yong') is not null drop table Auto_Fei_Yong";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Friend_Link') is not null drop table Auto_Friend_Link";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Gao_Ke_Ji') is not null drop table Auto_Gao_Ke_Ji";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_I_Tg_BM') is not null drop table Auto_I_Tg_BM";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_I_Tg_Car') is not null drop table Auto_I_Tg_Car";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Kong_Tiao') is not null drop table Auto_Kong_Tiao";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Nei_Pei_Zhi') is not null drop table Auto_Nei_Pei_Zhi";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News') is not null drop table Auto_News";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News_Car') is not null drop table Auto_News_Car";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News_Class') is not null drop table Auto_News_Class";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News_Company') is not null drop table Auto_News_Company";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News_Main') is not null drop table Auto_News_Main";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_News_Postion') is not null drop table Auto_News_Postion";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Photo') is not null drop table Auto_Photo";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Position') is not null drop table Auto_Position";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Product') is not null drop table Auto_Product";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Province') is not null drop table Auto_Province";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Role') is not null drop table Auto_Role";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Send') is not null drop table Auto_Send";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Special') is not null drop table Auto_Special";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                // The installers update this table's row with ID 1 afterwards, so the install
                // script must recreate Auto_Sys_Config.
                strSQL = "if object_id('Auto_Sys_Config') is not null drop table Auto_Sys_Config";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Sys_Feedback') is not null drop table Auto_Sys_Feedback";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Sys_Wei_Bo') is not null drop table Auto_Sys_Wei_Bo";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Teacher') is not null drop table Auto_Teacher";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Template_Special') is not null drop table Auto_Template_Special";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Tg') is not null drop table Auto_Tg";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Tg_Bm') is not null drop table Auto_Tg_Bm";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                // The install script must also recreate Auto_User, because the admin account is
                // inserted into it right after.
                strSQL = "if object_id('Auto_User') is not null drop table Auto_User";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_User_Company_Theme') is not null drop table Auto_User_Company_Theme";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Valuer') is not null drop table Auto_Valuer";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Wai_Pei_Zhi') is not null drop table Auto_Wai_Pei_Zhi";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Xue_Che_BM') is not null drop table Auto_Xue_Che_BM";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Xue_Che_Price') is not null drop table Auto_Xue_Che_Price";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Auto_Zuo_Yi') is not null drop table Auto_Zuo_Yi";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                // The last three names have no Auto_ prefix, but they are cleared the same way.
                strSQL = "if object_id('Cai_Ji_Brand') is not null drop table Cai_Ji_Brand";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Cai_Ji_Car') is not null drop table Cai_Ji_Car";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }

                strSQL = "if object_id('Cai_Ji_Photo') is not null drop table Cai_Ji_Photo";

                using (SqlConnection cn = new SqlConnection(connStr))
                {
                    cn.Open();

                    SqlCommand cmd = new SqlCommand(strSQL, cn);
                    cmd.ExecuteNonQuery();

                    cn.Close();
                }


                // Reached only when every drop ran without an exception.
                return "1";
            }
            catch
            {
                // ProcessRequest passes this text to the client unchanged and runs no install
                // script.
                return "删除表失败";
            }

        }



        /// <summary>
        /// 保存文件集合
        /// </summary>
        /// <param name="file">要保存的文件路径</param>
        /// <param name="fileContent">要保存的文件内容</param>
        /// <returns>布尔值</returns>
        public static bool WriteFile(string file, string fileContent)
        {
            // The method returns true on success. On failure it throws instead of returning false,
            // so false is never returned.
            bool bResult = false;
            FileInfo fInfo = new FileInfo(file);
            // The folder is created first so the file can be written even when its folder is
            // missing.
            if (!Directory.Exists(fInfo.DirectoryName))
            {
                Directory.CreateDirectory(fInfo.DirectoryName);
            }
            // FileMode.Create makes a new file or truncates an existing one. The installers pass
            // empty content, so only the file's existence matters to ProcessRequest.
            FileStream fStream = new FileStream(file, FileMode.Create, FileAccess.Write);
            // Content is encoded with the system's default code page, matching how the scripts are
            // read.
            StreamWriter sWriter = new StreamWriter(fStream, System.Text.Encoding.Default);

            try
            {
                sWriter.Write(fileContent);
                bResult = true;
                return bResult;
            }
            catch (Exception exp)
            {
                // The new exception's message carries the full text of the original exception,
                // including its stack trace, but the original exception type is not kept.
                throw new Exception(exp.ToString());
            }
            finally
            {
                // Runs on both success and failure. The writer is flushed into the stream before
                // the stream itself is flushed.
                sWriter.Flush();
                fStream.Flush();
                // Closing sWriter also closes fStream, so the fStream.Close that follows has
                // nothing left to do.
                sWriter.Close();
                fStream.Close();
            }
        }


        /// <summary>
        /// false tells ASP.NET not to reuse this instance across requests, so the EncryptPassword
        /// field is never shared between requests.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
