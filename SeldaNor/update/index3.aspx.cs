/*
 * Web Forms page code-behind with a form1 field and an empty Page_Load handler, so loading runs no
 * server logic.
 */
using System
;using System.Collections.Generic
;using System.Linq
;using System.Web
;using System.Web.UI
;using System.Web.UI.HtmlControls
;using System.Collections;

namespace SeldaNor.update
{
    public class index3 : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
