using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace data_services.install.convert
{
    public partial class out_datainfo2 : System.Web.UI.Page
    {
        public string orderip = "";
        public string orderusername = "";
        public string orderpassword = "";
        public string ordername = "";
        public string newip = "";
        public string newusername = "";
        public string newpassword = "";
        public string newname = "";
        public string Province_ID = "";
        public string City_ID = "";
        public string Area_ID = "";
        public string strNews_Class_ID = "";
        public string strold_News_Class_ID = "";
        /// <summary>
        /// The values are read only on first load; on postback the fields stay at their empty
        /// defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // If any of the thirteen session keys is missing, ToString throws and the user is
                // sent back to the first migration page, so the previous page must store all of
                // them.
                try
                {
                    orderip = Session["orderip"].ToString();
                    orderusername = Session["orderusername"].ToString();
                    orderpassword = Session["orderpassword"].ToString();
                    ordername = Session["ordername"].ToString();
                    newip = Session["newip"].ToString();
                    newusername = Session["newusername"].ToString();
                    newpassword = Session["newpassword"].ToString();
                    newname = Session["newname"].ToString();
                    Province_ID = Session["Province_ID"].ToString();
                    City_ID = Session["City_ID"].ToString();
                    Area_ID = Session["Area_ID"].ToString();
                    strNews_Class_ID = Session["strNews_Class_ID"].ToString();
                    strold_News_Class_ID = Session["strold_News_Class_ID"].ToString();
                }
                catch
                {
                    Response.Redirect("out_datainfo1.aspx");
                }
            }
        }
    }
}
