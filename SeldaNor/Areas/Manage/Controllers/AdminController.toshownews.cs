/*
 * Renders a complete news article page as one HTML string. Repository calls load the article, its
 * class and parent class, the site settings, the ads and the share settings, and the article body
 * is split into pages so that one page can be chosen. The first linked car id drives a price
 * range, related-article lists, a navigation bar and a side box. The first linked company id
 * selects a dealer box and an inquiry form; without one, a general signup form is built. Site-wide
 * video, forum and used-car lists are built in every case, and every piece then replaces
 * plain-text tokens in a template file in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Authorization;
using DoMain.Models;
using DoMain.Repository;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {
        /// <summary>
        /// Takes the article id, the one-based body page and a URL string, all as text, and returns
        /// the page markup without writing it anywhere. strNews_ID goes through Convert.ToInt32, so
        /// non-numeric text throws FormatException before any markup is assembled. strpage defaults
        /// to 1 when null or empty. strhtmlurl is only HTML-encoded and handed to the pager
        /// builder.
        /// </summary>
        public string toshownews(string strNews_ID, string strpage, string strhtmlurl)
        {
            // Every repository is a local instance created for this call. The ad record and site
            // config loaded here are read throughout the method, config_entity above all for
            // Site_Domain and the If_Domain switch.
            Rep_Auto_Advertising rep1 = new Rep_Auto_Advertising();///广告表
            Auto_Advertising Adver_entity = rep1.Sele_Advertising();
            Rep_Auto_Sys_Config rep2 = new Rep_Auto_Sys_Config();
            Auto_Sys_Config config_entity = rep2.Sele_Config();
            Rep_Auto_News rep3 = new Rep_Auto_News();///新闻实体表
            Rep_Auto_News_Class rep4 = new Rep_Auto_News_Class();//新闻 类别
            Rep_Auto_News_Main rep5 = new Rep_Auto_News_Main();
            Rep_Tools tool = new Rep_Tools();
            Rep_Auto_Public rep20 = new Rep_Auto_Public();
            Rep_Auto_News_Company rep10 = new Rep_Auto_News_Company();//新闻 厂商
            Rep_Auto_News_Car rep12 = new Rep_Auto_News_Car();//新闻 车辆
            Rep_Auto_Car_Brand rep13 = new Rep_Auto_Car_Brand();//车辆品牌
            Rep_Auto_Can_Shu rep11 = new Rep_Auto_Can_Shu();//车辆参数
            Rep_Auto_Company_Info rep14 = new Rep_Auto_Company_Info();//厂家
            Rep_Auto_Area rep15 = new Rep_Auto_Area();//地区
            Rep_Auto_Class rep16 = new Rep_Auto_Class();//类别
            Rep_Auto_2car rep17 = new Rep_Auto_2car();
            Rep_Auto_Sys_Wei_Bo rep21 = new Rep_Auto_Sys_Wei_Bo();
            // weibo_entity is only read near the end, where its share, Guan_Zhu and Disuss values
            // fill three template tokens.
            Auto_Sys_Wei_Bo weibo_entity = rep21.Sele();


            // A second Rep_Auto_Public instance. Pub only reads the template file at the end,
            // while rep20 runs the SQL queries, the pager and pailiang.
            Rep_Auto_Public Pub = new Rep_Auto_Public();
            int News_ID = Convert.ToInt32(strNews_ID); //新闻id
            // The article's class is looked up from News_Class_ID, and that class's Pid then gives
            // the parent class. Both feed the class-name and class-id tokens in the replacement
            // chain.
            Auto_News news = rep3.Sele_entity_by_ID(News_ID);//新闻实体
            Auto_News_Class newsclass = rep4.Sele_News_Class_By_ID(news.News_Class_ID);//新闻小类
            Auto_News_Class Pnewsclass = rep4.Sele_News_Class_By_ID(Convert.ToInt32(newsclass.Pid));//新闻大类

            // Fixed list path that fills the newslistUrl token.
            string newslistUrl = "/news/list/";
            int HtmlpageNumber = 1;
            string strQueryHtml = "";
            // Page 1 is shown unless a page number is given; text that is not a number throws
            // FormatException here.
            if (strpage != null && strpage != "")
            {
                HtmlpageNumber = Convert.ToInt32(strpage);
            }
            // The URL text is HTML-encoded before it reaches mypage_content; when it is not given
            // it stays empty.
            if (strhtmlurl != null && strhtmlurl != "")
            {
                strQueryHtml = HttpUtility.HtmlEncode(strhtmlurl);
            }

            //关键词处理
            string meta_keywords = "";
            // A null News_Key leaves the keywords empty instead of null.
            if (news.News_Key != null)
            {
                meta_keywords = news.News_Key;
            }
            //网页描述
            string str_Html = rep5.Get_Str(Convert.ToInt32(strNews_ID));
            string meta_description = "";
            // str_Html holds the whole body, every page included, read once for both this fallback
            // and the paging below. Memo_Sum wins when it has text; when it is null or empty, the
            // stripped body is used instead. Text longer than 100 characters is cut with
            // Substring(0, 99), so a 250-character body gives a 99-character description.
            if (news.Memo_Sum != null)
            {
                if (news.Memo_Sum != "")
                {
                    meta_description = news.Memo_Sum;
                }
                else
                {
                    meta_description = tool.stripHtml(str_Html);
                    if (meta_description.Length > 100)
                    {
                        meta_description = meta_description.Substring(0, 99);
                    }
                }
            }
            else
            {
                meta_description = tool.stripHtml(str_Html);
                if (meta_description.Length > 100)
                {
                    meta_description = meta_description.Substring(0, 99);
                }
            }

            // These stay empty when the body is empty, so the body, pager and hint tokens drop out
            // of the page; only an empty body skips the paging block.
            string mypage_html = "";
            string mypage_info = "";
            string ms = "";

            if (str_Html != "")
            {
                var stringToSplit = str_Html.ToString();
                // Splitting on this marker with RemoveEmptyEntries drops empty pieces, so a marker
                // at the start or end, or two markers in a row, adds no blank page. A body
                // "A_baidu_page_break_tag_B_baidu_page_break_tag_C" gives 3 pages, and strpage "2"
                // shows "B".
                string[] stringSeparators = new string[] { "_baidu_page_break_tag_" };
                string[] resultString;
                //分页
                resultString = stringToSplit.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // HtmlpageNumber is one-based. A page of 0, a negative page or one above the piece
                // count throws IndexOutOfRangeException, so strpage must stay within 1 to the page
                // count.
                ms = resultString[HtmlpageNumber - 1].ToString();
                int HtmlpageCount = resultString.Length;
                // The pager and the fixed hint paragraph appear only when there is more than one
                // page. The pager receives the encoded URL, this News_ID query string, the page
                // count, the current page and a fixed 1.
                string querystring = "&News_ID=" + strNews_ID;
                if (resultString.Length > 1)
                {
                    mypage_html = rep20.mypage_content(strQueryHtml, querystring, HtmlpageCount, HtmlpageNumber, 1);
                    mypage_info = "<p style=\"font:normal 12px/12px normal;padding:4px 0;color:#999;text-align:center; margin-bottom:30px; font-family:宋体;\">提示：支持键盘“←&nbsp;→”键翻页</p>";
                }
            }

            //文章推荐车系 
            string Brand_Name_html = "";//品牌
            // Car-block values default to empty, so their tokens disappear from the page when the
            // article has no car link.
            string car_Logo = "";
            string car_price = "";//价格
            string html = "";
            string html2 = "";
            string car_Type = "";//级别
            string car_fadongji = "";//发动机
            string Brand_Name2 = "";
            string Brand_Logo = "";
            string str = "";
            // The article's car ids come back as comma-separated text, or null or empty when there
            // are none. The same string later fills the CarID token as is.
            string car_ID = rep12.Get_Car_ID(Convert.ToInt32(strNews_ID));//新闻车辆推荐
            if (car_ID != null && car_ID != "")
            {
                var stringToSplit = car_ID.ToString();
                string[] stringSeparators = new string[] { "," };
                string[] resultString;
                resultString = stringToSplit.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // Only the first id is used: "12,40" gives 12, and because RemoveEmptyEntries
                // drops a leading comma, ",12" also gives 12. This id is looked up as a brand
                // record and is also used as Brand_ID and Car_ID in the queries below.
                int id_1 = Convert.ToInt32(resultString[0].ToString());  //品牌id
                Auto_Car_Brand Brand_entity = rep13.Sele_Brand_byID(id_1);                        //品牌实体
                Brand_Name_html = Brand_entity.Brand_Name;
                // A non-empty Url4 becomes the car image in the side box; otherwise that image src
                // stays empty.
                if (Brand_entity.Url4 != null && Brand_entity.Url4 != "")
                {
                    car_Logo = Brand_entity.Url4;
                }

                // Rows are sorted ascending on the column named in the ORDER BY, and the first and
                // last rows give the two ends of the range. Values 10.98, 12.5 and 15.8 yield
                // "10.98-15.8万". A single row repeats its value on both sides, and no rows leave
                // car_price empty.
                str = "select * from Auto_Can_Shu where Brand_ID='" + id_1 + "' order by 厂商指导价";
                DataTable data1 = rep20.GetTable(str, rep20.strEFCTP());
                if (data1.Rows.Count > 0)
                {
                    car_price = data1.Rows[0]["厂商指导价"].ToString() + "-" + data1.Rows[data1.Rows.Count - 1]["厂商指导价"].ToString() + "万";
                }



                // Takes the 3 newest other articles tagged with the same car id, leaving out the
                // current article and any article whose News_Class_Pid is 14. The resulting list
                // fills the car_News_info token and is also embedded in the side box.
                str = "select top 3 a.* from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID  where b.Car_ID='" + id_1 + "' and a.News_Class_Pid<>14 and a.News_ID<>" + News_ID + " order by a.Create_Time desc";
                DataTable data2 = rep20.GetTable(str, rep20.strEFCTP());
                if (data2.Rows.Count > 0)
                {
                    for (int i = 0; i < data2.Rows.Count; i++)
                    {
                        // If_Link is read from the DataTable as text and compared ignoring case,
                        // so both "True" and "true" match. Linked items use Link_Url as stored,
                        // while others get Site_Domain prefixed to link. The date shows the month,
                        // then the day, taken from Create_Time.
                        if (string.Equals(data2.Rows[i]["If_Link"].ToString(), "true", StringComparison.OrdinalIgnoreCase))
                        {
                            html = html + " <li><span class=note>" + Convert.ToDateTime(data2.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(data2.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + data2.Rows[i]["Link_Url"].ToString() + "' title='" + data2.Rows[i]["Item_Name_Chang"].ToString() + "'>" + data2.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                        else
                        {
                            html = html + " <li><span class=note>" + Convert.ToDateTime(data2.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(data2.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + config_entity.Site_Domain + data2.Rows[i]["link"].ToString() + "' title='" + data2.Rows[i]["Item_Name_Chang"].ToString() + "'>" + data2.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                    }
                }

                // Takes up to 6 newest other articles for the same car, this time without the
                // class filter; the list fills the News_tj_info token.
                str = "select top 6 * from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID where b.Car_ID='" + id_1 + "' and a.News_ID<>" + News_ID + " order by a.Create_Time desc";
                DataTable data3 = rep20.GetTable(str, rep20.strEFCTP());
                if (data3.Rows.Count > 0)
                {
                    for (int i = 0; i < data3.Rows.Count; i++)
                    {
                        if (string.Equals(data3.Rows[i]["If_Link"].ToString(), "true", StringComparison.OrdinalIgnoreCase))
                        {
                            html2 = html2 + " <li><a title=" + data3.Rows[i]["Item_Name_Chang"].ToString() + " href='" + data3.Rows[i]["Link_Url"].ToString() + "'>" + data3.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                        else
                        {
                            html2 = html2 + " <li><a title=" + data3.Rows[i]["Item_Name_Chang"].ToString() + " href='" + config_entity.Site_Domain + data3.Rows[i]["link"].ToString() + "'>" + data3.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                    }
                }


                // The 级别 value of the first parameter row and the pailiang result are set only
                // when the car has at least one parameter row; otherwise both stay empty.
                List<Auto_Can_Shu> list2 = rep11.Get_List(id_1);//车辆参数
                if (list2.Count > 0)
                {
                    car_Type = list2[0].级别;
                    car_fadongji = rep20.pailiang(id_1);
                }

                // Brand_Name2 comes from the parent of the car's brand record and appears in the
                // form title, the navigation header, the side box and the dealer box. The logo
                // comes from one level further up and is skipped when that record is null.
                Auto_Car_Brand Brand_Pentity = rep13.Sele_Brand_byID(Brand_entity.Pid); //品牌首页
                Brand_Name2 = Brand_Pentity.Brand_Name;

                Auto_Car_Brand Brand_PPentity = rep13.Sele_Brand_byID(Brand_Pentity.Pid); //品牌首页的父品牌
                if (Brand_PPentity != null)
                {
                    // Fixed 40×30 image tag for the top-level brand logo, placed in the navigation
                    // header.
                    Brand_Logo = "<img src=" + '"' + Brand_PPentity.Brand_Logo_Pic + '"' + " width=" + '"' + "40" + '"' + " height=" + '"' + "30" + '"' + " alt=" + '"' + "" + '"' + " />";
                }
            }

            //新闻报名页面//
            string s7 = "";
            string s8 = "";
            string str_jxs = "";
            string jxs_url = "";
            string Web_URL = "";
            string message = "";
            string tel_400 = "";
            string tel_400_tel = "";
            string fenzhi_Brand = "";
            string Weibo = "";
            string strBaoming_car = "";//车辆意向</option>
            string baoming_table = "";
            // The city id, color options and area options are read for both form variants.
            // Sele_Color_Select gets the fixed argument 24, and the area options are built from
            // the city id found for the configured Area_ID.
            string Sel_CityId = rep15.Sele_city_ID(config_entity.Area_ID);
            string strColor = rep16.Sele_Color_Select(24);
            string strArea_shengxia = rep15.Sele_Area_Select(Sel_CityId);
            // Company ids come back comma-separated, like car ids. A non-empty value selects the
            // inquiry form bound to the first company; otherwise the else branch builds the
            // general signup form.
            string str_Company_id = rep10.Get_Company_ID(Convert.ToInt32(strNews_ID));///新闻厂商id
            if (str_Company_id != "" && str_Company_id != null)
            {
                var stringToSplit = str_Company_id.ToString();
                string[] stringSeparators = new string[] { "," };
                string[] resultString;
                resultString = stringToSplit.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                Auto_Company_Info Company_entity = rep14.Sele_entity(Convert.ToInt32(resultString[0].ToString()));  //厂家实体
                // A missing picture path becomes empty, so the dealer image tag gets an empty src
                // instead of null.
                s8 = Company_entity.User_Pic_Path;
                if (s8 == null)
                {
                    s8 = "";
                }
                // s7 holds the first company id as text and fills the hidden Company_ID field of
                // the inquiry form.
                s7 = resultString[0].ToString();
                message = Company_entity.Company_Name;
                // There are three URL schemes. A company with If_Open uses Erji_Dns, then /dealer/
                // when Theme_ID is 4 and /vip/ otherwise. Without If_Open, the site's If_Domain
                // setting chooses between subdomain URLs and relative paths. In the If_Open case
                // Web_URL is the bare Erji_Dns, and only jxs_url carries the user path.
                if (Company_entity.If_Open == true)///判断网站是否开通  开通才有接口地址 
                {
                    Web_URL = Company_entity.Erji_Dns;
                    if (Company_entity.Theme_ID == 4)
                    {
                        jxs_url = Web_URL + "/dealer/" + Company_entity.User_ID + "/contact";
                    }
                    else
                    {
                        jxs_url = Web_URL + "/vip/" + Company_entity.User_ID + "/contact";
                    }
                }
                else
                {
                    if (config_entity.If_Domain == true)//开通独立域名转跳
                    {
                        if (Company_entity.Theme_ID == 4)
                        {
                            Web_URL = config_entity.Site_Domain.Replace("www.", "dealer.") + "/" + Company_entity.User_ID;
                            jxs_url = Web_URL + "/contact";
                        }
                        else
                        {
                            Web_URL = config_entity.Site_Domain.Replace("www.", "vip.") + "/" + Company_entity.User_ID;
                            jxs_url = Web_URL + "/contact";
                        }
                    }
                    else///不开独立域名转跳
                    {
                        // Without If_Domain, links are site-relative: User_ID 7 with Theme_ID 4
                        // gives /dealer/7 and /dealer/7/contact, and any other theme uses /vip/
                        // instead.
                        if (Company_entity.Theme_ID == 4)
                        {
                            Web_URL = "/dealer/" + Company_entity.User_ID;
                            jxs_url = Web_URL + "/contact";
                        }
                        else
                        {
                            Web_URL = "/vip/" + Company_entity.User_ID;
                            jxs_url = Web_URL + "/contact";
                        }
                    }
                }
                // This link is shown only in the navigation header, which is built only when the
                // article also has a car id.
                str_jxs = "推荐经销商：<a target=" + '"' + "_blank" + '"' + "  href=" + '"' + Web_URL + '"' + ">" + Company_entity.Company_Short_Name + "</a>";
                Weibo = Company_entity.Wei_Bo;
                if (Weibo == null)
                {
                    Weibo = "";
                }
                fenzhi_Brand = Company_entity.Address;
                // With If_400, the phone is the site's Site_400 number joined to the company's
                // Tel_400_1; otherwise it is the company's sales phone. tel_400 carries em-tag
                // markup for the header, and tel_400_tel is plain text for the dealer box.
                if (Company_entity.If_400 == true)
                {
                    tel_400_tel = config_entity.Site_400 + "转" + Company_entity.Tel_400_1;
                    tel_400 = "<em>" + config_entity.Site_400 + "</em><i>转</i><em>" + Company_entity.Tel_400_1 + "</em>";
                }
                else
                {
                    tel_400_tel = Company_entity.Xiao_Shou_Tel;
                    tel_400 = "<em>" + Company_entity.Xiao_Shou_Tel + "</em>";
                }
                // The company's brand select markup, built from the first company id, goes into
                // the car row ahead of a car_ID select that starts with one empty option.
                strBaoming_car = rep13.Sele_Company_Brand(Convert.ToInt32(resultString[0].ToString()));
                // Inquiry form posting to Order_server.ashx with hidden type "add" plus City_ID
                // and Company_ID. Its title joins Brand_Name2 and Brand_Name_html, which are empty
                // when no car is linked. The payment radios here are named Payment.
                baoming_table = "            <div class=" + '"' + "baoming_table" + '"' + "><div class=" + '"' + "title" + '"' + ">询问" + Brand_Name2 + "-" + Brand_Name_html + "最低价</div>" +
                "<form action=" + '"' + "/Server/Siteserver/Order_server.ashx" + '"' + " id=" + '"' + "baoming" + '"' + "><input id=" + '"' + "CreatePass" + '"' +
                " name=" + '"' + "CreatePass" + '"' + " type=" + '"' + "hidden" + '"' + "  value=" + '"' + "CreatePass" + '"' + " />" +
                " <input id=" + '"' + "type" + '"' + " name=" + '"' + "type" + '"' + " type=" + '"' + "hidden" + '"' + " value=" + '"' + "add" + '"' +
                " /><input id=" + '"' + "City_ID" + '"' + " name=" + '"' + "City_ID" + '"' + " type=" + '"' + "hidden" + '"' + " value=" + '"' + Sel_CityId + '"' + " /><input id=" + '"' + "Company_ID" + '"'
                + " name=" + '"' + "Company_ID" + '"' + " type=" + '"' + "hidden" + '"' + " value=" + '"' + s7 + '"' + " /><table width=" + '"' + "520" + '"' + " cellspacing=" + '"' + "0" + '"' + " cellpadding=" + '"' + "0" + '"' + " border=" + '"' + "0" + '"' + ">" +
                "<tbody><tr><td width=" + '"' + "80" + '"' + " height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">车型：</td><td colspan=" + '"' + "3" + '"' + ">" + strBaoming_car + "&nbsp;<select name=" + '"' + "car_ID" + '"' + " id=" + '"' + "car_ID" + '"' + " style=" + '"' + "width:277px;" + '"' + "  ><option value=" + '"' + '"' + ">≡ 请选择车型 ≡</option></select></td></tr>" +
                "<tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">真实姓名：</td><td width=" + '"' + "200" + '"' + " nowrap=" + '"' + "nowrap" + '"' + "><input type=" + '"' + "text" + '"' + " maxlength=" + '"' + "10" + '"' + " style=" + '"' + "height:20px; line-height:18px; width:110px; color:#666;" + '"' + " id=" + '"' + "name" + '"' + " name=" + '"' + "name" + '"' + " >&nbsp;&nbsp;<input checked=\"checked\" class=\"firstnone\" type=" + '"' + "radio" + '"' + " name=" + '"' + "sex" + '"' + " value=" + '"' + "0" + '"' + " />男&nbsp;<input type=" + '"' + "radio" + '"' + " class=" + '"' + "firstnone" + '"' + " name=" + '"' + "sex" + '"' + " value=" + '"' + "1" + '"' + " />女</td>" +
                "<td width=" + '"' + "80" + '"' + " align=" + '"' + "right" + '"' + ">意向颜色： </td><td><select name=" + '"' + "color" + '"' + " id=" + '"' + "color" + '"' + "  >" + strColor + "</select></td></tr>" +
                "<tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">联系手机：</td><td><input type=" + '"' + "text" + '"' + " style=" + '"' + "height:20px; line-height:18px; width:110px; color:#666;" + '"' + " maxlength=" + '"' + "20" + '"' + " id=" + '"' + "tel" + '"' + " name=" + '"' + "tel" + '"' + ">&nbsp;&nbsp;</td>" +
                "<td align=" + '"' + "right" + '"' + ">何时购车：</td><td nowrap=" + '"' + "nowrap" + '"' + "><select name=" + '"' + "orderBuyTime" + '"' + " id=" + '"' + "orderBuyTime" + '"' + " ><option value=" + '"' + "随时准备购买" + '"' + " selected=" + '"' + "selected" + '"' + ">随时准备购买</option>" +
                "<option value=" + '"' + "1个月之内" + '"' + ">1个月之内</option><option value=" + '"' + "1-3个月" + '"' + ">1-3个月</option>" +
                "<option value=" + '"' + "3-6个月" + '"' + ">3-6个月</option><option value=" + '"' + "6个月以上" + '"' + ">6个月以上</option><option value=" + '"' + "更晚" + '"' + ">更晚</option><option value=" + '"' + "没有计划" + '"' + ">没有计划</option></select></td></tr>" +
                "<tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">付款方式：</td><td><input checked=" + '"' + "checked" + '"' + " class=" + '"' + "firstnone" + '"' + " type=" + '"' + "radio" + '"' + " name=" + '"' + "Payment" + '"' + " value=" + '"' + "全款" + '"' + " />全款&nbsp;<input type=" + '"' + "radio" + '"' + " class=" + '"' + "firstnone" + '"' + " name=" + '"' + "Payment" + '"' + " value=" + '"' + "按揭" + '"' + " />按揭</td><td align=" + '"' + "right" + '"' + ">所在地区： </td><td><select id=" + '"' + "Area_id" + '"' + " name=" + '"' + "Area_id" + '"' + " >" + strArea_shengxia + "</select></td>" +
                "</tr><tr><td height=" + '"' + "40" + '"' + ">&nbsp;</td><td colspan=" + '"' + "3" + '"' + "><input name=" + '"' + "提交" + '"' + " type=" + '"' + "submit" + '"' + " class=" + '"' + "s_button" + '"' + " id=" + '"' + "baoming" + '"' + " value=" + '"' + "立刻询价" + '"' + "></td></tr>" +
                "</tbody></table></form></div>  ";
            }
            else
            {
                // Without a company, a brand select named Pid_bm is built. Entry 0 of
                // Sele_I_Tg_Brand is never printed; its slot becomes the selected prompt option. A
                // list of 5 items yields the prompt plus items 1 to 4, and an empty list yields a
                // select with no options.
                strBaoming_car = "<select id=" + '"' + "Pid_bm" + '"' + " class=" + '"' + "w150" + '"' + " name=" + '"' + "Pid_bm" + '"' + ">";
                List<SelectListItem> Brand = rep13.Sele_I_Tg_Brand();
                for (int i = 0; i < Brand.Count; i++)
                {
                    if (i == 0)
                    {
                        strBaoming_car = strBaoming_car + "<option value=" + '"' + '"' + " selected=" + '"' + "selected" + '"' + ">≡ 请选择品牌 ≡</option>";
                    }
                    else
                    {
                        strBaoming_car = strBaoming_car + "<option value=" + '"' + Brand[i].Value + '"' + ">" + Brand[i].Text + "</option>";
                    }
                }
                strBaoming_car = strBaoming_car + "</select>";
                // General signup form posting to the same handler with hidden type "BM_add". It
                // has no City_ID or Company_ID fields, and its payment radios are named payType
                // instead of Payment.
                baoming_table = "      <div class=" + '"' + "baoming_table" + '"' + "><div class=" + '"' + "title" + '"' + ">" + config_entity.Site_Name + "汽车团购报名表</div><form action=" + '"' + "/Server/Siteserver/Order_server.ashx" + '"' + " id=" + '"' + "baoming" + '"' + ">" +
                "<table width=" + '"' + "520" + '"' + " cellspacing=" + '"' + "0" + '"' + " cellpadding=" + '"' + "0" + '"' + " border=" + '"' + "0" + '"' + "> <input id=" + '"' + "CreatePass" + '"' + " name=" + '"' + "CreatePass" + '"' + " type=" + '"' + "hidden" + '"' + " value=" + '"' + "CreatePass" + '"' + " />" +
                " <input id=" + '"' + "type" + '"' + " name=" + '"' + "type" + '"' + " type=" + '"' + "hidden" + '"' + " value=" + '"' + "BM_add" + '"' + " />" +
                "<tbody><tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">车型：</td><td colspan=" + '"' + "3" + '"' + ">" + strBaoming_car + "&nbsp;<select name=" + '"' + "car_ID" + '"' + " id=" + '"' + "car_ID" + '"' + "><option value=" + '"' + '"' + ">≡ 请选择车型 ≡</option></select></td></tr>" +
                "<tr><td width=" + '"' + "80" + '"' + " height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">真实姓名：</td><td width=" + '"' + "200" + '"' + " nowrap=" + '"' + "nowrap" + '"' + "><input type=" + '"' + "text" + '"' + " maxlength=" + '"' + "10" + '"' + " style=" + '"' + "height:20px; line-height:18px; width:110px; color:#666;" + '"' + " id=" + '"' + "name" + '"' + " name=" + '"' + "name" + '"' + "/>&nbsp;&nbsp;" +
                "<input checked=\"checked\" class=\"firstnone\" type=" + '"' + "radio" + '"' + " name=" + '"' + "sex" + '"' + " value=" + '"' + "0" + '"' + " />男&nbsp;<input type=" + '"' + "radio" + '"' + " class=" + '"' + "firstnone" + '"' + " name=" + '"' + "sex" + '"' + " value=" + '"' + "1" + '"' + " />女</td>" +
                "<td width=" + '"' + "80" + '"' + " align=" + '"' + "right" + '"' + ">意向颜色： </td><td><select name=" + '"' + "color" + '"' + " id=" + '"' + "color" + '"' + " >" + strColor + "</select></td></tr>" +
                "<tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">联系手机：</td><td><input type=" + '"' + "text" + '"' + " style=" + '"' + "height:20px; line-height:18px; width:110px; color:#666;" + '"' + " maxlength=" + '"' + "20" + '"' + " id=" + '"' + "tel" + '"' + " name=" + '"' + "tel" + '"' + " />" +
                " &nbsp;&nbsp;</td><td align=" + '"' + "right" + '"' + ">何时购车：</td><td nowrap=" + '"' + "nowrap" + '"' + "><select name=" + '"' + "orderBuyTime" + '"' + " id=" + '"' + "orderBuyTime" + '"' + " >" +
                "<option value=" + '"' + "随时准备购买" + '"' + " selected=" + '"' + "selected" + '"' + ">随时准备购买</option><option value=" + '"' + "1个月之内" + '"' + ">1个月之内</option><option value=" + '"' + "1-3个月" + '"' + ">1-3个月</option><option value=" + '"' + "3-6个月" + '"' + ">3-6个月</option>" +
                "<option value=" + '"' + "6个月以上" + '"' + ">6个月以上</option><option value=" + '"' + "更晚" + '"' + ">更晚</option><option value=" + '"' + "没有计划" + '"' + ">没有计划</option></select></td></tr><tr><td height=" + '"' + "30" + '"' + " align=" + '"' + "right" + '"' + ">付款方式：</td><td>" +
                "<input checked=" + '"' + "checked" + '"' + " class=" + '"' + "firstnone" + '"' + " type=" + '"' + "radio" + '"' + " name=" + '"' + "payType" + '"' + " value=" + '"' + "全款" + '"' + " />全款&nbsp;<input type=" + '"' + "radio" + '"' + " class=" + '"' + "firstnone" + '"' + " name=" + '"' + "payType" + '"' + " value=" + '"' + "按揭" + '"' + " />按揭</td><td align=" + '"' + "right" + '"' + ">所在地区： </td><td><select id=" + '"' + "Area_id" + '"' + " name=" + '"' + "Area_id" + '"' + ">" + strArea_shengxia + "</select></td></tr><tr>" +
                "<td height=" + '"' + "40" + '"' + ">&nbsp;</td><td colspan=" + '"' + "3" + '"' + "><input name=" + '"' + "baoming" + '"' + " type=" + '"' + "submit" + '"' + " class=" + '"' + "s_button" + '"' + " id=" + '"' + "baoming3" + '"' + " value=" + '"' + "立刻报名" + '"' + " /></td></tr></tbody></table></form></div>";
            }
            //新闻报名页面结束//
            ////频道导航条//////////////
            string carnav_html = "";
            // Every navigation and side-box value stays empty without a car id, which removes
            // those sections from the page.
            string car_V_html = "";
            string jrpd = "";
            string cxtk = "";
            string jxs = "";
            string cssz = "";
            string wz = "";
            string ershou_list = "";
            string ershou_car_list = "";
            string car_News_info = "";
            if (car_ID != null && car_ID != "")
            {
                string tel_400_show = "";
                // The phone label appears only when a company supplied tel_400.
                if (tel_400 != "") { tel_400_show = "<span class=\"tel\">购车热线：</span>" + tel_400; }

                var stringToSplit = car_ID.ToString();
                string[] stringSeparators = new string[] { "," };
                string[] resultString;
                resultString = stringToSplit.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // Sele_Brand_Pid is applied to the first car id and then to that record's Pid.
                // Only brand_catr.Pid is used from the result, as the part before the underscore
                // in the photo list path.
                Auto_Car_Brand car_entity_p = rep13.Sele_Brand_Pid(Convert.ToInt32(resultString[0].ToString()));/// 当前车系 品牌 父品牌
                Auto_Car_Brand brand_catr = rep13.Sele_Brand_Pid(car_entity_p.Pid); //父级品牌

                // carnav_html is only the header prefix. The finished bar, with its links
                // appended, is car_V_html, and that is what fills the carnav_html token.
                carnav_html = "  <div class=\"carnav\"><div class=\"bnav_t\"><div class=\"tit_left\">" + "<div class=\"tit_leftname\"> " + Brand_Logo
                + "<h2>" + Brand_Name2 + "-" + Brand_Name_html + "</h2></div></div><div class=\"tit_right\">" + str_jxs + tel_400_show + "</span><span style=\"padding-left:15px;\" id=\"QQqun\">购车QQ群：" + config_entity.QQ_qun + "</span> </div></div><div class=\"clear\"></div><div class=\"snav\"><ul>";
                // With If_Domain, the links point to car. and photo. subdomains of Site_Domain;
                // otherwise they point to /car/ and /photo/ paths. Both branches set jrpd, cxtk,
                // jxs, cssz, wz and ershou_list, which are reused in the side box and in the
                // template tokens.
                if (config_entity.If_Domain == true)
                {
                    jrpd = config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString();
                    cxtk = (config_entity.Site_Domain).Replace("www.", "photo.") + "/list/" + brand_catr.Pid + "_" + resultString[0].ToString();
                    jxs = config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/company";
                    cssz = config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/config";
                    wz = config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/articles/0_1";
                    ershou_list = config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/ershou/mouren_1";
                    car_V_html = carnav_html + "<li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "\" target=\"_self\">车型首页</a></li><li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/company\" target=\"_self\">经销商</a></li>" +
                   "<li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/config\" target=\"_self\">参数配置</a></li><li><a href=\"" + config_entity.Site_Domain.Replace("www.", "photo.") + "/list/" + brand_catr.Pid + "_" + resultString[0].ToString() + "\" target=\"_blank\">图片</a></li>" +
                  "<li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/video\" target=\"_self\">视频</a></li><li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>" +
                  "<li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li><li><a href=\"" + config_entity.Site_Domain.Replace("www.", "car.") + "/" + resultString[0].ToString() + "/OnlineQA/1\" target=\"_self\" >问答</a></li>" +
                 "<li class=\"last\" target=\"_self\"><a href=\"" + config_entity.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                }
                else
                {
                    jrpd = "/car/" + resultString[0].ToString();
                    cxtk = "/photo/list/" + brand_catr.Pid + "_" + resultString[0].ToString();
                    jxs = "/car/" + resultString[0].ToString() + "/company";
                    cssz = "/car/" + resultString[0].ToString() + "/config";
                    wz = "/car/" + resultString[0].ToString() + "/articles/0_1";
                    ershou_list = "/car/" + resultString[0].ToString() + "/ershou/mouren_1";
                    car_V_html = carnav_html + "<li><a href=\"/car/" + resultString[0].ToString() + "\" target=\"_self\">频道首页</a></li><li><a href=\"/car/" + resultString[0].ToString() + "/company\" target=\"_self\">经销商</a></li>" +
                   "<li><a href=\"/car/" + resultString[0].ToString() + "/config\" target=\"_self\">参数配置</a></li><li><a href=\"/photo/list/" + brand_catr.Pid + "_" + resultString[0].ToString() + "\" target=\"_blank\">图片</a></li>" +
                  "<li><a href=\"/car/" + resultString[0].ToString() + "/video\" target=\"_self\">视频</a></li><li><a href=\"/car/" + resultString[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>" +
                  "<li><a href=\"/car/" + resultString[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li><li><a href=\"/car/" + resultString[0].ToString() + "/OnlineQA/1\" target=\"_self\" >有问必答</a></li>" +
                 "<li class=\"last\" target=\"_self\"><a href=\"" + config_entity.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                }
                //二手车列表
                List<Auto_2car> Auto_2car_entity = rep17.Get_Auto_2car_Car_ID_list(Convert.ToInt32(resultString[0].ToString()), 5);
                // Used cars for the first car id, fetched with the count argument 5. Each line
                // shows the price with the 万 suffix and links to Site_Domain plus Html_Path.
                for (int i = 0; i < Auto_2car_entity.Count; i++)
                {
                    ershou_car_list = ershou_car_list + "<li><span class=\"red\">" + Auto_2car_entity[i].Price + "万</span><a href='" + config_entity.Site_Domain + Auto_2car_entity[i].Html_Path + "' title='" + Auto_2car_entity[i].Title + "'>" + Auto_2car_entity[i].Title + "</a></li>";
                }




                // Side box holding the car image, the price range, Brand_Name2, 级别, the pailiang
                // result, a row of channel links, the related-article list and this car's used
                // cars. It fills the newsrightbox token.
                car_News_info = "<div class=\"news_right_box\"><div class=\"title\"><span><a href=\"" + jrpd + "\">进入车型频道>></a></span>" + Brand_Name_html + "</div>" +
                "<div class=\"ibox\"><dl class=\"che\"><dt><a href=\"" + jrpd + "\"><img height=\"90\" width=\"120\" alt=\"\" src=\"" + car_Logo + "\" /></a></dt><dd>指导价：<i>" + car_price + "</i></dd><dd>厂商：" + Brand_Name2 + "</dd><dd>级别：" + car_Type + "</dd><dd>发动机：" + car_fadongji + "</dd></dl>" +
                "<div class=\"clear\"></div><div class=\"tupian\"><a href=\"" + jrpd + "\">进入频道</a> | <a href=\"" + cxtk + "\">车型图库</a> | <a href=\"" + jxs + "\">经销商</a> | <a href=\"" + cssz + "\">详细参数</a></div>" +
                "<h2><span><a href=\"" + wz + "\">更多>></a></span>" + Brand_Name_html + "相关资讯</h2><ul class=\"newslist\">" + html + "</ul>" +
                "<h2><span><a href=\"" + ershou_list + "\">更多>></a></span>" + Brand_Name_html + "二手车</h2><ul class=\"newslist\">" + ershou_car_list + "</ul></div></div>";
            }
            ///频道导航条 结束
            ////新闻推荐经销商

            string news_dealer = "";
            // The dealer box exists only with a company id. It reuses the brand names from the car
            // block, which are empty when no car is linked, and uses Weibo as the follow link.
            if (str_Company_id != null && str_Company_id != "")
            {
                news_dealer = "      <div class=" + '"' + "news_dealer" + '"' + "><h3>" + Brand_Name2 + "  " + Brand_Name_html + " 经销商推荐</h3>" +
               "<div class=" + '"' + "left" + '"' + "><img src=" + '"' + s8 + '"' + " width=" + '"' + "50" + '"' + " height=" + '"' + "50" + '"' + " alt=" + '"' + "" + '"' + " /> <a target=" + '"' + "_blank" + '"' + " href=" + '"' + Web_URL + '"' + ">" + message + "</a> <br>" +
               "经销商地址：" + fenzhi_Brand + " [ <a  target=" + '"' + "_blank" + '"' + " href=" + '"' + jxs_url + '"' + " style=" + '"' + "font-size:12px;" + '"' + ">查看地图</a> ]<br>经销商电话：" + tel_400_tel + " " +
               "</div>" +
               "<div class=" + '"' + "right" + '"' + "><a href=" + '"' + Weibo + '"' + " target=" + '"' + "_blank" + '"' + "><img src=" + '"' + "/common/images/sina_weibo_gz.png" + '"' + " alt=" + '"' + "在新浪微博关注我们" + '"' + " style=" + '"' + "width:89px; height:24px; padding:0px; border:none;" + '"' + " /></a></div>" +
               "<div class=" + '"' + "clear" + '"' + "></div></div>    ";
            }

            /******泡泡圈资源***/
            string share_html = weibo_entity.share;
            string Guan_Zhu = weibo_entity.Guan_Zhu;
            string Disuss = weibo_entity.Disuss;

            //video_photos
            List<Auto_News> reslist_video_3 = rep3.Get_News_Video_tj_list(4);
            // Get_News_Video_tj_list(4) supplies the video items. A null or empty Pic_Path is
            // replaced in the loaded objects by the nopic image. Each image's src is blank.gif,
            // with the real path placed in data-original.
            string video_photoslist = "";
            for (int i = 0; i < reslist_video_3.Count; i++)
            {
                if (reslist_video_3[i].Pic_Path == null)
                {
                    reslist_video_3[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (reslist_video_3[i].Pic_Path == "")
                {
                    reslist_video_3[i].Pic_Path = "/Common/images/nopic.gif";
                }
                // If_Link keeps the stored Link_Url as is; otherwise Site_Domain is prefixed to
                // Link, the same rule used in the related-article lists.
                if (reslist_video_3[i].If_Link == true)
                {
                    video_photoslist = video_photoslist + "<li><div class=\"pic_bbg\"><a href=\"" + reslist_video_3[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + reslist_video_3[i].Pic_Path + "\"  title=\"" + reslist_video_3[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + reslist_video_3[i].Link_Url + "\" class=\"v_title\">" + reslist_video_3[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {

                    video_photoslist = video_photoslist + "<li><div class=\"pic_bbg\"><a href=\"" + config_entity.Site_Domain + reslist_video_3[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + reslist_video_3[i].Pic_Path + "\" title=\"" + reslist_video_3[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + config_entity.Site_Domain + reslist_video_3[i].Link + "\" class=\"v_title\">" + reslist_video_3[i].Item_Name_Duan + "</a> </li>";
                }
            }

            /////如果开通分站就相关栏目绑定分站（视频）
            string videourl = "";
            string ershouche = "";
            string tupianurl = "";
            string tgurl = "";
            string photourl = "";
            if (config_entity.If_Domain == true)
            {
                videourl = config_entity.Site_Domain.Replace("www.", "video.") + "/";
                ershouche = config_entity.Site_Domain.Replace("www.", "ershou.") + "/";
                tupianurl = config_entity.Site_Domain.Replace("www.", "tupian.") + "/";
                tgurl = config_entity.Site_Domain.Replace("www.", "tg.") + "/";
                photourl = config_entity.Site_Domain.Replace("www.", "photo.") + "/";
            }
            else
            {
                videourl = "/video/";
                ershouche = "/ershou/";
                tupianurl = "/tupian/";
                tgurl = "/tg/";
                photourl = "/photo/";
            }


            string photoslist_iPic = "";//论坛精彩图片
            // Forum pictures from Sele_bbs_Pic_Path(2), using the same If_Link rule, with Pic_Path
            // left as loaded.
            List<Auto_News> reslist_video_bbs_3 = rep3.Sele_bbs_Pic_Path(2);
            for (int i = 0; i < reslist_video_bbs_3.Count; i++)
            {
                if (reslist_video_bbs_3[i].If_Link == true)
                {
                    photoslist_iPic = photoslist_iPic + "<li><a class=\"photo\" href=\"" + reslist_video_bbs_3[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + reslist_video_bbs_3[i].Pic_Path + "\" alt=\"\" title=\"" + reslist_video_bbs_3[i].Item_Name_Duan + "\" /></a><a href=\"" + reslist_video_bbs_3[i].Link_Url + "\" class=\"v_title\">" + reslist_video_bbs_3[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {
                    photoslist_iPic = photoslist_iPic + "<li><a class=\"photo\" href=\"" + config_entity.Site_Domain + reslist_video_bbs_3[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + reslist_video_bbs_3[i].Pic_Path + "\" alt=\"\"  title=\"" + reslist_video_bbs_3[i].Item_Name_Duan + "\" /></a><a href=\"" + config_entity.Site_Domain + reslist_video_bbs_3[i].Link + "\" class=\"v_title\">" + reslist_video_bbs_3[i].Item_Name_Duan + "</a> </li>";

                }
            }
            string newslist_Bbs = "";//论坛热帖

            // Forum news from Sele_bbs(4), with a nopic fallback for Pic_Path and month-and-day
            // dates taken from Create_Time.
            List<Auto_News> re3 = rep3.Sele_bbs(4);///论坛资讯
            for (int i = 0; i < re3.Count; i++)
            {
                if (re3[i].Pic_Path == null)
                {
                    re3[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (re3[i].Pic_Path == "")
                {
                    re3[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (re3[i].If_Link == true)
                {
                    newslist_Bbs = newslist_Bbs + "<li><span class=note>" + re3[i].Create_Time.Month + "月" + re3[i].Create_Time.Day + "日</span><a href='" + re3[i].Link_Url + "' title='" + re3[i].Item_Name_Chang + "'>" + re3[i].Item_Name_Chang + "</a></li>";
                }
                else
                {
                    newslist_Bbs = newslist_Bbs + "<li><span class=note>" + re3[i].Create_Time.Month + "月" + re3[i].Create_Time.Day + "日</span><a href='" + config_entity.Site_Domain + re3[i].Link + "' title='" + re3[i].Item_Name_Chang + "'>" + re3[i].Item_Name_Chang + "</a></li>";
                }
            }

            string ershou_pic = "";//二手车图片推荐
            // Used-car pictures from Get_Auto_2car_list_good(true, 4); a null or empty Cover_Pic
            // falls back to nopic in the loaded objects.
            List<Auto_2car> re4 = rep17.Get_Auto_2car_list_good(true, 4);
            for (int i = 0; i < re4.Count; i++)
            {
                if (re4[i].Cover_Pic == null)
                {
                    re4[i].Cover_Pic = "/Common/images/nopic.gif";
                }
                if (re4[i].Cover_Pic == "")
                {
                    re4[i].Cover_Pic = "/Common/images/nopic.gif";
                }

                ershou_pic = ershou_pic + "<li><a class=\"photo\" href=\"" + config_entity.Site_Domain + re4[i].Html_Path + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + re4[i].Cover_Pic + "\" alt=\"" + re4[i].Title + "\" height=\"90\" width=\"120\" title=\"" + re4[i].Title + "\" /></a><a href=\"" + re4[i].Html_Path + "\" class=\"v_title\">" + re4[i].Title + "</a> </li>";

            }
            //二手车列表

            string ershou_list_ = "";
            // Site-wide used-car list with argument 5, filling car2_newslist. It is separate from
            // ershou_car_list, which holds only the article's car.
            List<Auto_2car> re5 = rep17.Get_Auto_2car_list(5);
            for (int i = 0; i < re5.Count; i++)
            {
                ershou_list_ = ershou_list_ + "<li><span class=\"red\">" + re5[i].Price + "万</span><a href='" + config_entity.Site_Domain + re5[i].Html_Path + "' title='" + re5[i].Title + "'>" + re5[i].Title + "</a></li>";
            }

            // Each Replace below rewrites the whole current string, so text inserted by one step
            // is searched by every later step; article text, ads, lists and forms can have later
            // tokens replaced inside them. A null new value removes its token, because
            // String.Replace treats it as empty, so a missing car id, keyword set or ad simply
            // drops out.
            string strManage = Pub.string_ReadFile("/Html_Model/xinwen_Shownews.cshtml");
            // CarID is replaced first, before any inserted text is in the page.
            strManage = strManage.Replace("CarID", car_ID);
            strManage = strManage.Replace("jrpd", jrpd);
            strManage = strManage.Replace("Brand_Name_html", Brand_Name_html);
            strManage = strManage.Replace("car_Logo", car_Logo);
            strManage = strManage.Replace("car_price", car_price);
            strManage = strManage.Replace("Brand_Name2", Brand_Name2);
            strManage = strManage.Replace("car_Type", car_Type);
            strManage = strManage.Replace("car_fadongji", car_fadongji);
            strManage = strManage.Replace("cxtk", cxtk);
            // Short tokens such as jxs, cssz and wz would match anywhere in the page text, so the
            // car tokens are replaced here, before any article text or ad is in the page.
            strManage = strManage.Replace("jxs", jxs);
            strManage = strManage.Replace("cssz", cssz);
            strManage = strManage.Replace("wz", wz);
            strManage = strManage.Replace("Advertising_all_Advertising1", Adver_entity.all_Advertising1);
            // News_Item_Name_Chang and config_Site_Name are each replaced twice. The second pass
            // only acts on copies of those tokens brought in by text inserted between the two
            // passes.
            strManage = strManage.Replace("News_Item_Name_Chang", news.Item_Name_Chang);
            strManage = strManage.Replace("config_Site_Name", config_entity.Site_Name);
            strManage = strManage.Replace("keywords_html", meta_keywords);
            strManage = strManage.Replace("description_html", meta_description);
            strManage = strManage.Replace("News_News_ID", news.News_ID.ToString());
            strManage = strManage.Replace("config_Site_Title", config_entity.Site_Title);
            strManage = strManage.Replace("config_Site_Domain", config_entity.Site_Domain);
            strManage = strManage.Replace("config_Site_Name", config_entity.Site_Name);
            strManage = strManage.Replace("News_Class_Pid_News_Class_Name", Pnewsclass.News_Class_Name);
            strManage = strManage.Replace("newslistUrl", newslistUrl);
            strManage = strManage.Replace("News_Class_Pid_News_Class_ID", Pnewsclass.News_Class_ID.ToString());
            strManage = strManage.Replace("News_Class_News_Class_ID", newsclass.News_Class_ID.ToString());
            strManage = strManage.Replace("News_Class_News_Class_Name", newsclass.News_Class_Name.ToString());
            // Token and variable names differ here. The carnav_html token takes car_V_html,
            // car_News_info takes html, ershou_list takes ershou_car_list, ershou_html takes the
            // ershou_list URL, and newsrightbox takes car_News_info.
            strManage = strManage.Replace("carnav_html", car_V_html);
            strManage = strManage.Replace("News_Item_Name_Chang", news.Item_Name_Chang);
            strManage = strManage.Replace("News_Create_Time_Year", news.Create_Time.Year.ToString());
            strManage = strManage.Replace("News_Create_Time_Month", news.Create_Time.Month.ToString());
            strManage = strManage.Replace("News_Create_Time_Day", news.Create_Time.Day.ToString());
            strManage = strManage.Replace("News_Source_Item", news.Source_Item);
            strManage = strManage.Replace("Advertising_news_Advertising3", Adver_entity.news_Advertising3);
            // The chosen body page enters the page here, so any token still pending further down
            // that also appears in the article text is replaced there as well.
            strManage = strManage.Replace("Memory_Html_info", ms);
            strManage = strManage.Replace("mypage_html", mypage_html);
            strManage = strManage.Replace("mypage_info", mypage_info);
            strManage = strManage.Replace("news_dealer", news_dealer);
            strManage = strManage.Replace("baoming_table", baoming_table);
            strManage = strManage.Replace("News_Author_Name", news.Author_Name);
            strManage = strManage.Replace("ershou_html", ershou_list);
            strManage = strManage.Replace("News_tj_info", html2);
            strManage = strManage.Replace("Guan_Zhu", Guan_Zhu);
            strManage = strManage.Replace("Disuss", Disuss);
            strManage = strManage.Replace("Advertising_news_Advertising4", Adver_entity.news_Advertising4);
            strManage = strManage.Replace("Advertising_news_Advertising1", Adver_entity.news_Advertising1);
            strManage = strManage.Replace("car_News_info", html);
            strManage = strManage.Replace("ershou_list", ershou_car_list);
            strManage = strManage.Replace("videourl", videourl);
            strManage = strManage.Replace("video_photoslist", video_photoslist);
            strManage = strManage.Replace("config_Site_Bbs_Url", config_entity.Site_Bbs_Url);
            strManage = strManage.Replace("photoslist_iPic", photoslist_iPic);
            strManage = strManage.Replace("newslist_Bbs", newslist_Bbs);
            strManage = strManage.Replace("ershouche", ershouche);
            strManage = strManage.Replace("car2_photoslist", ershou_pic);
            strManage = strManage.Replace("car2_newslist", ershou_list_);
            strManage = strManage.Replace("Advertising_news_Advertising2", Adver_entity.news_Advertising2);
            strManage = strManage.Replace("config_Site_Tel", config_entity.Site_Tel);
            strManage = strManage.Replace("config_QQ_qun", config_entity.QQ_qun);
            strManage = strManage.Replace("config_QQ_cyh", config_entity.QQ_cyh);
            strManage = strManage.Replace("config_Site_Copy_Right", config_entity.Site_Copy_Right);
            strManage = strManage.Replace("config_Site_Stat", config_entity.Site_Stat);
            strManage = strManage.Replace("newsrightbox", car_News_info);
            strManage = strManage.Replace("tupianurl", tupianurl);
            strManage = strManage.Replace("tgurl", tgurl);
            strManage = strManage.Replace("photourl", photourl);
            // share_html is inserted last, so the share markup is not searched for any token.
            strManage = strManage.Replace("share_html", share_html);

            // The assembled page is returned to the caller as a single string.
            return strManage;
        }
    }
}
