/*
 * ASP.NET page code-behind whose load handler does no work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
namespace SeldaNor.update
{
    public partial class index : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET calls this on each request for the page, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
       
        }
    }
}
