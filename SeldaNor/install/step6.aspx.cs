/*
 * Writes a SQL Server connection string built from session values into Web.config. Page_Load
 * composes it with SQL login credentials and multiple active result sets enabled; ReadXml then
 * loads Web.config into a DataSet, replaces the second column of the first row in its add table,
 * and writes the file back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoMain.Repository;
using System.Data;

namespace SeldaNor.install
{
    public class step6 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string Server = "Data Source=" + Session["txt_server"] + ";" + "Initial Catalog=" + Session["txt_sql"] + ";"
               + "Integrated Security=false;" + "MultipleActiveResultSets=TRUE;" + "User ID=" + Session["txt_name"] + ";" + "password=" + Session["password"] + "";
            // Any failure inside ReadXml comes back as false, which this turns into an exception.
            if (!ReadXml(Server))
            {
                throw new InvalidOperationException("Web.Config could not be updated with the connection string.");
            }
        }


        protected bool ReadXml(string str)
        {
            Rep_Auto_Public Rep_Auto_Public = new Rep_Auto_Public();
            try
            {
                string msg = str;

                string file = System.Web.HttpContext.Current.Server.MapPath("~/Web.config");
                DataSet dsXmlFile = new DataSet();
                dsXmlFile.ReadXml(file);
                dsXmlFile.Tables["add"].Rows[0][1] = msg+";";
                dsXmlFile.WriteXml(file);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
