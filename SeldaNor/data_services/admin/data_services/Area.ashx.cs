/*
 * HTTP handler that writes an HTML option tag for each area under the city given in the PARENTID
 * query value. The row whose Area_ID equals the optional def value is marked selected.
 */
namespace data_services.admin.data_services
{
	using System;
	using System.Web;
	using DoMain.Repository;
	using System.Data;

	public class Area : IHttpHandler
	{


		#region IHttpHandler 成员

		public void ProcessRequest (HttpContext context)
		{
			// 创建新实例Rep_Auto_Public
			Rep_Auto_Public my_Rep_Auto_Public = new Rep_Auto_Public();
			// 判断上级编号是否为空
			if (context.Request.QueryString.Get("PARENTID") != null) {
				// 进行UrlDecode解码
				string strParentID = HttpUtility.UrlDecode(context.Request.QueryString.Get("PARENTID"));
				// 初始化
				int iDef = -1;
				// 判断默认值是否为空
				if (context.Request.QueryString.Get("def") != null) {
					// def is URL-decoded and trimmed, then converted; a value that is not a number
					// throws FormatException. -1 means no default, so an area with ID -1 is never
					// marked selected.
					iDef = Convert.ToInt32(HttpUtility.UrlDecode(context.Request.QueryString.Get("def").Trim()));
				}
				// 获取区镇信息
				DataTable dtResult = data_services_bll.Bll_City.getArea(strParentID, my_Rep_Auto_Public.strEFCTP());
				// 判断数据行数
				if (dtResult.Rows.Count > 0) {
					for (int i = 0; i < dtResult.Rows.Count; i++) {
						// 与默认值相比
						if (iDef != -1 && iDef == Convert.ToInt32(dtResult.Rows[i]["Area_ID"].ToString())) {
							// For example, def=5 with a row whose Area_ID is 5 writes <option
							// selected  value=5>name</option>; every other row uses the plain form
							// below.
							context.Response.Write("<option selected  value=" + dtResult.Rows[i]["Area_ID"].ToString() + ">" + dtResult.Rows[i]["name"].ToString() + "</option>");
						} else {
							context.Response.Write("<option  value=" + dtResult.Rows[i]["Area_ID"].ToString() + ">" + dtResult.Rows[i]["name"].ToString() + "</option>");
						}
					}
					// 让当前的输出缓冲区结束，并向客户端返回所有已缓冲的输出
					context.Response.End();
				}
			}
		}

		/// <summary>
		/// Returning false makes ASP.NET create a new handler for each request instead of reusing
		/// this one.
		/// </summary>
		public bool IsReusable {
			get {
				return false;
			}
		}

		#endregion
	}
}
