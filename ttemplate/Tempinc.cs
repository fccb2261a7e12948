/*
 * Expands template tags written as <%tag(...)%> inside a page string into rendered HTML. The
 * constructor fills a shared array of case-insensitive regexes: regex[0] finds whole tags, and the
 * others pull single settings out of a tag's body. Each tag found is stripped to its body by
 * Tag_Settings and routed by its table= value in Render_Tag to a Rep_label_News method, which gets
 * the whole regex array. The result then replaces the tag text in the page. When rendering throws,
 * the exception message takes the tag's place and the rest of the page is still processed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace ttemplate
{
    public class Tempinc
    {
        /// <summary>
        /// Only indices 0 to 13 are assigned, so slots 14 to 19 stay null for any handler that
        /// reads them.
        /// </summary>
        Regex[] regex = new Regex[20];

        public Tempinc()
		{
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;//控制匹配模式的枚举。
            //page%tag()%包含内容的标签
            regex[0] = new Regex(@"<%tag([\s\S]+?)%>", options);

            //table=表名
            regex[1] = new Regex(@"table=(\w+)", options);

            //order=排序字段和排序方式
            regex[2] = new Regex(@"order=([\w\s,]*)", options);

            //where=条件
            regex[3] = new Regex(@"where=([\w=<>'.\s]*)", options);

            //temp=指定模板
            regex[4] = new Regex(@"temp=([\w.]+)", options);

            //date类型字符串转换
            regex[5] = new Regex(@"datetype=(\w*)", options);

            //itemlen=标题长度
            regex[6] = new Regex(@"itemlen=(\w*)", options);

            //count=显示数量
            regex[7] = new Regex(@"count=([\w(,)]*)", options);

            //datediff=时间差异
            regex[8] = new Regex(@"datediff=([0-9]+)", options);

            //pic属性通常和date并列出现
            regex[9] = new Regex(@"pic=(\w+)", options);

            //classid=栏目列表
            regex[10] = new Regex(@"classid=([\w(,)]*)", options);

            //position_id广告位标签
            regex[11] = new Regex(@"Position_ID=(\w*)", options);

            //sumlen=截取数量
            regex[12] = new Regex(@"sumlen=(\w*)", options);

            //itemtype=Second 输出最近一次修改时间
            regex[13] = new Regex(@"itemtype=(\w+)", options);

        }

        private string Render_Tag(string str)
        {
            string sultstr = "";
            // An empty table name yields LableCommon's error text in place of rendered output.
            string tab = LableReg.Reg_table(regex[1], str);
            if (tab == "")
            { return LableCommon.GetErrMsg("table"); }

            // The name is lower-cased first, so "Auto_News" routes the same as "auto_news". A
            // table not listed here leaves sultstr empty, and the tag is replaced by nothing.
            switch (tab.ToLower())
            {
                case "auto_news":
                    sultstr = Rep_label_News.News(regex, str);
                    break;
                case "auto_special":
                    sultstr = Rep_label_News.news_zhuanti(regex,str);
                    break;
                case "auto_car_tg":
                    sultstr = Rep_label_News.news_huodong(regex, str);
                    break;
                case "auto_news_company":
                    sultstr = Rep_label_News.news_company(regex, str);
                    break;
                case "auto_company_hr":
                    sultstr = Rep_label_News.company_job(regex, str);
                    break;
                case "auto_friend_link":
                    sultstr = Rep_label_News.news_friend(regex, str);
                    break;
                case "auto_2car":
                    sultstr = Rep_label_News.ershou(regex, str);
                    break;
                case "auto_company_info":
                    sultstr = Rep_label_News.company(regex, str);
                    break;
                case "auto_car_price":
                    sultstr = Rep_label_News.company_price(regex, str);
                    break;
                case "auto_zulin_price":
                    sultstr = Rep_label_News.zulin_price(regex, str);
                    break;
                case "auto_car_brand":
                    sultstr = Rep_label_News.brand(regex, str);
                    break;
                case "2car_company":
                    sultstr = Rep_label_News.company_2car(regex, str);
                    break;
            }
            return sultstr;
        }
       
        /// <summary>
        /// Delegates straight to Hope_htmlAll and, unlike Hope_HtmlResult1, does no "tap"
        /// rewriting.
        /// </summary>
        public string Hope_HtmlResult(string str)
        {
            return Hope_htmlAll(str);
        }
        
        /// <summary>
        /// asp.net分页处理
        /// </summary>
        public string Hope_HtmlResult1(string str)
        {
            string sultpstr = "";
            // This rewrites every "tap" in the whole input, not only inside tags, so
            // "<%tap(...)%>" is then treated as a tag.
            str =str.Replace("tap","tag");
            sultpstr = str;
            
            try
            {

                // Matches are taken from str while replacements go into sultpstr. Because Replace
                // swaps every occurrence, a tag that appears twice is rendered by the first match,
                // and the second match finds nothing left to replace.
                foreach (Match m in regex[0].Matches(str))
                {
                    sultpstr = sultpstr.Replace(m.Groups[0].ToString(), Render_Tag_Or_Error(Tag_Settings(m.Groups[0].ToString())));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sultpstr;
        }

        private string Hope_htmlAll(string str)
        {
            string sultpstr = "";
            sultpstr = str;
            string fstr = "";

            try
            {
                foreach (Match m in regex[0].Matches(sultpstr))
                {
                    // Each tag is followed by '&', so two tags A and B give "A&B&". Splitting that
                    // yields ["A","B",""], which is why the loop below stops at Length - 1.
                    fstr = fstr + m.Groups[0].ToString() + "&";
                }
                  
                string[] sl = fstr.Split('&');
                
                for (int i = 0; i < sl.Length - 1; i++)
                {
                    sultpstr = sultpstr.Replace(sl[i], Render_Tag_Or_Error(Tag_Settings(sl[i].ToString())));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sultpstr;
        }

        private string Tag_Settings(string str)
        {
           
            // Strips the markers, so "<%tag(table=auto_news count=5)%>" becomes "table=auto_news
            // count=5" for the setting regexes.
            str = str.Replace("<%tag(", "").Replace(")%>", "");
                      
            return str;
        }

        private string Render_Tag_Or_Error(string str)
        {
            string sult = "";
            
            try
            {
                sult = Render_Tag(str);
            }
            catch (Exception ex)
            {
                // Catching here keeps one failing tag from aborting the replacement of the others.
                sult = ex.Message.ToString();
            }
            return sult;
        }

    }
}
