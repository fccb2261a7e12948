namespace SeldaNor.install
{
    public partial class step4
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm client_next;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_InternetName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_Url;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_admin;

        protected global::System.Web.UI.HtmlControls.HtmlSelect sqltype;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ifdate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_server;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_sql;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_name;

        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txt_password;

        protected global::System.Web.UI.WebControls.Button Btn_ok;
    }
}
