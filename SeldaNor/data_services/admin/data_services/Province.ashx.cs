/*
 * Writes one HTML option element per province row straight to the response, for use inside a
 * select list. The optional def query value names a Province_ID, and that option is marked
 * selected. The response is ended once the options are written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using DoMain.Repository;

namespace data_services.admin.data_services
{
    /// <summary>
    /// Province 的摘要说明
    /// </summary>
    public class Province : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            Rep_Auto_Public bll = new Rep_Auto_Public();

            // -1 means no preselection. A def value that is not numeric makes Convert.ToInt32
            // throw.
            int pro_id = -1;//添加时获得传过来的值
            if (context.Request.QueryString.Get("def") != null)
            {
                pro_id = Convert.ToInt32(HttpUtility.UrlDecode(context.Request.QueryString.Get("def").Trim()));
            }
            DataTable pro_dl = data_services_bll.Bll_City.getProvince(bll.strEFCTP());
            if (pro_dl.Rows.Count > 0)
            {
                for (int i = 0; i < pro_dl.Rows.Count; i++)
                {

                    // Only the row whose Province_ID equals def gets the selected attribute. With
                    // no def, every option is plain.
                    if (pro_id != -1 && pro_id == Convert.ToInt32(pro_dl.Rows[i]["Province_ID"].ToString()))
                    {
                        context.Response.Write("<option selected value=" + pro_dl.Rows[i]["Province_ID"].ToString() + ">" + pro_dl.Rows[i]["NAME"].ToString() + "</option>");
                    }
                    else
                    {
                        context.Response.Write("<option value=" + pro_dl.Rows[i]["Province_ID"].ToString() + ">" + pro_dl.Rows[i]["NAME"].ToString() + "</option>");
                    }
                    
                }
            }
            // Response.End stops the request here, so nothing else is appended after the options.
            context.Response.End();
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
