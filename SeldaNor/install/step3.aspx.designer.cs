namespace SeldaNor.install
{
	public partial class step3
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm client_next;

		protected global::System.Web.UI.WebControls.Button Btn_ok;

		protected global::System.Web.UI.WebControls.Label lblContext;

		protected global::System.Web.UI.WebControls.HyperLink btn_next;
	}
}
