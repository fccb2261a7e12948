/*
 * Works like the area handler, but for cities: PARENTID is a province ID passed to
 * Bll_City.getCity, and each row's City_ID and name become an option tag.
 */
namespace data_services.admin.data_services
{
	using System;
	using System.Web;
	using DoMain.Repository;
	using System.Data;
	using data_services_bll;

	public class City : IHttpHandler
	{

		#region IHttpHandler 成员

		public void ProcessRequest (HttpContext context)
		{
			Rep_Auto_Public my_Rep_Auto_Public = new Rep_Auto_Public();
			// Without PARENTID, or when the query returns no rows, nothing is written to the
			// response.
			if (context.Request.QueryString.Get("PARENTID") != null) {

				string strParentID = HttpUtility.UrlDecode(context.Request.QueryString.Get("PARENTID"));
				// -1 stands for no default; a def that is not an integer makes Convert.ToInt32
				// throw.
				int iDef = -1;
				if (context.Request.QueryString.Get("def") != null) {
					iDef = Convert.ToInt32(HttpUtility.UrlDecode(context.Request.QueryString.Get("def").Trim()));
				}

				DataTable dtResult = data_services_bll.Bll_City.getCity(strParentID, my_Rep_Auto_Public.strEFCTP());

				if (dtResult.Rows.Count > 0) {
					for (int i = 0; i < dtResult.Rows.Count; i++) {
						if (iDef != -1 && iDef == Convert.ToInt32(dtResult.Rows[i]["City_ID"].ToString())) {
							context.Response.Write("<option selected  value=" + dtResult.Rows[i]["City_ID"].ToString() + ">" + dtResult.Rows[i]["name"].ToString() + "</option>");
						} else {

							context.Response.Write("<option  value=" + dtResult.Rows[i]["City_ID"].ToString() + ">" + dtResult.Rows[i]["name"].ToString() + "</option>");
						}
					}
					// Ends the response right after the options; Response.End throws
					// ThreadAbortException to stop the rest of the request pipeline.
					context.Response.End();
				}
			}
		}

		public bool IsReusable {
			get {
				return false;
			}
		}

		#endregion
	}
}
