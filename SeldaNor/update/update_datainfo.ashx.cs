/*
 * Applies a fixed set of data changes to the database reached through the connection string from
 * Rep_Auto_Public, and runs them when this HTTP handler is called. The handler first checks that a
 * connection opens, then calls update. update runs a batch of UPDATE statements, then a series of
 * check-then-insert steps that add three controller-action rows (IDs 122 to 124) and the
 * permission rows linking roles to them. Each step opens and closes its own connection and no
 * transaction spans them, so steps finished before a failure stay applied. Because most inserts
 * are guarded by existence checks, a second run leaves existing rows in place.
 */
namespace SeldaNor.update
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using DoMain.Repository;

    /// <summary>
    /// 数据更新
    /// </summary>
    public class update_datainfo : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Runs on every request to this handler; the query string and body are never read, so any
        /// request triggers the whole update.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // rap supplies the connection string through strEFCTP, used both for the connection
            // check and for update.
            Rep_Auto_Public rap = new Rep_Auto_Public();
            try
            {
                // This connection only tests whether the database can be reached, so an
                // unreachable server gets its own message instead of the "2" that update would
                // return.
                SqlConnection conn = new SqlConnection(rap.strEFCTP());
                try
                {
                    // Only a failure of Open is caught here; exceptions from creating the
                    // connection, such as a malformed string, fall through to the outer catch.
                    conn.Open();
                }
                catch (Exception)
                {
                    // Writes a database-connection-failed message; returning here means update
                    // never runs.
                    context.Response.Write("数据库连接失败");
                    return;
                }
                // update opens its own connections from the same string and writes its "1" or "2"
                // unchanged to the response.
                string s = update(rap.strEFCTP());
                context.Response.Write(s);
            }
            catch
            {
                // update catches its own errors, so "0" comes only from failures outside it, such
                // as constructing rap or the connection, or writing the response.
                context.Response.Write("0");
            }

        }
        /// <summary>
        /// 文章页修改
        /// </summary>
        /// <returns>1执行成功，2有错误</returns>
        public string update(string connStr)
        {
            // Returns "1" only if every section below completes. The catch at the end turns any
            // exception from any section into "2".
            try
            {
                // Each section uses a fresh connection inside using, so it is disposed even when a
                // command throws.
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    //执行文章页的修改
                    conn.Open();
                    // SQL Server accepts several UPDATE statements in one batch separated only by
                    // whitespace. Four news classes get template_type 'video', and action rows 72
                    // and 121 get Controller_Name 'Admin'. The values are fixed, so a rerun
                    // changes nothing further.
                    string strSql = @"update Auto_News_Class set template_type='video' where news_class_id='34' update Auto_News_Class set template_type='video' where news_class_id='39' update Auto_News_Class set template_type='video' where news_class_id='40' update Auto_News_Class set template_type='video' where news_class_id='37' update Auto_Controller_Action set Controller_Name='Admin' where ID=72 update Auto_Controller_Action set Controller_Name='Admin' where ID=121";
                    SqlCommand cmd = new SqlCommand(strSql, conn);
                    // The affected-row count is ignored, so an ID that does not exist is skipped
                    // without error.
                    cmd.ExecuteNonQuery();
                    conn.Close();


                }
                //配置其他资源文件权限菜单的配置
                #region 其他资源文件权限菜单的配置
                //UDealer/Dealer_JobManage，添加配置
                {
                    // Check-then-insert: action 122 is added only if no row with that ID exists,
                    // so a rerun does not hit a duplicate identity key.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action where id='122'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            // IDENTITY_INSERT is turned on and off in the same batch because the
                            // setting belongs to the session and must be on to give an explicit
                            // ID. Fixing the ID at 122 lets the role rows below refer to it by
                            // number.
                            string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] ON INSERT [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (122, N'Dealer_JobManage', 0, 0, 0, N'UDealer') SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] OFF";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }
                //sms/sms_Send,更改项
                {
                    // Same pattern for action 123, named sms_Send under controller sms.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action where id='123'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] ON INSERT [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (123, N'sms_Send', 0, 0, 0, N'sms') SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] OFF";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }
                //Admin/ToSql,completefix
                {
                    // Same pattern for action 124, named ToSql under controller Admin.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action where id='124'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] ON INSERT [dbo].[Auto_Controller_Action] ([ID], [Name], [Is_Controller], [Is_Allowed_None_Roles], [Is_Allowed_All_Roles], [Controller_Name]) VALUES (124, N'ToSql', 0, 0, 0, N'Admin') SET IDENTITY_INSERT [dbo].[Auto_Controller_Action] OFF";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }
                //配置经销商中心菜单配置(点击推送任务配置)
                //经销商中心点击推送管理菜单
                {
                    // Gives role 1 an allowed (Is_Allowed 1) link to action 122, but only if that
                    // role/action pair has no row yet.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action_Role where Controller_Action_ID='122' and Role_ID='1'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        DataTable dtSql1 = new DataTable();
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            // The new link's ID is computed as MAX(ID) + 1 instead of coming from
                            // the identity seed, because the insert supplies the ID explicitly.
                            string strSql = @"SELECT MAX(ID) as id FROM Auto_Controller_Action_Role";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            adapter.Fill(dtSql1);
                            conn.Close();
                        }
                        // Example: if the highest ID is 540, the new row gets 541. If the table is
                        // empty, MAX returns NULL, the cell becomes an empty string,
                        // Convert.ToInt32 throws, and update returns "2".
                        int iid = Convert.ToInt32(dtSql1.Rows[0]["id"].ToString()) + 1;
                        {
                            using (SqlConnection conn = new SqlConnection(connStr))
                            {
                                conn.Open();
                                // iid is an int computed above, so joining it into the SQL text
                                // yields a plain number. Role 1 and action 122 are literals.
                                string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] ON INSERT [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (" + iid + @", 1, 1, 122) SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] OFF";
                                SqlCommand cmd = new SqlCommand(strSql, conn);
                                cmd.ExecuteNonQuery();
                                conn.Close();
                            }
                        }

                    }
                }
                //系统管理中发送信息的菜单
                {
                    // Same grant for role 1 on action 123, again with MAX(ID) + 1 as the new ID.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action_Role where Controller_Action_ID='123' and Role_ID='1'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        DataTable dtSql1 = new DataTable();
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            string strSql = @"SELECT MAX(ID) as id FROM Auto_Controller_Action_Role";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            adapter.Fill(dtSql1);
                            conn.Close();
                        }
                        int iid = Convert.ToInt32(dtSql1.Rows[0]["id"].ToString()) + 1;
                        {
                            using (SqlConnection conn = new SqlConnection(connStr))
                            {
                                conn.Open();
                                string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] ON INSERT [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (" + iid + @", 1, 1, 123) SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] OFF";
                                SqlCommand cmd = new SqlCommand(strSql, conn);
                                cmd.ExecuteNonQuery();
                                conn.Close();
                            }
                        }

                    }
                }
                //Admin/ToSql，completefix
                {
                    // Same grant for role 1 on action 124.
                    DataTable dtSql = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"SELECT id FROM Auto_Controller_Action_Role where Controller_Action_ID='124' and Role_ID='1'";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtSql);
                        conn.Close();
                    }
                    if (dtSql.Rows.Count == 0)
                    {
                        DataTable dtSql1 = new DataTable();
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            string strSql = @"SELECT MAX(ID) as id FROM Auto_Controller_Action_Role";
                            SqlCommand cmd = new SqlCommand(strSql, conn);
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            adapter.Fill(dtSql1);
                            conn.Close();
                        }
                        int iid = Convert.ToInt32(dtSql1.Rows[0]["id"].ToString()) + 1;
                        {
                            using (SqlConnection conn = new SqlConnection(connStr))
                            {
                                conn.Open();
                                string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] ON INSERT [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (" + iid + @", 1, 1, 124) SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] OFF";
                                SqlCommand cmd = new SqlCommand(strSql, conn);
                                cmd.ExecuteNonQuery();
                                conn.Close();
                            }
                        }

                    }
                }
                #region 配置其他非管理员用户
                {
                    // Every role except role 1 gets links to actions 123 and 124 with Is_Allowed
                    // 0, so they are listed but not permitted.
                    DataTable dtRole = new DataTable();
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        string strSql = @"select *  from Auto_Role where ID<>1";
                        SqlCommand cmd = new SqlCommand(strSql, conn);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dtRole);
                        conn.Close();
                    }
                    // When no other roles exist, nothing in this section runs and no rows are
                    // inserted.
                    if (dtRole.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtRole.Rows.Count; i++)
                        {
                            //123
                            {
                                DataTable dtSql = new DataTable();
                                using (SqlConnection conn = new SqlConnection(connStr))
                                {
                                    conn.Open();
                                    // Only the link to action 123 is checked. When it is missing,
                                    // links to both 123 and 124 are inserted together.
                                    string strSql = @"SELECT id FROM Auto_Controller_Action_Role where Controller_Action_ID='123' and Role_ID=@roleId";
                                    SqlCommand cmd = new SqlCommand(strSql, conn);
                                    // The role ID is bound as a string parameter rather than
                                    // joined into the SQL text; SQL Server converts it when
                                    // comparing with Role_ID.
                                    cmd.Parameters.AddWithValue("@roleId", dtRole.Rows[i]["ID"].ToString());
                                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                                    adapter.Fill(dtSql);
                                    conn.Close();
                                }
                                if (dtSql.Rows.Count == 0)
                                {
                                    DataTable dtMaxid = new DataTable();
                                    using (SqlConnection conn = new SqlConnection(connStr))
                                    {
                                        conn.Open();
                                        string strSql = @"SELECT MAX(ID) as id FROM Auto_Controller_Action_Role";
                                        SqlCommand cmd = new SqlCommand(strSql, conn);
                                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                                        adapter.Fill(dtMaxid);
                                        conn.Close();
                                    }
                                    // MAX(ID) is read again for each role, so each role's IDs come
                                    // after the rows added for earlier roles in this loop.
                                    int iid = Convert.ToInt32(dtMaxid.Rows[0]["id"].ToString()) + 1;
                                    {
                                        // Example: if the highest ID is 600, action 123 gets 601
                                        // and action 124 gets 602. The next role then reads 602
                                        // and uses 603 and 604.
                                        int iid1 = Convert.ToInt32(dtMaxid.Rows[0]["id"].ToString()) + 2;
                                        using (SqlConnection conn = new SqlConnection(connStr))
                                        {
                                            conn.Open();
                                            // Both INSERTs share one batch and one IDENTITY_INSERT
                                            // window. @roleId is bound once and used in both
                                            // VALUES lists.
                                            string strSql = @"SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] ON INSERT [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (" + iid + @", 0, @roleId, 123) INSERT [dbo].[Auto_Controller_Action_Role] ([ID], [Is_Allowed], [Role_ID], [Controller_Action_ID]) VALUES (" + iid1 + @", 0, @roleId, 124) SET IDENTITY_INSERT [dbo].[Auto_Controller_Action_Role] OFF";
                                            SqlCommand cmd = new SqlCommand(strSql, conn);
                                            cmd.Parameters.AddWithValue("@roleId", dtRole.Rows[i]["ID"].ToString());
                                            cmd.ExecuteNonQuery();
                                            conn.Close();
                                        }
                                    }

                                }
                            }
                        }

                    }
                }
                // Reached only after every section above ran without throwing.
                return "1";
                #endregion
                #endregion
            }
            catch
            {
                // Any exception from any section lands here. Changes made by the sections that
                // finished before it stay in the database.
                return "2";
            }
        }
        /// <summary>
        /// Returning false tells ASP.NET to create a new handler instance for each request instead
        /// of reusing this one.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
