/*
 * Copies the values posted by the step-four form into session state and then redirects to
 * step5.aspx. Btn_ok_Click reads Request.Form directly by field name, so each stored value is the
 * raw string the browser posted, or null when that field was not posted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SeldaNor.install
{
    public partial class step4 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Btn_ok_Click(object sender, EventArgs e)
        {
            string pwd=Request.Form["pwd"];
            Session["txt_InternetName"] = Request.Form["txt_InternetName"];
            Session["txt_Url"] = Request.Form["txt_Url"];
            Session["txt_admin"] = Request.Form["txt_admin"];
            Session["pwd"] = Request.Form["pwd"];
            Session["sqltype"] = Request.Form["sqltype"];
            Session["ifdate"] = Request.Form["ifdate"];
            Session["txt_server"] = Request.Form["txt_server"];
            Session["txt_sql"] = Request.Form["txt_sql"];
            Session["txt_name"] = Request.Form["txt_name"];
            // Stored under the key password, unlike the other values, whose keys match their form
            // field names.
            Session["password"] = Request.Form["txt_password"];
            Response.Redirect("step5.aspx");
        }
    }
}
