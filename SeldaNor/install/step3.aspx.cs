/*
 * Runs the permission-check step of the web installer. On the first load it stops with an alert if
 * install/ok.txt exists. Otherwise it tests write and delete access on five site folders and write
 * access to Web.config, and writes a pass or fail line per check into lblContext. Btn_ok is
 * enabled only when no check failed, and clicking it repeats the ok.txt test before redirecting to
 * step4.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;

namespace SeldaNor.install
{
	public partial class step3 : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Checks run only on the first request, not on the button's postback.
			if(!IsPostBack)
			{
				int intError = 0;
				string strResult = "";

				if(!Checkfile())
				{
					ClientScript.RegisterStartupScript(this.GetType(), "error", "<script type='text/javascript'>alert('您已经安装过该系统，如需重新安装，请先删除ok.txt文件。'); </script>");
					return ;
				}

				string[] folderList = "html,common,uploadfile,install,news".Split(',');
				foreach(string folder in folderList)
				{
					if(folder != "")
					{
						bool check = this.SystemFolderCheck(folder);
						if(!check)
						{
							strResult = strResult + "<p><img src=\"../common/images/error.png\" width=\"16\" height=\"16\" alt=\"\" /> 对 " + folder + " 目录没有写入和删除权限!</p>\n";

							intError ++;
						}
						else
						{
							strResult = strResult + "<p><img src=\"../common/images/right.png\" width=\"16\" height=\"16\" alt=\"\" />对 " + folder + " 目录权限验证通过!</p>\n";
						}
					}
				}
				  // Example: two unwritable folders plus an unwritable Web.config leave intError
				  // at 3, which disables Btn_ok below.
				  if(!this.GetRootDntconfigPath())
				{
					strResult += "<p><img src=\"../common/images/error.png\" width=\"16\" height=\"16\" alt=\"\" /> web.config 配置文件不可写或没有放置正确, 相关问题详见安装文档!</p>\n";
					intError ++;
				}
				else
				{
					strResult += "<p><img src=\"../common/images/right.png\" width=\"16\" height=\"16\" alt=\"\" /> web.config 验证通过</p>\n";
				}
			
				lblContext.Text = strResult;

				if(intError > 0)
				{
					Btn_ok.Enabled = false;
				}
				else
				{
					Btn_ok.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Proves Web.config is writable by reading it and writing it back with one trailing space,
		/// so each passing check grows the file by one character. Changing Web.config normally
		/// makes ASP.NET restart the application. Any exception yields false.
		/// </summary>
		private bool GetRootDntconfigPath()
		{  
			try
			{     
				string filePath   =   Server.MapPath("~/Web.config");   
				if (!File.Exists(filePath))
				{
					return false;
				}
				StreamReader   sr   = new StreamReader(filePath); 
				string old = sr.ReadToEnd();
				sr.Close();
				old = old + " ";
				StreamWriter sw = new StreamWriter(filePath,false);
				sw.Write(old);
				sw.Close();
				return true;
			} 
			catch 
			{
				return false;
			}
                    
		}
		private bool SystemFolderCheck(string foldername)
		{
			string folderpath = Server.MapPath("~/" + foldername);

			try
			{
				// FileMode.Create overwrites an a.txt already in the folder, and the file is
				// deleted afterwards, so a passing probe leaves no a.txt behind.
				using (FileStream FSO = new FileStream(folderpath+"/a.txt",FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
				{
					FSO.Close();
				}
				if(File.Exists(folderpath+"/a.txt"))
				{
					File.Delete(folderpath+"/a.txt");
					return true;
				}
				else
				{
					return false;
				}
			} 
			catch 
			{
				return false;
			}

		}

		/// <summary>
		/// Same append-a-space probe as the Web.config check, for any site-relative file. A missing
		/// file makes the FileStream in ReadFile throw, and that is caught here as false.
		/// </summary>
		private bool SystemFileCheck(string filename)
		{
			filename = Server.MapPath("~/" + filename);

			try
			{
				string source = ReadFile(filename);
				source = source + " ";
				WriteFile(filename,source);
				return true;
			} 
			catch 
			{
				return false;
			}

		}



		private bool Checkfile()
		{
			if(File.Exists(Server.MapPath("~/install/ok.txt")))
			{
				return false;
			}

			return true;
		}

		protected void Btn_ok_Click(object sender, System.EventArgs e)
		{
			// Re-checked on click because ok.txt may have appeared since the page was rendered.
			if(!Checkfile())
			{
				ClientScript.RegisterStartupScript(this.GetType(), "error", "<script type='text/javascript'>alert('您已经安装过该系统，如需重新安装，请先删除ok.txt文件。'); </script>");
				return ;
			}

			Response.Redirect("step4.aspx");
		}
		#region 读取文件内容
		/// <summary>
		/// 读取文件
		/// </summary>
		/// <param name="file">文件路径</param>
		/// <returns>文件内容</returns>
		public static string ReadFile(string file)
		{
			string source = "";
			// Opened outside the try, so a missing or locked file throws to the caller; only read
			// errors are swallowed, leaving an empty string.
			FileStream fsr = new FileStream(file, FileMode.Open, FileAccess.Read);
			StreamReader msr = new StreamReader(fsr, Encoding.Default);

			try
			{
				source = msr.ReadToEnd();
			}
			catch(Exception)
			{
			}
			finally
			{
				fsr.Flush();
				fsr.Close();
				msr.Close();
			}

			return source;
		}

		/// <summary>
		/// 文件写操作
		/// </summary>
		/// <param name="file">文件路径</param>
		/// <param name="fileContent">文件内容</param>
		/// <returns>写入成功或者失败</returns>
		public static bool WriteFile(string file, string fileContent)
		{
			bool result = false;

			FileInfo fi = new FileInfo(file);

			if (!Directory.Exists(fi.DirectoryName))
			{
				Directory.CreateDirectory(fi.DirectoryName);
			}

			// FileMode.Create truncates an existing file, so the content replaces it rather than
			// appending.
			FileStream fsw = new FileStream(file, FileMode.Create, FileAccess.Write);
			StreamWriter msw = new StreamWriter(fsw, Encoding.Default);

			try
			{
				msw.Write(fileContent);
				result = true;
				return result;
			}
			catch (System.Exception e)
			{
				// Rethrown as a plain Exception carrying the original's text; the finally block
				// still flushes and closes both streams.
				throw new Exception(e.ToString());
			}
			finally
			{
				msw.Flush();
				fsw.Flush();
				msw.Close();
				fsw.Close();
			}
		}
		#endregion
	}
}
