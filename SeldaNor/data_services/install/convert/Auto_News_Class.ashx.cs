/*
 * Writes an HTML fragment of select options listing news categories in two levels. A placeholder
 * option with an empty value comes first. Top-level article categories are then read in Rank
 * order, and each is written as an optgroup labelled with its name. For each of those, a second
 * query on its own connection fetches the rows whose Pid equals that category's ID. Each child is
 * written as an option whose value is its News_Class_ID.
 */
using System.Web;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Unity;
using DoMain;
using DoMain.Repository;
namespace data_services.install.convert
{
    public class Auto_News_Class : IHttpHandler
    {
        IUnityContainer my_container = new UnityContainer();

        #region IHttpHandler 成员

        public void ProcessRequest(HttpContext context)
        {
            Rep_Auto_Public my_Rep_Auto_Public = new Rep_Auto_Public();
            DataTable news_class_dataTable = new DataTable();
            context.Response.Write("<option value='' >请选择新闻分类</option>");
            using (SqlConnection sql_conn = new SqlConnection(my_Rep_Auto_Public.strEFCTP()))
            {
                sql_conn.Open();
                // Top level means Pid=0. Category 14 and templates other than article are left out
                // as groups.
                string wheresql_news_class = "select * from Auto_News_Class where Pid=0 and Template_Type='article' and News_Class_ID!=14  order by Rank ";
                SqlCommand my_command_news_class = new SqlCommand(wheresql_news_class, sql_conn);
                SqlDataAdapter dataAdapter_news_class = new SqlDataAdapter(my_command_news_class);
                dataAdapter_news_class.Fill(news_class_dataTable);

                sql_conn.Close();
            }

            if (news_class_dataTable.Rows.Count > 0)
            {
                for (int j = 0; j < news_class_dataTable.Rows.Count; j++)
                {
                    context.Response.Write("<optgroup label=\"" + news_class_dataTable.Rows[j]["News_Class_Name"].ToString() + "\">");
                    DataTable news_class_dataTable_2 = new DataTable();
                    using (SqlConnection sql_conn_2 = new SqlConnection(my_Rep_Auto_Public.strEFCTP()))
                    {
                        sql_conn_2.Open();
                        string wheresql_news_class_2 = "select * from Auto_News_Class where Pid = @Pid  order by Rank ";
                        SqlCommand my_command_news_class_2 = new SqlCommand(wheresql_news_class_2, sql_conn_2);
                        // Binding the parent's ID costs one extra query and connection per
                        // top-level row. A parent with no children yields an empty group.
                        my_command_news_class_2.Parameters.AddWithValue("@Pid", news_class_dataTable.Rows[j]["News_Class_ID"]);
                        SqlDataAdapter dataAdapter_news_class_2 = new SqlDataAdapter(my_command_news_class_2);
                        dataAdapter_news_class_2.Fill(news_class_dataTable_2);
                        sql_conn_2.Close();
                    }

                    for (int i = 0; i < news_class_dataTable_2.Rows.Count; i++)
                    {
                        context.Response.Write("<option value=" + news_class_dataTable_2.Rows[i]["News_Class_ID"].ToString() + ">" + news_class_dataTable_2.Rows[i]["News_Class_Name"].ToString() + "</option>");
                    }
                }
            }
            context.Response.End();
        }

        public bool IsReusable
        {
            get
            {
                // False means this instance is not kept for later requests.
                return false;
            }
        }

        #endregion
    }
}
