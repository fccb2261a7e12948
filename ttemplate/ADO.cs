/*
 * Wraps one SqlConnection built from the EFCTP connection string, and runs either raw SQL text or
 * a stored procedure that takes a single @chrXml text parameter, returning the rows as a DataSet.
 * The constructor opens the connection, and each query method closes it again in its finally
 * block. GetInt, GetString and GetDataTable each call the stored-procedure GetDataSet and read its
 * first table. Query failures are caught: the method returns null or a default value, and the
 * exception message is kept in ErrorMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ttemplate
{
	/// <summary>
	/// Summary description for DataController.
	/// ??????
	/// </summary>
	///
	
	public class ADO
	{	
		/// <summary>
		/// Shared by every query method on this instance. It is opened by the constructor and
		/// closed after each query, so later queries must reopen it.
		/// </summary>
		private SqlConnection sqlcon;

		/// <summary>
		/// Holds the message of the last caught exception. Nothing shown here resets it, so it
		/// stays set even after later calls succeed.
		/// </summary>
		private string mstrErrMsg = "";

		public ADO()
		{
			// A connection string that does not contain "Data Source" is treated as encrypted and
			// passed through DecryptDES first. Any other connection string is used as it stands.
			if(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString().IndexOf("Data Source")<0)
			{
				DoMain.Repository.Rep_EncryptPassword pass = new DoMain.Repository.Rep_EncryptPassword();
				sqlcon = new SqlConnection(pass.DecryptDES(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString(), "CHANGEME"));
			}
			else
			{
				sqlcon = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString());
			}
			//?????
			if (sqlcon.State.ToString()=="Closed")
			{
				// The connection is open as soon as the object is constructed. Only the first
				// query can rely on that, because every query closes it.
				sqlcon.Open();
			}
			
		}
		/// <summary>
		/// Builds and opens the connection exactly as the parameterless constructor does.
		/// </summary>
		public ADO(string Xml,string UserID,string UserIP)
		{
			if(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString().IndexOf("Data Source")<0)
			{
				DoMain.Repository.Rep_EncryptPassword pass = new DoMain.Repository.Rep_EncryptPassword();
				sqlcon = new SqlConnection(pass.DecryptDES(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString(), "CHANGEME"));
			}
			else
			{
				sqlcon = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["EFCTP"].ToString());
			}
			//?????
			if (sqlcon.State.ToString()=="Closed")
			{
				sqlcon.Open();
			}
		}
		/// <summary>
		/// ?????
		/// </summary>
		public string ErrorMsg
		{
			// Returns an empty string until some query on this instance has caught an exception.
			get{return mstrErrMsg;}
		}
		/// <summary>
		/// ???Sql??,?????Table?
		/// </summary>
		/// <param name="sql">??Sql??</param>
		/// <returns>DataSet</returns>
		public DataSet GetDataSet(string sql)
		{ 
			// Removes every lowercase occurrence of these two substrings anywhere in the text,
			// including inside longer words, before the command is built.
			sql = sql.Replace("drop", "").Replace("delete", "");
			DataSet objDataSet=new DataSet();
				
			SqlCommand SQLCommand = new SqlCommand(sql,sqlcon);
			SqlDataAdapter SQLDataAdapter = new SqlDataAdapter(SQLCommand);
			try
			{
				// Fill opens a closed connection itself and returns it to the state it found it
				// in. Because of that, this still works after an earlier call has closed the
				// shared connection.
				SQLDataAdapter.Fill(objDataSet);
			}
			catch(Exception ex)
			{
				mstrErrMsg=ex.Message;
				// A null return means the query failed, and ErrorMsg holds the reason.
				objDataSet = null;
			}
			finally
			{
				try
				{
					// Closing the connection is best effort; any exception from Close is swallowed
					// so it cannot hide the result.
					sqlcon.Close();
				}
				catch
				{
				}
			}
			return objDataSet;
		}
		/// <summary>
		/// Behaves like GetDataSet(string) except that the SQL text is passed through unchanged.
		/// </summary>
		public DataSet GetDataS(string sql)
		{
			DataSet objDataSet=new DataSet();
			SqlDataAdapter SQLDataAdapter = new SqlDataAdapter();
			SqlCommand SQLCommand = new SqlCommand(sql,sqlcon);
			SQLDataAdapter.SelectCommand = SQLCommand;
			try
			{
				SQLDataAdapter.Fill(objDataSet);
			}
			catch(Exception ex)
			{
				mstrErrMsg=ex.Message;
				objDataSet = null;
			}
			finally
			{
				try
				{
					sqlcon.Close();
				}
				catch
				{
				}
			}
			return objDataSet;
		}
		/// <summary>
		/// ??????,????DataSet??
		/// </summary>
		/// <param name="sp">???</param> 
		/// <param name="para">??Xml??????????(??:@strDBKey,@strText)</param>  
		/// <returns>DataSet????,?Table????</returns>
		public DataSet GetDataSet(string sp,string para)
		{
			// Applies to procedure names containing "add" in any letter case, except exactly
			// sys_config_add. For example, News_Add gets the listed words stripped from para.
			// Apart from the separate SCRIPT entry, the removal is case-sensitive.
			if(sp.ToLower().IndexOf("add")>=0 && sp != "sys_config_add")
			{
				para = para.Replace("script", "").Replace("function", "").Replace("alert", "").Replace("SCRIPT", "");
			}
			DataSet ds = new DataSet();
			SqlDataAdapter sda = new SqlDataAdapter();
			SqlParameter param = new SqlParameter("@chrXml", null);
			param.SqlDbType = SqlDbType.NText;
			// para must not be null, because para.Length is read here, outside the try block. An
			// empty para gives a parameter size of 0.
			param.Size=para.Length;
			param.Value = para;
			SqlCommand sc = new SqlCommand();
			sc.CommandType = CommandType.StoredProcedure;
			sc.CommandText = sp;
			sc.Connection = sqlcon;
			sc.Parameters.Add(param);
			sda.SelectCommand = sc;
			try
			{
				// Closing first and then opening guarantees an open connection before Fill,
				// whatever state an earlier call left it in.
				if(sqlcon.State == ConnectionState.Open)
					sqlcon.Close();
				sqlcon.Open();
				sda.Fill(ds);
			}
			catch(Exception ex)
			{
				mstrErrMsg=ex.Message;
				ds = null;
			}
			finally
			{
				try
				{
					sqlcon.Close();
				}
				catch
				{
				}
			}
			return ds;
		}
		/**
		 * <summary>
		 * ????
		 * </summary>
		 * <param name="sp">?????</param>
		 * <param name="para">???????</param>
		 * <returns>?????</returns>
		 */
		public int GetInt(string sp,string para)
		{
			// Stays -1 when the procedure failed, returned no table, or returned any row count
			// other than exactly one.
			int intResult=-1;
			DataSet objDataSet = GetDataSet(sp,para);
			try
			{
				if (objDataSet != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count == 1)
				{
					// Convert.ToInt16 limits the result to -32768..32767. A value such as 40000
					// throws OverflowException, which is caught, so -1 is returned and ErrorMsg is
					// set.
					intResult = Convert.ToInt16(objDataSet.Tables[0].Rows[0][0]);
				}
			}
			catch (Exception ex)
			{
				mstrErrMsg = ex.Message;
			}
			return intResult;
		}
		/**
		 * <summary>
		 * ????
		 * </summary>
		 * <param name="sp">?????</param>
		 * <param name="para">???????</param>
		 * <returns>?????</returns>
		 */
		public string GetString(string sp,string para)
		{
			string strResult = "";
			DataSet objDataSet = GetDataSet(sp,para);
			try
			{
				// When at least one row exists, the first column of the first row is returned as
				// text. With no rows, or when the query failed, the result is an empty string.
				if (objDataSet != null && objDataSet.Tables.Count > 0)
				{
					if(objDataSet.Tables[0].Rows.Count==1)
					{
						strResult = objDataSet.Tables[0].Rows[0][0].ToString();
					}
					else if(objDataSet.Tables[0].Rows.Count>=2)
					{
						strResult = objDataSet.Tables[0].Rows[0][0].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				mstrErrMsg = ex.Message;
			}
			return strResult;
		}
		/**
		 * <summary>
		 * ????
		 * </summary>
		 * <param name="sp">?????</param>
		 * <param name="para">???????</param>
		 * <returns>DataTable</returns>
		 */
		public DataTable GetDataTable(string sp,string para)
		{
			DataSet objDataSet = GetDataSet(sp,para);
			// This tests the stored message, not the returned DataSet. After any earlier failure
			// on the same instance, this returns null even if the current query succeeded.
			if (mstrErrMsg != "")
			{
				return null;
			}
			// Returns the first table only; any further tables the procedure returns are dropped.
			if(objDataSet.Tables.Count>0)
				return objDataSet.Tables[0];
			else
				return null;
		}

		
		/**
		 * <summary>
		 * ????
		 * </summary>
		 * <param name="strMsg">???????</param>
		 */
		private void WriteLog(string strMsg,string para)
		{
			SqlDataAdapter sda = new SqlDataAdapter();
			SqlParameter[] parms = {
									   new SqlParameter("@chrMsg", SqlDbType.VarChar,1000),
									   new SqlParameter("@chrPara", SqlDbType.NText,para.Length)};
			parms[0].Value = strMsg;
			parms[1].Value = para;
			SqlCommand sc = new SqlCommand();
			sc.CommandType = CommandType.StoredProcedure;
			sc.CommandText = "sysErrorAdd";
			sc.Connection = sqlcon;
			sc.Parameters.Add(parms.GetValue(0));
			sc.Parameters.Add(parms.GetValue(1));
			sda.SelectCommand = sc;
		}
		
	}

}
