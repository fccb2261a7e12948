/*
 * Builds the full HTML of one news article page as a string from the article ID, an optional page
 * number and a pager URL. It first loads the article, its class and parent class, the site config,
 * the ad slots and the share settings. From these it builds separate fragments: the current page
 * of the body, a car box and car nav bar, a dealer block with an inquiry form or a group-buy
 * sign-up form, and side lists of videos, forum posts and used cars. It then reads the template
 * file and swaps each token name in it for a fragment, one String.Replace at a time. Every
 * fragment has to be finished before the replacement chain starts, and the order of the Replace
 * calls decides which text each token can match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using System.Data;
using System.Data.SqlClient;
using DoMain.Repository;
using System.Web.Mvc;

namespace Serverces
{
      public partial class Sev_News : IHttpHandler, IRequiresSessionState
      {
            /// <summary>
            /// Returns the rendered page and writes nothing to the response itself. strNews_ID must
            /// parse as an int, and text that isn't numeric throws FormatException. A null or empty
            /// strpage means page 1. A null or empty strhtmlurl leaves the pager base URL empty.
            /// </summary>
            public string toshownews(string strNews_ID,string strpage,string strhtmlurl)
            {
                  // The ad row is read once, and only its news_Advertising1 to 4 and
                  // all_Advertising1 fields reach the page, near the end.
                  Rep_Auto_Advertising rep_Auto_Advertising = new Rep_Auto_Advertising();
                  Auto_Advertising entity_Auto_Advertising = rep_Auto_Advertising.Sele_Advertising();

                  Rep_Auto_Sys_Config rep_Auto_Sys_Config = new Rep_Auto_Sys_Config();
                  Auto_Sys_Config entity_Auto_Sys_Config = rep_Auto_Sys_Config.Sele_Config();

                  Rep_Auto_News rep_Auto_News = new Rep_Auto_News();
                  Rep_Auto_News_Class rep_Auto_News_Class = new Rep_Auto_News_Class();
                  Rep_Auto_News_Main rep_Auto_News_Main = new Rep_Auto_News_Main();
                  Rep_Tools rep_Tools = new Rep_Tools();
                  Rep_Auto_Public rep_Auto_Public = new Rep_Auto_Public();
                  Rep_Auto_News_Company rep_Auto_News_Company = new Rep_Auto_News_Company();
                  Rep_Auto_News_Car rep_Auto_News_Car = new Rep_Auto_News_Car();
                  Rep_Auto_Car_Brand rep_Auto_Car_Brand = new Rep_Auto_Car_Brand();
                  Rep_Auto_Can_Shu rep_Auto_Can_Shu = new Rep_Auto_Can_Shu();
                  Rep_Auto_Company_Info rep_Auto_Company_Info = new Rep_Auto_Company_Info();
                  Rep_Auto_Area rep_Auto_Area = new Rep_Auto_Area();
                  Rep_Auto_Class rep_Auto_Class = new Rep_Auto_Class();
                  Rep_Auto_2car rep_Auto_2car = new Rep_Auto_2car();
                  Rep_Auto_Sys_Wei_Bo rep_Auto_Sys_Wei_Bo=new Rep_Auto_Sys_Wei_Bo();
                  // Only its share, Guan_Zhu and Disuss strings are used, and they are copied into
                  // the page unchanged.
                  Auto_Sys_Wei_Bo entiy_Auto_Sys_Wei_Bo = rep_Auto_Sys_Wei_Bo.Sele();
                  // A second Rep_Auto_Public instance, used only to read the template file at the
                  // end.
                  Rep_Auto_Public rep_Template_File = new Rep_Auto_Public();
                  
                  //读取数据
                  int intNews_ID = Convert.ToInt32(strNews_ID);
                  // The code uses this result's fields at once without a null check, so the ID has
                  // to match an existing article.
                  Auto_News entity_Auto_News = rep_Auto_News.Sele_entity_by_ID(intNews_ID);
                  // The article's own class comes first, then its parent, found through the
                  // class's Pid. The names and IDs of both go into the page.
                  Auto_News_Class Entity_Auto_News_Class = rep_Auto_News_Class.Sele_News_Class_By_ID(entity_Auto_News.News_Class_ID);
                  // Pid is converted with Convert.ToInt32, so the parent lookup runs with whatever
                  // value that conversion yields for the stored Pid.
                  Auto_News_Class Entity_Auto_News_ClassPid = rep_Auto_News_Class.Sele_News_Class_By_ID(Convert.ToInt32(Entity_Auto_News_Class.Pid));

                  //列表地址
                  String htmlurl = "/news/list/";
                  // Page numbers are 1-based here and become a 0-based index into the split body
                  // further down.
                  int intpage = 1;
                  string Memory_Html = "";
                  if (strpage != null && strpage != "")
                  {
                        // Non-numeric page text throws FormatException. A number is taken as
                        // given, and its range is only checked when it is used as an index.
                        intpage = Convert.ToInt32(strpage);
                  }
                  if (strhtmlurl != null && strhtmlurl != "")
                  {
                        // The pager URL is HTML-encoded before it goes to mypage_content, so
                        // characters such as quotes and ampersands come out as entities in the
                        // pager links.
                        Memory_Html = HttpUtility.HtmlEncode(strhtmlurl);
                  }
                  //keywords
                  String keywords_html = "";
                  // A null News_Key leaves the keywords empty, and any other value, empty text
                  // included, is used as is.
                  if (entity_Auto_News.News_Key != null)
                  {
                        keywords_html = entity_Auto_News.News_Key;
                  }
                  // The article body is fetched once and used twice, as the fallback source for
                  // the description and as the text that is split into pages.
                  String info = rep_Auto_News_Main.Get_Str(Convert.ToInt32(strNews_ID));

                  //description
                  String description_html = "";
                  // The description is Memo_Sum when it holds text. When it is null or empty, the
                  // body with tags stripped is used instead and cut to its first 99 characters if
                  // it is longer than 100. For example, 150 stripped characters become 99, while
                  // exactly 100 stay 100.
                  if (entity_Auto_News.Memo_Sum != null)
                  {
                        if (entity_Auto_News.Memo_Sum != "")
                        {
                              description_html = entity_Auto_News.Memo_Sum;
                        }
                        else
                        {
                              // The same fallback is written twice, once for an empty Memo_Sum and
                              // once for a null one.
                              description_html = rep_Tools.stripHtml(info);
                              if (description_html.Length > 100)
                              {
                                    description_html = description_html.Substring(0, 99);
                              }
                        }
                  }
                  else
                  {
                        description_html = rep_Tools.stripHtml(info);
                        if (description_html.Length > 100)
                        {
                              description_html = description_html.Substring(0, 99);
                        }
                  }
                  //---翻页
                  String mypage_info = "";
                  // Both pager strings stay empty unless the body splits into more than one part,
                  // so a single-page article shows no pager and no key hint.
                  String mypage_html = "";
                  //**内容开始
                  String Memory_Info_Html = "";
                  // An empty body skips paging completely, and Memory_Info_Html stays empty, so
                  // the content token is removed.
                  if (info != "")
                  {
                        //内容分割
                        string[] str_split = info.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        // The body is split on the page-break marker with empty parts dropped. A
                        // marker at the very start or two markers in a row make no blank page.
                        // With three parts and page 2, this picks str_split[1]. The page must lie
                        // between 1 and the part count, otherwise the indexer throws
                        // IndexOutOfRangeException.
                        Memory_Info_Html = str_split[intpage - 1].ToString();
                        // The number of parts becomes the page total given to the pager.
                        int sumpage = str_split.Length;
                        //地址传参数
                        String urlStar = "&News_ID=" + intNews_ID;
                        // The pager is built only when there are at least two parts. It gets the
                        // encoded base URL, the News_ID query fragment, the total and the current
                        // page.
                        if (str_split.Length > 1)
                        {
                              mypage_html = rep_Auto_Public.mypage_content(Memory_Html, urlStar, sumpage, intpage, 1);
                              mypage_info = "<p style=\"font:normal 12px/12px normal;padding:4px 0;color:#999;text-align:center; margin-bottom:30px; font-family:宋体;\">提示：支持键盘“←&nbsp;→”键翻页</p>";
                        }
                  }
                  // Every car and dealer fragment starts empty, so when the article has no linked
                  // car or dealer its tokens are replaced with nothing rather than left in the
                  // page.
                  String Brand_Name = "";
                  String car_Logo = "";
                  String car_price = "";
                  String car_News_info = "";
                  String tag_info = "";
                  String structure = "";
                  String engine = "";
                  String Brand_Name2 = "";
                  String Brand_Logo_Info = "";
                  String Jingxiaoshang_info = "";
                  String ershou_info = "";
                  string Company_ID;

                  //相关车型CarID
                  String CarID = rep_Auto_News_Car.Get_Car_ID(Convert.ToInt32(strNews_ID));
                  // The car link is a comma-separated ID list. Only the first ID is used for the
                  // car box, and the full list is still put in the CarID token later. ", 12, 15"
                  // splits to two entries, and the car box uses the first one.
                  if (CarID != null && CarID != "")
                  {
                        string[] ArrCarID = CarID.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        int intCarID = Convert.ToInt32(ArrCarID[0].ToString());
                        // The first car ID is looked up as a brand row. Its Brand_Name labels the
                        // car, and Url4 is the logo when it is set.
                        Auto_Car_Brand entity_B = rep_Auto_Car_Brand.Sele_Brand_byID(intCarID);
                        Brand_Name = entity_B.Brand_Name;
                        if (entity_B.Url4 != null && entity_B.Url4 != "")
                        {
                              car_Logo = entity_B.Url4;
                        }
                        String sql;
                        //厂商指导价
                        sql = "select * from Auto_Can_Shu where Brand_ID='" + intCarID + "' order by 厂商指导价";
                        // The price range takes the first and last rows of this car's Auto_Can_Shu
                        // rows sorted on the 厂商指导价 column. Sorted values 10.5, 12.8 and 15.2 give
                        // "10.5-15.2万", and a single row gives the same value on both sides. With
                        // no rows car_price stays empty.
                        DataTable dt = rep_Auto_Public.GetTable(sql, rep_Auto_Public.strEFCTP());
                        if (dt.Rows.Count > 0)
                        {
                              car_price = dt.Rows[0]["厂商指导价"].ToString() + "-" + dt.Rows[dt.Rows.Count - 1]["厂商指导价"].ToString() + "万";
                        }
                        //车型资讯
                        sql = "select top 3 a.* from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID "
                        + " where b.Car_ID='" + intCarID + "' and a.News_Class_Pid<>14 and a.News_ID<>" + intNews_ID
                        + " order by a.Create_Time desc";
                        // At most three newest articles linked to the same car. The current
                        // article is left out, and so is News_Class_Pid 14.
                        DataTable dtbbs = rep_Auto_Public.GetTable(sql, rep_Auto_Public.strEFCTP());
                        if (dtbbs.Rows.Count > 0)
                        {
                              for (int r = 0; r < dtbbs.Rows.Count; r++)
                              {
                                    // If_Link is compared as text, ignoring case, because a
                                    // boolean cell prints as "True". Linked items use their own
                                    // Link_Url, and the others are joined to Site_Domain through
                                    // the link column.
                                    if (string.Equals(dtbbs.Rows[r]["If_Link"].ToString(), "true", StringComparison.OrdinalIgnoreCase))
                                    {
                                          // Each item shows the month and day of Create_Time, with
                                          // the 月 and 日 characters after them. The cell is parsed
                                          // again for each part.
                                          car_News_info = car_News_info
                                          + " <li><span class=note>" + Convert.ToDateTime(dtbbs.Rows[r]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(dtbbs.Rows[r]["Create_Time"].ToString()).Day + "日</span><a href='" + dtbbs.Rows[r]["Link_Url"].ToString()
                                          + "' title='" + dtbbs.Rows[r]["Item_Name_Chang"].ToString() + "'>" + dtbbs.Rows[r]["Item_Name_Chang"].ToString() + "</a></li>";
                                    }
                                    else
                                    {
                                          car_News_info = car_News_info
                                          + " <li><span class=note>" + Convert.ToDateTime(dtbbs.Rows[r]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(dtbbs.Rows[r]["Create_Time"].ToString()).Day + "日</span><a href='" + entity_Auto_Sys_Config.Site_Domain + dtbbs.Rows[r]["link"].ToString()
                                          + "' title='" + dtbbs.Rows[r]["Item_Name_Chang"].ToString() + "'>" + dtbbs.Rows[r]["Item_Name_Chang"].ToString() + "</a></li>";
                                    }
                              }
                        }
                        // Up to six newest articles for the same car, current one left out, with
                        // no class filter. They fill the tag list.
                        sql = "select top 6 * from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID where b.Car_ID='" + intCarID + "' and a.News_ID<>" + intNews_ID
                        + " order by a.Create_Time desc";
                        DataTable dt2car = rep_Auto_Public.GetTable(sql, rep_Auto_Public.strEFCTP());
                        if (dt2car.Rows.Count > 0)
                        {
                              for (int r = 0; r < dt2car.Rows.Count; r++)
                              {

                                    // The same If_Link rule as above. Here the title attribute is
                                    // written without quotes, so a title with a space ends the
                                    // attribute at that space.
                                    if (string.Equals(dt2car.Rows[r]["If_Link"].ToString(), "true", StringComparison.OrdinalIgnoreCase))
                                    {
                                          tag_info = tag_info
                                          + " <li><a title=" + dt2car.Rows[r]["Item_Name_Chang"].ToString() + " href='" + dt2car.Rows[r]["Link_Url"].ToString() + "'>" + dt2car.Rows[r]["Item_Name_Chang"].ToString() + "</a></li>";
                                    }
                                    else
                                    {
                                          tag_info = tag_info
                                          + " <li><a title=" + dt2car.Rows[r]["Item_Name_Chang"].ToString() + " href='" + entity_Auto_Sys_Config.Site_Domain + dt2car.Rows[r]["link"].ToString() + "'>" + dt2car.Rows[r]["Item_Name_Chang"].ToString() + "</a></li>";
                                    }
                              }
                        }
                        //Auto_Can_Shu
                        List<Auto_Can_Shu> Liststructure = rep_Auto_Can_Shu.Get_List(intCarID);
                        // With no Auto_Can_Shu rows, the 级别 class and the engine text both stay
                        // empty. Otherwise the first row's 级别 is taken and the engine text comes
                        // from pailiang for the car ID.
                        if (Liststructure.Count > 0)
                        {
                              structure = Liststructure[0].级别;
                              engine = rep_Auto_Public.pailiang(intCarID);
                        }

                        //brand
                        Auto_Car_Brand entity_B2 = rep_Auto_Car_Brand.Sele_Brand_byID(entity_B.Pid);
                        // Walks up the brand tree. entity_B2 is the parent of the car row, and its
                        // name becomes Brand_Name2. The code uses entity_B2 without a null check,
                        // so the car row needs a parent.
                        Brand_Name2 = entity_B2.Brand_Name;
                        // The grandparent row supplies the logo image. Only this level is checked
                        // for null, and with no grandparent the logo markup stays empty.
                        Auto_Car_Brand entity_B3 = rep_Auto_Car_Brand.Sele_Brand_byID(entity_B2.Pid);
                        if (entity_B3 != null)
                        {
                              Brand_Logo_Info = "<img src=\"" + entity_B3.Brand_Logo_Pic + "\" width=\"40\" height=\"30\" alt=\"\" />";
                        }

                  }

                  //经销商信息
                  String Company_Name = "";
                  String Erji_Dns = "";
                  Company_ID = "";
                  String Jingxiaoshang_Url = "";
                  String User_Pic_Path = "";
                  String Wei_Bo = "";
                  String Address = "";
                  String Xiao_Shou_Tel = "";
                  String Xiao_Shou_Tel2 = "";
                  String Pailiang = "";
                  String html_baoming = "";

                  // The city ID comes from the site's configured area. It fills the hidden City_ID
                  // field and picks which areas go into the area select.
                  String CityID = rep_Auto_Area.Sele_city_ID(entity_Auto_Sys_Config.Area_ID);
                  // Option markup for the colour select, inserted into whichever form gets built
                  // below.
                  String Color_Select = rep_Auto_Class.Sele_Color_Select(24);
                  String Area_select = rep_Auto_Area.Sele_Area_Select(CityID);

                  // Dealer links are also a comma list per article, and only the first company is
                  // shown.
                  string Company_IDStr = rep_Auto_News_Company.Get_Company_ID(Convert.ToInt32(strNews_ID));
                  if (Company_IDStr != "" && Company_IDStr != null)
                  {
                        //指定
                        string[] Arr_Company_ID = Company_IDStr.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        Auto_Company_Info entity_CI = rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Arr_Company_ID[0].ToString()));
                        User_Pic_Path = entity_CI.User_Pic_Path;
                        // A null picture path becomes empty, so the img src attribute reads as
                        // empty rather than leaving a gap in the markup.
                        if (User_Pic_Path == null)
                        {
                              User_Pic_Path = "";
                        }
                        Company_ID = Arr_Company_ID[0].ToString();
                        Company_Name = entity_CI.Company_Name;
                        if (entity_CI.If_Open == true)
                        {
                              Erji_Dns = entity_CI.Erji_Dns;
                              if (entity_CI.Theme_ID == 4)
                              {
                                    // In the open branch, Erji_Dns stays the bare address and only
                                    // the contact URL gets the path. In the other branches
                                    // Erji_Dns already has the User_ID path, and /contact is added
                                    // to that.
                                    Jingxiaoshang_Url = Erji_Dns + "/dealer/" + entity_CI.User_ID + "/contact";
                              }
                              else
                              {
                                    Jingxiaoshang_Url = Erji_Dns + "/vip/" + entity_CI.User_ID + "/contact";
                              }
                        }
                        else
                        {
                              if (entity_Auto_Sys_Config.If_Domain == true)
                              {
                                    if (entity_CI.Theme_ID == 4)
                                    {
                                          Erji_Dns = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "dealer.") + "/" + entity_CI.User_ID;
                                          Jingxiaoshang_Url = Erji_Dns + "/contact";
                                    }
                                    else
                                    {
                                          Erji_Dns = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "vip.") + "/" + entity_CI.User_ID;
                                          Jingxiaoshang_Url = Erji_Dns + "/contact";

                                    }
                              }
                              else
                              {

                                    if (entity_CI.Theme_ID == 4)
                                    {
                                          Erji_Dns = "/dealer/" + entity_CI.User_ID;
                                          Jingxiaoshang_Url = Erji_Dns + "/contact";
                                    }
                                    else
                                    {
                                          Erji_Dns = "/vip/" + entity_CI.User_ID;
                                          Jingxiaoshang_Url = Erji_Dns + "/contact";

                                    }
                              }
                        }
                        // The short company name links to Erji_Dns. This line goes into the car
                        // nav bar when a car is also linked.
                        Jingxiaoshang_info = "推荐经销商：<a target=\"_blank\"  href=\"" + Erji_Dns + "\">" + entity_CI.Company_Short_Name + "</a>";
                        Wei_Bo = entity_CI.Wei_Bo;
                        if (Wei_Bo == null) { Wei_Bo = ""; }
                        Address = entity_CI.Address;
                        // With If_400 set, the number is the site's 400 line followed by the 转
                        // character and the dealer's extension. Otherwise it is the dealer's own
                        // sales phone. Xiao_Shou_Tel2 is the same number wrapped in em tags for
                        // the nav bar.
                        if (entity_CI.If_400 == true)
                        {
                              Xiao_Shou_Tel = entity_Auto_Sys_Config.Site_400 + "转" + entity_CI.Tel_400_1;
                              Xiao_Shou_Tel2 = "<em>" + entity_Auto_Sys_Config.Site_400 + "</em><i>转</i><em>" + entity_CI.Tel_400_1 + "</em>";
                        }
                        else
                        {
                              Xiao_Shou_Tel = entity_CI.Xiao_Shou_Tel;
                              Xiao_Shou_Tel2 = "<em>" + entity_CI.Xiao_Shou_Tel + "</em>";

                        }
                        // The markup Sele_Company_Brand returns for this company is placed just
                        // before the empty car_ID select in the form.
                        Pailiang = rep_Auto_Car_Brand.Sele_Company_Brand(Convert.ToInt32(Arr_Company_ID[0].ToString()));
                        // This inquiry form posts to Order_server.ashx with type add and hidden
                        // City_ID and Company_ID. The title joins Brand_Name2 and Brand_Name,
                        // which are empty when no car is linked.
                        html_baoming = "            <div class=\"baoming_table\"><div class=\"title\">询问" + Brand_Name2 + "-" + Brand_Name + "最低价</div>"
                        + "<form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\">"
                        + "<input id=\"CreatePass\" name=\"CreatePass\" type=\"hidden\"  value=\"CreatePass\" />"
                        + "<input id=\"type\" name=\"type\" type=\"hidden\" value=\"add\" />"
                        + "<input id=\"City_ID\" name=\"City_ID\" type=\"hidden\" value=\"" + CityID + "\" />"
                        + "<input id=\"Company_ID\" name=\"Company_ID\" type=\"hidden\" value=\"" + Company_ID + "\" />"
                        + "<table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tbody>"
                        + "<tr><td width=\"80\" height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + Pailiang + "&nbsp;<select name=\"car_ID\" id=\"car_ID\" style=\"width:277px;\"  ><option value=\"\">≡ 请选择车型 ≡</option></select></td></tr>"
                        + "<tr><td height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\"><input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\" >&nbsp;&nbsp;<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td><td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\"  >"
                        + Color_Select + "</select></td></tr>"
                        + "<tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\">&nbsp;&nbsp;</td><td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" ><option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option><option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option><option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option><option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td></tr>"
                        + "<tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"Payment\" value=\"全款\" />全款&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"Payment\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td><select id=\"Area_id\" name=\"Area_id\" >"
                        + Area_select + "</select></td></tr>"
                        + "<tr><td height=\"40\">&nbsp;</td><td colspan=\"3\"><input name=\"提交\" type=\"submit\" class=\"s_button\" id=\"baoming\" value=\"立刻询价\"></td></tr>"
                        + "</tbody></table></form></div>  ";

                  }
                  else
                  {
                        // With no dealer linked, a brand select is built instead. The item at
                        // index 0 is replaced by the placeholder option and its own value never
                        // appears. A three-item list gives the placeholder plus items 1 and 2, and
                        // an empty list gives an empty select.
                        Pailiang = "<select id=\"Pid_bm\" class=\"w150\" name=\"Pid_bm\">";
                        List<SelectListItem> ListBrand_1 = rep_Auto_Car_Brand.Sele_I_Tg_Brand();
                        for (int l = 0; l < ListBrand_1.Count; l++)
                        {
                              if (l == 0)
                              {
                                    Pailiang += "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                              }
                              else
                              {
                                    Pailiang = Pailiang + "<option value=\"" + ListBrand_1[l].Value + "\">" + ListBrand_1[l].Text + "</option>";
                              }
                        }
                        Pailiang += "</select>";
                        // This sign-up form sends type BM_add and no City_ID or Company_ID. It
                        // names the payment radio payType, where the inquiry form calls it
                        // Payment, so whatever handles the post sees different field names for the
                        // two forms.
                        html_baoming = "      <div class=\"baoming_table\"><div class=\"title\">" + entity_Auto_Sys_Config.Site_Name + "汽车团购报名表</div>"
                        + "<form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\">"
                        + "<table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\">"
                        + "<input id=\"CreatePass\" name=\"CreatePass\" type=\"hidden\"  value=\"CreatePass\" /> <input id=\"type\" name=\"type\" type=\"hidden\" value=\"BM_add\" />"
                        + "<tbody><tr><td height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + Pailiang + "&nbsp;<select name=\"car_ID\" id=\"car_ID\"><option value=\"\">≡ 请选择车型 ≡</option></select></td></tr>"
                        + "<tr><td width=\"80\" height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\"><input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\"/>&nbsp;&nbsp;<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td><td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\" >"
                        + Color_Select + "</select></td></tr>"
                        + "<tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\" /> &nbsp;&nbsp;</td><td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" ><option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option><option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option><option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option><option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td></tr>"
                        + "<tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"payType\" value=\"全款\" />全款&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"payType\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td><select id=\"Area_id\" name=\"Area_id\">"
                        + Area_select + "</select></td></tr><tr><td height=\"40\">&nbsp;</td><td colspan=\"3\"><input name=\"baoming\" type=\"submit\" class=\"s_button\" id=\"baoming3\" value=\"立刻报名\" /></td></tr>"
                        + "</tbody></table></form></div>";
                  }
                  //---显示车
                  String html = "";
                  String xinghao_Url = "";
                  String xinghao_photo_url = "";
                  String xinghao_gsdz_url = "";
                  String xinghao_config_url = "";
                  string wzurl = "";
                  string ershouurl = "";
                  String html1 = "";
                  // The car nav bar, the car URLs and the right-hand car box are built only when a
                  // car is linked. Otherwise every one of those tokens becomes empty.
                  if (CarID != null && CarID != "")
                  {
                        //电话
                        String q1 = "";
                        // The hotline span appears only when a dealer phone was found above.
                        if (Xiao_Shou_Tel2 != "")
                        {
                              q1 = "<span class=\"tel\">购车热线：</span>" + Xiao_Shou_Tel2;
                        }

                        string[] ArrCarID = CarID.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // Rows are looked up again here with Sele_Brand_Pid, a different call from
                        // the byID lookups above. entity_B2.Pid goes into the photo list URL.
                        Auto_Car_Brand entity_B = rep_Auto_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(ArrCarID[0].ToString()));
                        Auto_Car_Brand entity_B2 = rep_Auto_Car_Brand.Sele_Brand_Pid(entity_B.Pid);
                        // The header puts the grandparent logo, both brand names, the dealer link,
                        // the hotline and the QQ group together. The ul it opens is closed by the
                        // link list that follows.
                        html = "  <div class=\"carnav\"><div class=\"bnav_t\"><div class=\"tit_left\"><div class=\"tit_leftname\"> "
                        + Brand_Logo_Info + "<h2>" + Brand_Name2 + "-" + Brand_Name + "</h2></div></div>"
                        + "<div class=\"tit_right\">" + Jingxiaoshang_info + q1 + "</span><span style=\"padding-left:15px;\" id=\"QQqun\">购车QQ群：" + entity_Auto_Sys_Config.QQ_qun + "</span> </div>"
                        + "</div><div class=\"clear\"></div><div class=\"snav\"><ul>";

                        if (entity_Auto_Sys_Config.If_Domain == true)
                        {
                              xinghao_Url = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString();
                              xinghao_photo_url = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "photo.") + "/list/" + entity_B2.Pid + "_" + ArrCarID[0].ToString();
                              xinghao_gsdz_url = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/company";
                              xinghao_config_url = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/config";
                              wzurl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/articles/0_1";
                              ershouurl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/ershou/mouren_1";
                              // In the nav bar the articles link carries class on, marking it as
                              // the current tab on a news page.
                              html = html
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "\" target=\"_self\">车型首页</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/company\" target=\"_self\">经销商</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/config\" target=\"_self\">参数配置</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "photo.") + "/list/" + entity_B2.Pid + "_" + ArrCarID[0].ToString() + "\" target=\"_blank\">图片</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/video\" target=\"_self\">视频</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li>"
                              + "<li><a href=\"" + entity_Auto_Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + ArrCarID[0].ToString() + "/OnlineQA/1\" target=\"_self\" >问答</a></li>"
                              + "<li class=\"last\" target=\"_self\"><a href=\"" + entity_Auto_Sys_Config.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";

                        }
                        else
                        {
                              xinghao_Url = "/car/" + ArrCarID[0].ToString();
                              xinghao_photo_url = "/photo/list/" + entity_B2.Pid + "_" + ArrCarID[0].ToString();
                              xinghao_gsdz_url = "/car/" + ArrCarID[0].ToString() + "/company";
                              xinghao_config_url = "/car/" + ArrCarID[0].ToString() + "/config";
                              wzurl = "/car/" + ArrCarID[0].ToString() + "/articles/0_1";
                              ershouurl = "/car/" + ArrCarID[0].ToString() + "/ershou/mouren_1";
                              html = html
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "\" target=\"_self\">频道首页</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/company\" target=\"_self\">经销商</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/config\" target=\"_self\">参数配置</a></li>"
                              + "<li><a href=\"/photo/list/" + entity_B2.Pid + "_" + ArrCarID[0].ToString() + "\" target=\"_blank\">图片</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/video\" target=\"_self\">视频</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li>"
                              + "<li><a href=\"/car/" + ArrCarID[0].ToString() + "/OnlineQA/1\" target=\"_self\" >有问必答</a></li>"
                              + "<li class=\"last\" target=\"_self\"><a href=\"" + entity_Auto_Sys_Config.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                        }
                        //ershou
                        List<Auto_2car> List_2car_ershou = rep_Auto_2car.Get_Auto_2car_Car_ID_list(Convert.ToInt32(ArrCarID[0].ToString()), 5);
                        for (int e = 0; e < List_2car_ershou.Count; e++)
                        {
                              ershou_info = ershou_info + "<li><span class=\"red\">" + List_2car_ershou[e].Price + "万</span><a href='" + entity_Auto_Sys_Config.Site_Domain + List_2car_ershou[e].Html_Path
                              + "' title='" + HttpUtility.HtmlEncode(List_2car_ershou[e].Title) + "'>" + HttpUtility.HtmlEncode(List_2car_ershou[e].Title) + "</a></li>";

                        }
                        // The right-hand car box gathers the logo, price range, maker, class and
                        // engine, the four channel links, the related-news list and the used-car
                        // list built earlier.
                        html1 = "<div class=\"news_right_box\"><div class=\"title\"><span><a href=\"" + xinghao_Url + "\">进入车型频道>></a></span>" + Brand_Name + "</div><div class=\"ibox\"><dl class=\"che\"><dt><a href=\"" + xinghao_Url + "\"><img height=\"90\" width=\"120\" alt=\"\" src=\"" + car_Logo + "\" /></a></dt><dd>指导价：<i>" + car_price + "</i></dd><dd>厂商：" + Brand_Name2 + "</dd><dd>级别：" + structure + "</dd><dd>发动机：" + engine + "</dd></dl><div class=\"clear\"></div><div class=\"tupian\"><a href=\"" + xinghao_Url + "\">进入频道</a> | <a href=\"" + xinghao_photo_url + "\">车型图库</a> | <a href=\"" + xinghao_gsdz_url + "\">经销商</a> | <a href=\"" + xinghao_config_url + "\">详细参数</a></div>"
                        + "<h2><span><a href=\"" + wzurl + "\">更多>></a></span>" + Brand_Name + "相关资讯</h2><ul class=\"newslist\">" + car_News_info + "</ul><h2><span><a href=\"" + ershouurl + "\">更多>></a></span>" + Brand_Name + "二手车</h2><ul class=\"newslist\">" + ershou_info + "</ul></div></div>";

                  }

                  String news_dealer = "";
                  // The dealer card is built only when a company is linked, using the same
                  // Erji_Dns and contact URL as the nav bar.
                  if (Company_IDStr != "" && Company_IDStr != null)
                  {
                        news_dealer = "      <div class=\"news_dealer\"><h3>" + Brand_Name2 + "  " + Brand_Name + " 经销商推荐</h3>"
                        + "<div class=\"left\"><img src=\"" + User_Pic_Path + "\" width=\"50\" height=\"50\" alt=\"\" /> "
                        + "<a target=\"_blank\" href=\"" + Erji_Dns + "\">" + Company_Name + "</a> <br>经销商地址：" + Address + " [ <a  target=\"_blank\" href=\"" + Jingxiaoshang_Url + "\" style=\"font-size:12px;\">查看地图</a> ]"
                        + "<br>经销商电话：" + Xiao_Shou_Tel + " </div>"
                        + "<div class=\"right\"><a href=\"" + Wei_Bo + "\" target=\"_blank\"><img src=\"/common/images/sina_weibo_gz.png\" alt=\"在新浪微博关注我们\" style=\"width:89px; height:24px; padding:0px; border:none;\" /></a></div>"
                        + "<div class=\"clear\"></div></div>    ";
                  }

                  // The share, follow and discussion markup are taken as stored and later inserted
                  // without encoding.
                  String share_html = entiy_Auto_Sys_Wei_Bo.share;
                  String Guan_Zhu = entiy_Auto_Sys_Wei_Bo.Guan_Zhu;
                  String Disuss = entiy_Auto_Sys_Wei_Bo.Disuss;




                  String video_photoslist = "";
                  // Four featured videos. A null or empty Pic_Path is set to the nopic image on
                  // the list item itself before the markup is built.
                  List<Auto_News> List_video = rep_Auto_News.Get_News_Video_tj_list(4);
                  for (int j = 0; j < List_video.Count; j++)
                  {
                        if (List_video[j].Pic_Path == null)
                        {
                              List_video[j].Pic_Path = "/Common/images/nopic.gif";
                        }
                        if (List_video[j].Pic_Path == "")
                        {
                              List_video[j].Pic_Path = "/Common/images/nopic.gif";
                        }
                        if (List_video[j].If_Link == true)
                        {
                              // The images load blank.gif first and keep the real path in
                              // data-original for the page script to swap in. Linked items use
                              // Link_Url, and the others join Site_Domain and Link.
                              video_photoslist += "<li>"
                              + "<div class=\"pic_bbg\"><a href=\"" + List_video[j].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + List_video[j].Pic_Path + "\"  title=\"" + List_video[j].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div>"
                              + "<a href=\"" + List_video[j].Link_Url + "\" class=\"v_title\">" + List_video[j].Item_Name_Duan + "</a>"
                              + " </li>";
                        }
                        else
                        {
                              video_photoslist += "<li>"
                              + "<div class=\"pic_bbg\"><a href=\"" + entity_Auto_Sys_Config.Site_Domain + List_video[j].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + List_video[j].Pic_Path + "\" title=\"" + List_video[j].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div>"
                              + "<a href=\"" + entity_Auto_Sys_Config.Site_Domain + List_video[j].Link + "\" class=\"v_title\">" + List_video[j].Item_Name_Duan + "</a>"
                              + " </li>";
                        }


                  }
                  String videourl = "";
                  String ershouche="";
                  String tupianurl = "";
                  String tgurl = "";
                  String photourl = "";
                  if (entity_Auto_Sys_Config.If_Domain == true)
                  {
                        videourl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "video.") + "/";
                        ershouche = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/";
                        tupianurl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "tupian.") + "/";
                        tgurl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "tg.") + "/";
                        photourl = entity_Auto_Sys_Config.Site_Domain.Replace("www.", "photo.") + "/";
                  }
                  else
                  {
                        videourl = "/video/";
                        ershouche = "/ershou/";
                        tupianurl = "/tupian/";
                        tgurl = "/tg/";
                        photourl = "/photo/";

                  }
                  String photoslist_iPic = "";
                  // Two picture posts. Unlike the other lists, there is no fallback to nopic for
                  // an empty Pic_Path.
                  List<Auto_News> List_ipic = rep_Auto_News.Sele_bbs_Pic_Path(2);
                  for (int q = 0; q < List_ipic.Count; q++)
                  {
                        if (List_ipic[q].If_Link == true)
                        {
                              photoslist_iPic += "<li><a class=\"photo\" href=\"" + List_ipic[q].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + List_ipic[q].Pic_Path + "\" alt=\"\" title=\"" + List_ipic[q].Item_Name_Duan + "\" /></a><a href=\"" + List_ipic[q].Link_Url + "\" class=\"v_title\">" + List_ipic[q].Item_Name_Duan + "</a> </li>";
                        }
                        else
                        {
                              photoslist_iPic += "<li><a class=\"photo\" href=\"" + entity_Auto_Sys_Config.Site_Domain + List_ipic[q].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + List_ipic[q].Pic_Path + "\" alt=\"\"  title=\"" + List_ipic[q].Item_Name_Duan + "\" /></a><a href=\"" + entity_Auto_Sys_Config.Site_Domain + List_ipic[q].Link + "\" class=\"v_title\">" + List_ipic[q].Item_Name_Duan + "</a> </li>";

                        }
                  }

                  String newslist_Bbs = "";
                  // Four forum items shown with month, day and title. The nopic fallback is set
                  // here too, even though this list's markup never shows the picture.
                  List<Auto_News> List_Bbs_tg = rep_Auto_News.Sele_bbs(4);
                  for (int j = 0; j < List_Bbs_tg.Count; j++)
                  {
                        if (List_Bbs_tg[j].Pic_Path == null)
                        {
                              List_Bbs_tg[j].Pic_Path = "/Common/images/nopic.gif";
                        }
                        if (List_Bbs_tg[j].Pic_Path == "")
                        {
                              List_Bbs_tg[j].Pic_Path = "/Common/images/nopic.gif";
                        }
                        if (List_Bbs_tg[j].If_Link == true)
                        {
                              newslist_Bbs = newslist_Bbs + "<li><span class=note>" + List_Bbs_tg[j].Create_Time.Month + "月" + List_Bbs_tg[j].Create_Time.Day + "日</span><a href='" + List_Bbs_tg[j].Link_Url
                              + "' title='" + List_Bbs_tg[j].Item_Name_Chang + "'>" + List_Bbs_tg[j].Item_Name_Chang + "</a></li>";
                        }
                        else
                        {
                              newslist_Bbs = newslist_Bbs + "<li><span class=note>" + List_Bbs_tg[j].Create_Time.Month + "月" + List_Bbs_tg[j].Create_Time.Day + "日</span><a href='" + entity_Auto_Sys_Config.Site_Domain + List_Bbs_tg[j].Link
                              + "' title='" + List_Bbs_tg[j].Item_Name_Chang + "'>" + List_Bbs_tg[j].Item_Name_Chang + "</a></li>";
                        }
                  }
                  String car2_photoslist = "";
                  // Four used cars flagged true, each with a cover image, nopic when empty. The
                  // photo link is prefixed with Site_Domain, and the title link uses Html_Path as
                  // stored.
                  List<Auto_2car> List_2car_photos = rep_Auto_2car.Get_Auto_2car_list_good(true, 4);
                  for (int r = 0; r < List_2car_photos.Count; r++)
                  {
                        if (List_2car_photos[r].Cover_Pic == null)
                        {
                              List_2car_photos[r].Cover_Pic = "/Common/images/nopic.gif";
                        }
                        if (List_2car_photos[r].Cover_Pic == "")
                        {
                              List_2car_photos[r].Cover_Pic = "/Common/images/nopic.gif";
                        }


                        car2_photoslist = car2_photoslist + "<li><a class=\"photo\" href=\"" + entity_Auto_Sys_Config.Site_Domain + List_2car_photos[r].Html_Path + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + List_2car_photos[r].Cover_Pic + "\" alt=\"" + HttpUtility.HtmlEncode(List_2car_photos[r].Title) + "\" height=\"90\" width=\"120\" title=\"" + HttpUtility.HtmlEncode(List_2car_photos[r].Title) + "\" /></a><a href=\"" + List_2car_photos[r].Html_Path + "\" class=\"v_title\">" + HttpUtility.HtmlEncode(List_2car_photos[r].Title) + "</a> </li>";

                  }
                  String car2_newslist = "";
                  // Five newest used cars, each with a price in 万 and an encoded title linked
                  // under Site_Domain.
                  List<Auto_2car> List_2car_news = rep_Auto_2car.Get_Auto_2car_list(5);
                  for (int w = 0; w < List_2car_news.Count; w++)
                  {
                        car2_newslist = car2_newslist + "<li><span class=\"red\">" + List_2car_news[w].Price + "万</span><a href='" + entity_Auto_Sys_Config.Site_Domain + List_2car_news[w].Html_Path
                        + "' title='" + HttpUtility.HtmlEncode(List_2car_news[w].Title) + "'>" + HttpUtility.HtmlEncode(List_2car_news[w].Title) + "</a></li>";

                  }



                  //生成替换
                  String News_News_ID = entity_Auto_News.News_ID.ToString();
                  // Article fields are copied into plain strings. A null source or author removes
                  // its token, since Replace treats a null new value as empty.
                  String News_Item_Name_Chang = entity_Auto_News.Item_Name_Chang;
                  String News_Create_Time_Year = entity_Auto_News.Create_Time.Year.ToString();
                  String News_Create_Time_Month = entity_Auto_News.Create_Time.Month.ToString();
                  String News_Create_Time_Day = entity_Auto_News.Create_Time.Day.ToString();
                  String News_Source_Item = entity_Auto_News.Source_Item;
                  String News_Author_Name = entity_Auto_News.Author_Name;


                  // Config fields go straight into the page, so any HTML they hold is output as
                  // markup.
                  String config_Site_Name = entity_Auto_Sys_Config.Site_Name;
                  String config_Site_Title = entity_Auto_Sys_Config.Site_Title;
                  String config_Site_Bbs_Url = entity_Auto_Sys_Config.Site_Bbs_Url;
                  String config_Site_Domain = entity_Auto_Sys_Config.Site_Domain;
                  String config_Site_Tel = entity_Auto_Sys_Config.Site_Tel;
                  String config_QQ_qun = entity_Auto_Sys_Config.QQ_qun;
                  String config_QQ_cyh = entity_Auto_Sys_Config.QQ_cyh;
                  String config_Site_Copy_Right = entity_Auto_Sys_Config.Site_Copy_Right;
                  String config_Site_Stat = entity_Auto_Sys_Config.Site_Stat;




                  // The parent class name and ID fill the breadcrumb tokens. The code uses the
                  // parent without a null check, so a parent class has to exist.
                  String News_Class_Pid_News_Class_Name = Entity_Auto_News_ClassPid.News_Class_Name;
                  String News_Class_Pid_News_Class_ID = Entity_Auto_News_ClassPid.News_Class_ID.ToString();
                  String News_Class_News_Class_ID = Entity_Auto_News_Class.News_Class_ID.ToString();
                  String News_Class_News_Class_Name = Entity_Auto_News_Class.News_Class_Name.ToString();


                  // Ad slot markup is inserted unencoded, so whatever HTML an ad holds goes into
                  // the page as it is.
                  String Advertising_news_Advertising1 = entity_Auto_Advertising.news_Advertising1;
                  String Advertising_news_Advertising2 = entity_Auto_Advertising.news_Advertising2;
                  String Advertising_news_Advertising3 = entity_Auto_Advertising.news_Advertising3;
                  String Advertising_news_Advertising4 = entity_Auto_Advertising.news_Advertising4;
                  String Advertising_all_Advertising1 = entity_Auto_Advertising.all_Advertising1;

                  //读取样式
                  String str = rep_Template_File.string_ReadFile("/Html_Model/xinwen_Shownews.cshtml");
                  //替换
                  // CarID holds the full comma list as stored, not just the first ID used above.
                  // When the article has no car it is null or empty, and the token is removed.
                  str = str.Replace("CarID", CarID);
                  // jrpd receives the car channel URL, and an empty one when no car is linked.
                  str = str.Replace("jrpd", xinghao_Url);
                  str = str.Replace("Brand_Name_html", Brand_Name);
                  str = str.Replace("car_Logo", car_Logo);
                  str = str.Replace("car_price", car_price);
                  // Brand_Name2 is a token in its own right. Brand_Name_html was replaced before
                  // it, and neither name contains the other, so the two don't interfere.
                  str = str.Replace("Brand_Name2", Brand_Name2);
                  str = str.Replace("car_Type", structure);
                  str = str.Replace("car_fadongji", engine);
                  str = str.Replace("cxtk", xinghao_photo_url);
                  str = str.Replace("jxs", xinghao_gsdz_url);
                  str = str.Replace("cssz", xinghao_config_url);
                  str = str.Replace("wz", wzurl);
                  str = str.Replace("Advertising_all_Advertising1", Advertising_all_Advertising1);
                  // Each Replace below runs over the whole page built so far. That includes
                  // article text, ads and HTML inserted by earlier calls, so a token name
                  // appearing in any of them is replaced too. Moving a call changes what it can
                  // match. The car tokens, short ones such as wz, jxs, cssz, jrpd, cxtk and CarID
                  // among them, are replaced above on the template alone, so they leave the
                  // article text and ads as written. A null value removes its token, since
                  // String.Replace treats a null new value as empty. The template file is used as
                  // plain text holding these token names.
                  str = str.Replace("News_Item_Name_Chang", News_Item_Name_Chang);
                  // The site name token is replaced here and again a few calls later. Only a new
                  // copy of the token brought in by the values inserted in between would be
                  // affected by the second call.
                  str = str.Replace("config_Site_Name", config_Site_Name);
                  str = str.Replace("keywords_html", keywords_html);
                  // The keywords and description are inserted as raw text, so a quote or angle
                  // bracket in them reaches the page unchanged.
                  str = str.Replace("description_html", description_html);

                  str = str.Replace("News_News_ID", News_News_ID);
                  str = str.Replace("config_Site_Title", config_Site_Title);
                  str = str.Replace("config_Site_Domain", config_Site_Domain);
                  str = str.Replace("config_Site_Name", config_Site_Name);
                  str = str.Replace("News_Class_Pid_News_Class_Name", News_Class_Pid_News_Class_Name);
                  // The list URL token always gets the fixed /news/list/ path set at the top of
                  // the method.
                  str = str.Replace("newslistUrl", htmlurl);
                  str = str.Replace("News_Class_Pid_News_Class_ID", News_Class_Pid_News_Class_ID);
                  str = str.Replace("News_Class_News_Class_ID", News_Class_News_Class_ID);
                  str = str.Replace("News_Class_News_Class_Name", News_Class_News_Class_Name);
                  // carnav_html receives the whole car nav bar, or nothing when no car is linked.
                  str = str.Replace("carnav_html", html);
                  str = str.Replace("News_Item_Name_Chang", News_Item_Name_Chang);
                  str = str.Replace("News_Create_Time_Year", News_Create_Time_Year);
                  str = str.Replace("News_Create_Time_Month", News_Create_Time_Month);
                  str = str.Replace("News_Create_Time_Day", News_Create_Time_Day);
                  str = str.Replace("News_Source_Item", News_Source_Item);
                  str = str.Replace("Advertising_news_Advertising3", Advertising_news_Advertising3);

                  // Only the selected page part is inserted, not the whole body. Any token name
                  // written in the article text is then open to every call that follows.
                  str = str.Replace("Memory_Html_info", Memory_Info_Html);
                  // The pager and the key hint are empty for a single-page article, so both tokens
                  // disappear.
                  str = str.Replace("mypage_html", mypage_html);
                  str = str.Replace("mypage_info", mypage_info);

                  // String.Replace scans its input once and doesn't rescan what it inserts. The
                  // news_dealer class name inside the inserted card survives, because no later
                  // call looks for that name.
                  str = str.Replace("news_dealer", news_dealer);
                  // The same holds for the form: its baoming_table class name stays in the page
                  // after the token is swapped for the form.
                  str = str.Replace("baoming_table", html_baoming);
                  str = str.Replace("News_Author_Name", News_Author_Name);
                  // ershou_html gets the used-car list URL, and the list markup itself goes in
                  // through ershou_list below.
                  str = str.Replace("ershou_html", ershouurl);
                  // News_tj_info receives the six-item related list built from the second car
                  // query.
                  str = str.Replace("News_tj_info", tag_info);
                  str = str.Replace("Guan_Zhu", Guan_Zhu);
                  str = str.Replace("Disuss", Disuss);

                  str = str.Replace("Advertising_news_Advertising4", Advertising_news_Advertising4);
                  str = str.Replace("Advertising_news_Advertising1", Advertising_news_Advertising1);
                  // car_News_info is replaced here in the template. The same list is also inside
                  // html1, which goes in later through newsrightbox and so isn't touched by this
                  // call.
                  str = str.Replace("car_News_info", car_News_info);
                  str = str.Replace("ershou_list", ershou_info);
                  // videourl is replaced before video_photoslist goes in, so the section URL swap
                  // doesn't reach the video list markup.
                  str = str.Replace("videourl", videourl);
                  str = str.Replace("video_photoslist", video_photoslist);
                  str = str.Replace("config_Site_Bbs_Url", config_Site_Bbs_Url);
                  str = str.Replace("photoslist_iPic", photoslist_iPic);
                  str = str.Replace("newslist_Bbs", newslist_Bbs);
                  str = str.Replace("ershouche", ershouche);

                  // The used-car fragments are inserted after ershouche was replaced, so that call
                  // can't touch text inside them.
                  str = str.Replace("car2_photoslist", car2_photoslist);
                  str = str.Replace("car2_newslist", car2_newslist);

                  str = str.Replace("Advertising_news_Advertising2", Advertising_news_Advertising2);
                  str = str.Replace("config_Site_Tel", config_Site_Tel);
                  str = str.Replace("config_QQ_qun", config_QQ_qun);
                  str = str.Replace("config_QQ_cyh", config_QQ_cyh);
                  str = str.Replace("config_Site_Copy_Right", config_Site_Copy_Right);
                  str = str.Replace("config_Site_Stat", config_Site_Stat);
                  // The right-hand car box goes in late. After this, only tupianurl, tgurl,
                  // photourl and share_html can still match text inside it.
                  str = str.Replace("newsrightbox", html1);
                  str = str.Replace("tupianurl", tupianurl);
                  str = str.Replace("tgurl", tgurl);

                  str = str.Replace("photourl", photourl);
                  // The share markup is the last value inserted, so no later Replace runs over it.
                  str = str.Replace("share_html", share_html);


                  // The result is the finished page text with every known token replaced. What to
                  // do with it is left to the caller.
                  return str;

            }
      }
}
