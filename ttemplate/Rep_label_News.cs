/*
 * Turns template labels into rendered HTML. Each static method takes a label string and an array
 * of regexes, and the index of each regex fixes which option it reads: 1 table, 2 order, 3 where,
 * 4 template, 5 date type, 6 title length, 7 count, 8 date difference, 9 picture size, 10 class
 * list, 11 position, 12 summary length, and 13 short-name flag. From these options a method builds
 * one SQL SELECT. It passes that query, the template path and the display flags to
 * LableCommon.tag_loop_all, whose output it returns. If the table or template option is missing,
 * the method returns LableCommon.GetErrMsg instead and builds no query.
 */
using System.Web;
using System.Text.RegularExpressions;
using System;

namespace ttemplate
{
	/// <summary>
	/// Rep_label_News ?????
	/// Label???????
	/// </summary>
	public class Rep_label_News
	{	 
		#region News??????
		/// <summary>
		/// ???????
		/// </summary>
		/// <returns></returns>
		public static string News(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			// The SQL text is collected here and handed to tag_loop_all as a single string.
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			// Without a table option there is nothing to query, so this stops before any other
			// option is read.
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			// The third argument is used as the order clause when the label gives none.
			string order=LableReg.Reg_order_r(regex[2],str," order by create_time desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string pic=LableReg.Reg_pic(regex[9],str);
			
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string newsclassid;
			// When regex[10] matches, its first group is put straight after "in". For example, the
			// group "(3,5)" gives " and News_Class_ID in (3,5)".
			if(regex[10].Matches(str).Count==0)
			{
			  newsclassid="";
			}
			else
			{
				newsclassid=" and News_Class_ID in "+ regex[10].Matches(str)[0].Groups[1].ToString();   
			}
			string postionid;
			if(regex[11].Matches(str).Count==0)
			{
			  // With no position option, only rows whose Postion_ID is '0' are selected.
			  postionid=" and Postion_ID='0' ";
			}
			else
			{
				postionid=" and Postion_ID = '"+ regex[11].Matches(str)[0].Groups[1].ToString() + "'";   
			}
			string memosum;
			if(regex[12].Matches(str).Count==0)
			{
			  memosum="Memo_Sum";
			}
			else
			{
				// A summary length of 50 gives " substring(Memo_Sum,1,50) Memo_Sum", which keeps
				// the column name that the template reads.
				memosum=" substring(Memo_Sum,1,"+ regex[12].Matches(str)[0].Groups[1].ToString()+") Memo_Sum";   
			}	
			string fd;
			// A regex[13] match switches the title source to the short-name column. The same test
			// sets is_vip further down.
			if(regex[13].Matches(str).Count==0)
			{
			  fd="Item_Name_Chang";
			}
			else
			{
				fd="Item_Name_Duan";   
			}
			string count=LableReg.Reg_count(regex[7],str);		
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title=fd;	
			}
			else
			{
			    // For example, a title length of 20 gives " substring(Item_Name_Chang,1,20)",
			    // which the select list then aliases as title.
			    title=" substring("+fd+",1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}		
			// Only the value "small" turns pictures off; every other value, including an empty
			// one, keeps them on.
			bool if_pic=true;
			if(pic=="small")
				if_pic=false;  
			string[] counts=null;
			// A count containing a comma after its first character means paging. The part before
			// the comma goes right after "select", and the part after it, N, drops the first N-1
			// rows.
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" News_ID,Pic_Path,Link,Rank,Link_Url,Create_Time,Postion_ID,if_link,Item_Color,News_Class_ID,news_class_name,views,"+title+" as title,"+memosum);
				sb.Append(" from ");
				// With N = 3, the subquery is "select top 2 news_ID ..." using the same filters
				// and order. Those two rows are excluded, so the outer query starts at the third
				// match. N must be numeric, or Convert.ToInt32 throws.
				sb.Append(tbPath+" where " + strWhere + " and if_post='true' and If_Gu_Ding='false' "+datediff+newsclassid+postionid+" and News_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" news_ID from "+tbPath+" where "+strWhere+" and if_post='true' and If_Gu_Ding='false' "+datediff+newsclassid+postionid+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" News_ID,Pic_Path,Link,Rank,Link_Url,Create_Time,Postion_ID,if_link,Item_Color,News_Class_ID,news_class_name,views,"+title+" as title,"+memosum);
				sb.Append(" from ");
				// Without paging, the count text goes directly after "select". The filters are the
				// same as in the paging branch, only without the exclusion subquery.
				sb.Append(tbPath+" where " + strWhere + " and if_post='true' and If_Gu_Ding='false' "+datediff+newsclassid+postionid+order);
			}	
			
			bool is_vip=false;
			// is_vip is true exactly when no short-name flag is present, so the long-name title
			// and is_vip = true always go together.
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}
		/// <summary>
		/// Lists special topics using the same option handling as News, but without the class,
		/// position and summary filters.
		/// </summary>
		public static string news_zhuanti(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by Create_Time desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string fd;
			if(regex[13].Matches(str).Count==0)
			{
			  // The title source is Special_Name by default, and Special_Short_Name when regex[13]
			  // matches.
			  fd="Special_Name";
			}
			else
			{
			    fd="Special_Short_Name";   
			}
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title=fd;	
			}
			else
			{
			    title=" substring("+fd+",1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}					
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" Special_Name,Special_ID,Special_Short_Name,Special_Pic,Template_ID,"+title+" as title");
				sb.Append(" from ");
				// Paging excludes the first N-1 Special_ID values under the same where clause and
				// order.
				sb.Append(tbPath+" where " + strWhere + " and Special_ID  not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" Special_ID from "+tbPath+" where "+strWhere+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" Special_Name,Special_ID,Special_Short_Name,Special_Pic,Template_ID,"+title+" as title");
				sb.Append(" from ");
				sb.Append(tbPath+" where " + strWhere+order);
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}		
			string content_zhuanti=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_zhuanti;
		}
		/// <summary>
		/// Lists activities with the same option handling, ordered by tg_ID descending unless the
		/// label gives another order.
		/// </summary>
		public static string news_huodong(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by tg_ID desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string fd;
			if(regex[13].Matches(str).Count==0)
			{
			  fd="Tg_Name";
			}
			else
			{
			    fd="Short_Name";   
			}
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title=fd;	
			}
			else
			{
			    title=" substring("+fd+",1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}	 	
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" Tg_ID,Begin_Time,End_Time,Pic_Path,Tg_about,Link_Url,"+title+" as title");
				sb.Append(" from ");
				// The exclusion subquery pages on Tg_ID. For example, N = 1 gives "top 0", so no
				// rows are skipped.
				sb.Append(tbPath+" where " + strWhere + " and Tg_ID  not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" Tg_ID from "+tbPath+" where "+strWhere+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" Tg_ID,Pic_Path,Begin_Time,End_Time,Tg_about,Link_Url,"+title+" as title");
				sb.Append(" from ");
				sb.Append(tbPath  +" where " + strWhere+order);
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}
			string content_huodong=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_huodong;
		}
		//商家的
		public static string news_company(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by create_time desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			// The class, position, summary and title options are built exactly as in News, written
			// here as conditional expressions.
			string newsclassid=regex[10].Matches(str).Count==0?"":" and News_Class_ID in "+ regex[10].Matches(str)[0].Groups[1].ToString();   
			string postionid=regex[11].Matches(str).Count==0?" and Postion_ID='0' ":" and Postion_ID = '"+ regex[11].Matches(str)[0].Groups[1].ToString() + "'";   
			string memosum=regex[12].Matches(str).Count==0?"Memo_Sum":" substring(Memo_Sum,1,"+ regex[12].Matches(str)[0].Groups[1].ToString()+") Memo_Sum";   
			string fd=regex[13].Matches(str).Count==0?"Item_Name_Chang":"Item_Name_Duan";   
			string title=regex[6].Matches(str).Count==0?fd:" substring("+fd+",1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" News_ID,Pic_Path,Link,Link_Url,Create_Time,company_ID,if_link,Item_Color,News_Class_ID,News_Class_Name,views,"+title+" as title,"+memosum);
				sb.Append(" from ");
				sb.Append(" auto_news ");
				// Only rows whose company_ID is not 0 are kept. The filters of the outer query and
				// of the exclusion subquery are identical, so paging counts the same set of rows.
				sb.Append(" where company_ID!=0 and " + strWhere + datediff+newsclassid+postionid+" and News_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" news_ID from  auto_news  where company_ID!=0 and "+strWhere+datediff+newsclassid+postionid+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" News_ID,Pic_Path,Link,Link_Url,Create_Time,if_link,Item_Color,company_ID,News_Class_ID,News_Class_Name,views,"+title+" as title,"+memosum);
				sb.Append(" from ");
				sb.Append(" auto_news ");
				sb.Append(" where company_ID!=0 and " + strWhere + datediff +newsclassid+postionid+order );
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}
		#endregion 
		#region  ????
		/// <summary>
		/// Lists records from Auto_Company_HR. The order option is read but does not reach the
		/// query, which is always sorted by create_time descending.
		/// </summary>
		public static string company_job(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str,"");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title="Hr_Name";	
			}
			else
			{
			    // The title is Hr_Name, cut to the label's length when one is given.
			    title=" substring(Hr_Name,1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}		
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" Hr_ID,"+title+" as title,Create_Time,User_ID,Hr_No,Hr_Work ");
				sb.Append(" from ");
				sb.Append(" Auto_Company_HR ");
				// The subquery uses the same where clause and the fixed order, so the first N-1
				// Hr_ID values are skipped.
				sb.Append(" where "+strWhere+" and Hr_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" Hr_ID from  Auto_Company_HR where "+strWhere+" order by create_time desc)order by create_time desc");
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" Hr_ID,"+title+" as title,Create_Time,User_ID,Hr_No,Hr_Work ");
				sb.Append(" from ");
				sb.Append(" Auto_Company_HR where "+strWhere+" order by create_time desc");
			}
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}
		#endregion
		#region ?????
		/// <summary>
		/// Lists links from the label's table, ordered by rank descending unless the label sets an
		/// order.
		/// </summary>
		public static string news_friend(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by rank desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title="Link_Name";	
			}
			else
			{
			    title=" substring(Link_Name,1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}		
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" Link_ID,"+title+" as title,Link_Url ");
				sb.Append(" from ");
				sb.Append(tbPath);
				// Paging is done on Link_ID, with the same filter and order in both parts of the
				// query.
				sb.Append(" where "+strWhere+" and Link_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" Link_ID from "+tbPath+" where "+strWhere+ order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" Link_ID,"+title+" as title,Link_Url ");
				sb.Append(" from ");
				sb.Append(tbPath+" where "+strWhere  +order );
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}
		#endregion 
		
		#region 二手车
	 /// <summary>
	 /// Lists second-hand car entries from the label's table, ordered by create_date descending
	 /// unless the label sets an order.
	 /// </summary>
	 public static string ershou(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		 	string order=LableReg.Reg_order_r(regex[2],str," order by create_date desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title="title";	
			}
			else
			{
			    title=" substring(title,1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}		
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				// Che_Pai_Date is exposed under the name year, and the possibly cut title under
				// the name title, for the template to read.
				sb.Append(" ID,"+title+" as title,Price,Car_Distance,Html_Path,Cover_Pic,Che_Pai_Date as year ");
				sb.Append(" from ");
				sb.Append(tbPath);
				// The first N-1 IDs in the chosen order are excluded to reach the requested page.
				sb.Append(" where " + strWhere + " and ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" ID from "+tbPath+" where "+strWhere+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" ID,"+title+" as title,Price,Car_Distance,Html_Path,Cover_Pic,Che_Pai_Date as year ");
				sb.Append(" from ");
				sb.Append(tbPath);
				sb.Append(" where " + strWhere +order );
			}		
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}

		#endregion 
		#region ??
		/// <summary>
		/// Lists companies that are pinned at the current time. The where option is read but
		/// replaced by fixed conditions on if_top and the top period.
		/// </summary>
		public static string company(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by Top_End_Time desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" User_ID,Company_Short_Name,company_name,Xiao_Shou_Tel,User_Pic_Path as pic_path ");
				sb.Append(" from ");
				sb.Append(tbPath);
				// DateTime.Now is turned into text with the server's current culture format and
				// compared as a string literal. The outer query and the subquery use the same
				// conditions, so paging stays consistent.
				sb.Append(" where User_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" User_ID from "+tbPath+"  where if_top='true' and Top_Begin_Time<='"+System.DateTime.Now.ToLocalTime()+"' and Top_End_Time>='"+System.DateTime.Now.ToLocalTime()+"'"+order+") and if_top='true' and Top_Begin_Time<='"+System.DateTime.Now.ToLocalTime()+"' and Top_End_Time>='"+System.DateTime.Now.ToLocalTime()+"'"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" User_ID,Company_Short_Name,company_name,Xiao_Shou_Tel,User_Pic_Path as pic_path ");
				sb.Append(" from ");
				sb.Append(tbPath);
				// A company is selected only while the current time lies between Top_Begin_Time
				// and Top_End_Time, inclusive at both ends.
				sb.Append(" where if_top='true' and  Top_Begin_Time<='"+System.DateTime.Now.ToLocalTime()+"' and Top_End_Time>='"+System.DateTime.Now.ToLocalTime()+"'"+order);
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}

		#endregion 
		#region ???
		/// <summary>
		/// Returns the distinct User_ID values that have a Price_Date within the last 30 days,
		/// measured from the current server time. There is no paging and no order clause.
		/// </summary>
		public static string company_price(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by Price_Date desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 		
			// The count text goes after "select distinct", so it limits the number of distinct
			// users, not the number of price rows.
			sb.Append("select distinct "+count);
			sb.Append(" User_ID");
			sb.Append(" from ");
			sb.Append(tbPath);
			// For example, if it is now 31 days after some date, that date falls just outside the
			// window.
			DateTime beginTime=DateTime.Now.AddDays(-30);
			sb.Append(" where Price_Date >= '"+beginTime+"' ");
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}

		#endregion
		#region 租赁价格
		/// <summary>
		/// Lists rental prices from the label's table, ordered by create_time descending unless the
		/// label sets an order.
		/// </summary>
		public static string zulin_price(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by create_time desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string[] counts=null;
			if(count.IndexOf(",")>0)
			{
				counts=count.Split(',');				   
				sb.Append("select "+counts[0]);
				sb.Append(" zulin_ID,day_price,create_time,week_price,yajing,company_ID,brand_name,month_price,baoxianfei,pic_path,company_name,tel");
				sb.Append(" from ");
				sb.Append(tbPath);
				// Pages on zulin_ID, excluding the first N-1 rows under the same filter and order.
				sb.Append(" where "+strWhere+" and zulin_ID not in (select top "+(Convert.ToInt32(counts[1])-1).ToString()+" zulin_ID from "+tbPath+" where "+strWhere+order+")"+order);
			}
			else
			{
				sb.Append("select "+count);
				sb.Append(" zulin_ID,day_price,create_time,week_price,yajing,company_ID,brand_name,month_price,baoxianfei,pic_path,company_name,tel");
				sb.Append(" from ");
				sb.Append(tbPath+" where "+strWhere  +order );
			}	
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}

		#endregion 
		#region ??
		/// <summary>
		/// Always selects every column of the pid=1 rows, sorted by Brand_Pin_Yin. The where, order
		/// and count options do not affect the query.
		/// </summary>
		public static string brand(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str,"");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);						
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			sb.Append("select *");
			sb.Append(" from ");
			sb.Append(tbPath+" where pid=1 order by Brand_Pin_Yin");
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			// Pictures are always passed as enabled here, because this method does not read a
			// picture option.
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,true,tbPath,is_vip);
			return content_a;
		}
		#endregion
		#region 经销商
		/// <summary>
		/// Lists dealers from Auto_Company_Info, ordered by user_ID descending unless the label
		/// sets an order. There is no paging branch.
		/// </summary>
		public static string company_2car(System.Text.RegularExpressions.Regex[] regex,string str)
		{		
			System.Text.StringBuilder sb=new System.Text.StringBuilder();    
			string tbPath=LableReg.Reg_table(regex[1],str);
			if (tbPath=="")//???database???????
			{
				return LableCommon.GetErrMsg("table");
			};
			string tempPath=LableReg.Reg_temp(regex[4],str);
			if (tempPath=="")///?????tempPath??????
			{
				return LableCommon.GetErrMsg("temp");
			}
		
			string order=LableReg.Reg_order_r(regex[2],str," order by user_ID desc");
			string strWhere=LableReg.Reg_where(regex[3],str);
			string datetype=LableReg.Reg_datetype(regex[5],str);
			string count=LableReg.Reg_count(regex[7],str);		
			string datediff=LableReg.Reg_datediff(regex[8],str,"");
			string pic=LableReg.Reg_pic(regex[9],str);
			bool if_pic=true;
			if(pic=="small")
				if_pic=false; 
			string title;
			if(regex[6].Matches(str).Count==0)
			{
				title="Company_Short_Name";	
			}
			else
			{
			    title=" substring(Company_Short_Name,1,"+regex[6].Matches(str)[0].Groups[1].ToString()+")";
			}		
				
				sb.Append("select "+count);
				sb.Append(" User_ID,"+title+" as title,Xiao_Shou_Tel,User_Pic_Path as pic_path,Xiao_Shou_Tel ");
				sb.Append(" from ");
				sb.Append("Auto_Company_Info");
				// A dealer must match the label's where clause, be inside its top period right
				// now, and have a user_type of 7 in auto_login.
				sb.Append(" where " + strWhere+" and  Top_Begin_Time<='"+System.DateTime.Now.ToLocalTime()+"' and Top_End_Time>='"+System.DateTime.Now.ToLocalTime()+"' and user_ID in (select user_ID from auto_login where user_type=7)"+order);
			
			bool is_vip=false;
			if(regex[13].Matches(str).Count==0)
			{
			   is_vip=true;
			}	
			// The label table is passed on to tag_loop_all, even though the query itself names
			// Auto_Company_Info.
			string content_a=LableCommon.tag_loop_all(tempPath,sb.ToString(),datetype,if_pic,tbPath,is_vip);
			return content_a;
		}

		#endregion
		

	}
	
	
}
