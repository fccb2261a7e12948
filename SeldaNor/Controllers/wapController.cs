/*
 * Serves the mobile pages of a car and driving-school portal. Most GET actions load entities
 * through the repository fields, put the site config and the current template value into ViewData,
 * and often build HTML fragments with StringBuilder before returning a Razor view. The POST
 * actions check an anti-forgery token, save sign-ups, price inquiries, group-buy registrations or
 * messages, and answer with a status JSON. Many GET actions take an underscore-separated id that
 * they split into positional IDs and page numbers, so links built in one action must keep the
 * segment order the target action reads. Pages use the "Cachezidingyi" output-cache profile, and
 * the index and article pages also keep data in HttpRuntime.Cache under string keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Text;
using DoMain.Repository;
using DoMain.Models;

namespace SeldaNor.Controllers
{
    public class wapController : Controller
    {
        /// <summary>
        /// ASP.NET MVC creates a new controller for each request, so each request gets its own set
        /// of these repository instances. objnewscar and objcar are two separate instances of the
        /// same repository type: carnews uses the first and newshow the second.
        /// </summary>
        private Rep_Auto_News_Class objnewclass = new Rep_Auto_News_Class();
        private Rep_Auto_News_Main objmain = new Rep_Auto_News_Main();
        private Rep_Auto_Sys_Wei_Bo objweibo = new Rep_Auto_Sys_Wei_Bo();
        private Rep_Auto_News objnews = new Rep_Auto_News();
        private Rep_template_cur objtempcur = new Rep_template_cur();
        private Rep_Auto_Car_Tg objtg = new Rep_Auto_Car_Tg();
        private Rep_Auto_I_Tg_BM objitgbm = new Rep_Auto_I_Tg_BM();
        private Rep_Auto_Area objArea = new Rep_Auto_Area();
        private Rep_Auto_Public objpublic = new Rep_Auto_Public();
        private Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        private Rep_Auto_Can_Shu objcanshu = new Rep_Auto_Can_Shu();
        private Rep_Auto_Car_Tg_BM objbm = new Rep_Auto_Car_Tg_BM();
        private Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        private Rep_Auto_News_Car objnewscar = new Rep_Auto_News_Car();
        private Rep_Auto_Order objorder = new Rep_Auto_Order();
        private Rep_Auto_Person objperson = new Rep_Auto_Person();
        private Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        private Rep_Auto_Car_Price objprice = new Rep_Auto_Car_Price();
        private Rep_Auto_Photo objphoto = new Rep_Auto_Photo();
        private Rep_Auto_News_Car objcar = new Rep_Auto_News_Car();
        private Rep_Auto_News_Company objnewscompany = new Rep_Auto_News_Company();
        private Rep_Auto_Class objclass = new Rep_Auto_Class();
        private Rep_Auto_Login objlogin = new Rep_Auto_Login();
        private Rep_Auto_Xue_Che_Price objxuecheprice = new Rep_Auto_Xue_Che_Price();
        private Rep_Auto_Xue_Che_BM objxuechebm = new Rep_Auto_Xue_Che_BM();

        //我要报名
        [ValidateAntiForgeryToken]
        public JsonResult add_xueche_order()
        {
            // Builds a driving-school sign-up from the posted form with State 0 and the current
            // time. Company_ID becomes the record's User_ID, and Price_ID ties the record to the
            // package shown on jiaxiao_baoming. Convert.ToInt32 turns a missing (null) field into
            // 0 but throws FormatException on non-numeric text, so a malformed price or ID ends
            // the request with an exception instead of the "n" response.
            int UID = Convert.ToInt32(Request["Company_ID"]);
            DoMain.Models.Auto_Sys_Config config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            Auto_Xue_Che_BM model = new Auto_Xue_Che_BM();
            model.Create_Time = DateTime.Now.ToLocalTime();
            model.State = 0;
            model.price = Convert.ToInt32(Request["price"]);
            model.price_type = Request["price_type"];
            model.Tel = Request["tel"];
            model.title = Request["title"];
            model.User_ID = Convert.ToInt32(Request["Company_ID"]);
            model.Price_ID = Convert.ToInt32(Request["Price_ID"]);
            model.User_Name = Request["name"];
            // Add reports success as a bool, and that bool alone picks between the two replies.
            if (objxuechebm.Add(model))
            {
                // Json(string) serializes the string that is already formatted, so the client
                // receives a JSON string literal. The content of that literal is itself JSON with
                // "info" and "status" ("y" on success, "n" on failure), and the client must parse
                // it a second time. Every POST action in this controller answers in this shape.
                return Json("{\"info\":\"恭喜您已成功提交信息，驾校将会尽快与您联系！\",\"status\":\"y\"}");
            }
            else
            {

                return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
        }

        //驾校报名页
        public ActionResult jiaxiao_baoming(int id)
        {
            // Sign-up page for one driving-school price package. id is the Price_ID that the links
            // built in jiaxiao point to, and the package becomes the view model. get_cur("0")
            // supplies the template value that nearly every action passes on as
            // ViewData["template"].
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;

           Auto_Xue_Che_Price price= objxuecheprice.Get_Entity(id);
            

            return View(price);
        }

        //驾校详情页
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult jiaxiao(int id)
        {
            // The action is output-cached, so this body, including the view-counter update, runs
            // only when the cache holds no entry for the request. The counter therefore grows on
            // cache misses, not on every visit. The same holds for each cached action below that
            // calls Update_Dealer_Views.
            objinfo.Update_Dealer_Views(id);
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;
            // The company is resolved in steps: company, then its login record through User_ID,
            // then the class entity named by the login's User_Type. The id must name a company
            // whose login record exists, because the next two lookups read members of these
            // results directly.
            var entity = objinfo.Sele_entity(id);
            var user_login = objlogin.Sele_by_ID(entity.User_ID);
            var type = objclass.Get_Entity(user_login.User_Type);
            ViewData["type"] = type;

            // The news list and the first page of dealer messages are keyed by the company id.
            // message_count is the total the view needs to size its message paging.
            ViewData["list_news"] = objnews.Get_News(3, id.ToString(), true);
            ViewData["list_message"] = objmessage.Dealer_Message(id, 1);
            ViewData["message_count"] = objmessage.Get_Count_All(id);
            //商家报价
            List<Auto_Xue_Che_Price> list = new List<Auto_Xue_Che_Price>();
            // Each price package becomes a dl block whose image, title and sign-up link all point
            // to jiaxiao_baoming/{Price_ID} under mSite_Domain, with the price and licence type in
            // the text. The concatenated markup is handed to the view through ViewData["html"].
            list=objxuecheprice.sele_all_list(id);
            StringBuilder sb = new StringBuilder();
            sb.Append("<ul>");
            foreach (var item in list)
            {
                sb.Append("<dl><dt><a href=\"" + config.mSite_Domain + "/wap/jiaxiao_baoming/" + item.Price_ID.ToString() + "\"><img src=\"" + item.pic_path + "\"></a></dt><dd><a href=\"" + config.mSite_Domain + "/wap/jiaxiao_baoming/" + item.Price_ID.ToString() + "\"><h2>" + item.Title + "</h2><p>价格:" + item.Price
                    + "元</br>驾照类型:" + item.price_type + "</p></a></dd><div class=\"dealer_ask\"><a href=\"" + config.mSite_Domain + "/wap/jiaxiao_baoming/"
                   + item.Price_ID.ToString() + "\">我要报名</a></div></dl>");
            }
            sb.Append("<ul>");
            ViewData["html"] = sb.ToString();

            return View(entity);
        }

        //商家列表页
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult shangjia_list(string id)
        {
            // id has the form "classId_page". For example, "8_2" selects class 8 and page 2. Both
            // segments must exist and be numeric, otherwise indexing str[1] or Convert.ToInt32
            // throws before anything is rendered.
            string[] str = id.Split('_');
           var config= DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            var typemd= objclass.Get_Entity(Convert.ToInt32(str[0]));
            // When no class matches, as with a class segment of 0, the heading falls back to the
            // "unlimited" label instead of a class name.
            if (typemd == null)
            {
                ViewData["type_name"] = "不限";
            }
            else
            {
                ViewData["type_name"] = typemd.Item_Name;
            }
            // The filter links are the children of class 4, minus three fixed class IDs. Each link
            // goes back to this action at page 1 of that class, so switching class resets paging.
            List<Auto_Class> list_class = objclass.Select_By_Pid(4);


            StringBuilder sb = new StringBuilder();

            foreach (var md in list_class)
            {
                if (md.Class_ID != 6 && md.Class_ID != 5&&md.Class_ID!=7)
                {
                    sb.Append("<p><a href=\"" + config.mSite_Domain + "/wap/shangjia_list/" + md.Class_ID.ToString() + "_1\" class=\"on\" >" + md.Item_Name + "</a></p>");
                }
            }

            ViewData["html"] = sb.ToString();


            List<Auto_Company_Info> ls = new List<Auto_Company_Info>();

            int page = Convert.ToInt32(str[1]);
            int int_count = 0;
            ViewData["page"] = str[1];
            ViewData["str"] = id;
            
            //根据驾校类型查
            ls = objinfo.Sele_entity_User_Type_wap(Convert.ToInt32(str[1]), out int_count, Convert.ToInt32(str[0]));
            double d1 = Convert.ToDouble(int_count) / 10;
            int page1 = Convert.ToInt32(Math.Ceiling(d1));
            ViewData["allpage"] = page1;
            ViewData["allcount"] = int_count;
            return View(ls);
        }


        //商家详情页
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult shangjia(int id)
        {
            // Dealer detail page. It loads the same data as jiaxiao but has no price-package list.
            // The view counter again moves only on output-cache misses, and the id must name a
            // company with an existing login record.
            objinfo.Update_Dealer_Views(id);
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;
            var entity = objinfo.Sele_entity(id);
            var user_login = objlogin.Sele_by_ID(entity.User_ID);
            var type = objclass.Get_Entity(user_login.User_Type);
            ViewData["type"] = type;

            ViewData["list_news"] = objnews.Get_News(3, id.ToString(), true);
            ViewData["list_message"] = objmessage.Dealer_Message(id, 1);
            ViewData["message_count"] = objmessage.Get_Count_All(id);
            return View(entity);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult Index()
        {
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            // The whole index data set is kept as one Wap_Index_Data object under "mindex". On a
            // hit, each member is copied into the same ViewData key the miss branch sets. When a
            // section is added, both branches must be updated together.
            if (System.Web.HttpRuntime.Cache["mindex"] != null)
            {
                var md = (Wap_Index_Data)System.Web.HttpRuntime.Cache["mindex"];
                ViewData["config"] = md.config;
                ViewData["template"] = md.cur;
                var list_news_class_pid = md.list_news_class_pid;
                ViewData["list_news_toutiao"] = md.list_news_toutiao;

                ViewData["list_news_futoutiao"] = md.list_news_futoutiao;
                ViewData["Auto_News_jiao_dian"] = md.Auto_News_jiao_dian;
                ViewData["list_hangqing"] = md.list_hangqing;
                ViewData["list_zixun"] = md.list_zixun;
                ViewData["list_gouche"] = md.list_gouche;
                ViewData["list_yongche"] = md.list_yongche;
                ViewData["list_company"] = md.list_company;
                ViewData["list_huodong"] = md.list_huodong;
                ViewData["list_brand_pid"] = md.list_brand_pid;
                ViewData["list_brand"] = md.list_brand;
                ViewData["list_info"] = md.list_info;

                // The hit branch names the view path explicitly, while the miss branch returns
                // View() and lets MVC find the view by action name.
                return View("~/views/wap/index.cshtml");
            }
            else
            {

                Wap_Index_Data md = new Wap_Index_Data();
                // For up to 8 top companies, the Brand field holds a comma-separated list of brand
                // IDs. It is overwritten with the names of their first-level parent brands, each
                // parent added once and joined without a separator. For example, "12,15,20", where
                // 12 and 15 share a parent, yields two names. Empty pieces, such as the one after
                // a trailing comma, are skipped.
                md.list_info = objinfo.Sele_entity_if_top_wap(8, true);
                foreach (var item in md.list_info)
                {
                    string[] Brand_list = new string[] { };

                    if (item.Brand != null)
                    {
                        Brand_list = item.Brand.Split(new char[] { ',' });

                    }
                    string cur_brand = "";
                    List<Auto_Car_Brand> ls = new List<Auto_Car_Brand>();
                    foreach (string str in Brand_list)
                    {
                        if (str != "")
                        {
                            var Brand = objbrand.get_first_brand_by_second_pid(Convert.ToInt32(str));

                            // Parents are deduplicated by Brand_ID against the ones already
                            // collected for this company. Two brands under the same parent
                            // therefore add its name only once.
                            if (ls.Where(c => c.Brand_ID == Brand.Brand_ID).Count() == 0)
                            {
                                cur_brand += Brand.Brand_Name;
                                ls.Add(Brand);
                            }
                        }
                    }
                    // The assignment goes to the first company in the list with this User_ID,
                    // which is the current item whenever User_IDs in the list are distinct. These
                    // objects are then stored in the cache, so later hits render the names, not
                    // the IDs.
                    md.list_info.Where(c => c.User_ID == item.User_ID).FirstOrDefault().Brand = cur_brand;

                }
                ViewData["list_info"] = md.list_info;
                ViewData["config"] = config;
                md.config = config;
                // The template value is kept in md.cur, so a cache hit can fill
                // ViewData["template"] without calling get_cur.
                var cur = objtempcur.get_cur("0");
                ViewData["template"] = cur.value;
                md.config = config;
                md.cur = cur.value;
                md.list_news_class_pid = objnewclass.Sele_Auto_News_Class_Pid(0);

                // Each section is fetched once, stored on md and also put into ViewData, so the
                // request that builds the cache renders the full page itself. The numeric
                // arguments choose positions, classes and counts inside the repositories.
                md.list_news_toutiao = objnews.Sele_News_By_Position_ID_No_Jiaodian(2, 1);
                ViewData["list_news_toutiao"] = md.list_news_toutiao;

                md.list_news_futoutiao = objnews.Sele_News_By_Position_ID_No_Jiaodian(3, 4).ToList();
                ViewData["list_news_futoutiao"] = md.list_news_futoutiao;

                md.Auto_News_jiao_dian = objnews.Sele_News_By_Position_ID(1, 6);
                ViewData["Auto_News_jiao_dian"] = md.Auto_News_jiao_dian;

                md.list_hangqing = objnews.Sele_Index_News_skip(5, 23, true, 0);
                ViewData["list_hangqing"] = md.list_hangqing;
                md.list_zixun = objnews.Sele_News_By_Class_Pid(10, 6);
                ViewData["list_zixun"] = md.list_zixun;
                md.list_gouche = objnews.Sele_News_By_Class_Pid(10, 21);
                ViewData["list_gouche"] = md.list_gouche;

                md.list_yongche = objnews.Sele_News_By_Class_Pid(10, 22);
                ViewData["list_yongche"] = md.list_yongche;

                md.list_company = objnews.Sele_News_By_Class_Pid(10, 14);
                ViewData["list_company"] = md.list_company;

                md.list_huodong = objtg.Auto_Car_Tg_list(10);
                ViewData["list_huodong"] = md.list_huodong;
                md.list_brand_pid = objbrand.sele_by_if_good(0, 11);
                ViewData["list_brand_pid"] = md.list_brand_pid;
                md.list_brand = objbrand.sele_by_if_good(2, 12);
                ViewData["list_brand"] = md.list_brand;
                // Insert with only a key and value sets no expiration or dependency. The data
                // stays until the cache evicts it or the application restarts, so edited news,
                // brands or companies appear on the mobile index only after that. Removing the
                // "mindex" key forces a rebuild on the next request.
                System.Web.HttpRuntime.Cache.Insert("mindex", md);

                return View();

            }


        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult plist(int id)
        {

            // Builds the overview page for a news class: for each child class it writes a block
            // with that class's articles and a "more" link to list/{classId}/1/. Articles flagged
            // If_Link point to their own Link_Url with a slash appended. All other articles point
            // to newshow/{News_ID}/ under mSite_Domain.
            Auto_News_Class cur_class = objnewclass.Sele_News_Class_By_ID(id);
            ViewData["Auto_News_Class"] = cur_class;
            List<Auto_News_Class> list = objnewclass.Sele_Auto_News_Class_Rank(id);

            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            StringBuilder sb = new StringBuilder();
            foreach (var item in list)
            {
                sb.Append("<div class=\"newsb\"><div class=\"navtit\"><a>" + item.News_Class_Name + "</a></div><ul>");

                var temp = objnews.Get_News_Class(10, item.News_Class_ID);
                foreach (var item1 in temp)
                {
                    if (item1.If_Link)
                    {
                        sb.Append(" <li><a href=\"" + item1.Link_Url + "/\"><span>" + item1.Item_Name_Duan + "</span><img src=\"" + config.mSite_Domain + "/common/wap/images/ico_next.gif\"></a></li>");
                    }
                    else
                    {
                        sb.Append(" <li><a href=\"" + config.mSite_Domain + "/wap/newshow/" + item1.News_ID + "/\"><span>" + item1.Item_Name_Duan + "</span><img src=\"" + config.mSite_Domain + "/common/wap/images/ico_next.gif\"></a></li>");
                    }
                }

                sb.Append(" <div class=\"moreline\"> <a href=\"" + config.mSite_Domain + "/wap/list/" + item.News_Class_ID + "/1/" + "\"><span>" + item.News_Class_Name + "</span><img src=\"" + config.mSite_Domain + "/common/wap/images/ico_more.gif\"></a></div></ul></div>");

            }

            ViewData["html"] = sb.ToString();
            // Here config is the view model rather than a ViewData entry, so this view reads
            // mSite_Domain from its model.
            return View(config);

        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult footer()
        {
            return View();
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult list(int id, int page)
        {


            // Paged article list for one class. The class must exist and its Pid must resolve to a
            // class too, because the parent's News_Class_Name is read without a check.
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            var site = DoMain.DB_Context.DbSessionFactory.Get_Config();
            Auto_News_Class cur_class = objnewclass.Sele_News_Class_By_ID(id);
            Auto_News_Class pid_class = objnewclass.Sele_News_Class_By_ID(cur_class.Pid);
            Auto_News_Class pid_class1 = objnewclass.Sele_News_Class_By_ID(cur_class.Pid);

            ViewData["Auto_News_Class"] = cur_class;
            ViewData["pid_name"] = pid_class.News_Class_Name;
            ViewData["site"] = site;
            ViewData["allpage"] = 1;
            // allpage starts at 1 and is replaced by the ceiling of count / 30 only when the class
            // has articles, so an empty class still shows one page. For example, 61 articles give
            // 2.03, which rounds up to 3 pages.
            int news_count = objnews.Get_News_Count(Convert.ToString(id));
            if (news_count != 0)
            {
                double d1 = Convert.ToDouble(news_count) / 30;
                int page1 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page1;
            }

            ViewData["page"] = page;
            StringBuilder sb = new StringBuilder();
            // The navigation lists the top-level classes (those with parent 0) except four fixed
            // IDs, each linking to its plist overview.
            var ls_pid = objnewclass.Sele_Auto_News_Class_Pid(0);
            foreach (var item in ls_pid)
            {
                if (item.News_Class_ID != 12 && item.News_Class_ID != 10 && item.News_Class_ID != 67 && item.News_Class_ID != 58)
                {
                    sb.Append(" <li><a href=\"" + site.mSite_Domain + "/wap/plist/" + item.News_Class_ID + "/\">" + item.News_Class_Name + "</a></li>");
                }
            }

            ViewData["list"] = sb.ToString();

            List<Auto_News> ls = new List<Auto_News>();
            // The page number goes to the repository unchanged, and the repository does the paging
            // for this class.
            ls = objnews.Sele_Page_By_News_Class_ID(id, page);
            return View(ls);

        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult newshow(string id)
        {
            // id is either "articleId" or "articleId_page". For example, "123" shows page 1 of
            // article 123 and "123_2" shows page 2. Only the first two underscore segments are
            // read.
            int news_id = 0;
            int page = 1;
            if (id.IndexOf('_') >= 0)
            {
                news_id = Convert.ToInt32(id.Split('_')[0]);
                page = Convert.ToInt32(id.Split('_')[1]);
            }
            else
            {
                news_id = Convert.ToInt32(id);
            }


            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;

            Auto_News entity = new Auto_News();
            // The article entity is cached under "news_{id}" with a 30-minute sliding expiration,
            // so any read within 30 minutes of the last one keeps it alive.
            if (System.Web.HttpRuntime.Cache["news_" + news_id] != null)
            {
                entity = (Auto_News)System.Web.HttpRuntime.Cache["news_" + news_id];
            }
            else
            {
                entity = objnews.Sele_entity_by_ID(news_id);

                System.Web.HttpRuntime.Cache.Insert("news_" + news_id, entity, null,
                                      System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromMinutes(30));
            }

            Auto_News_Class auto_news_class = objnewclass.Sele_News_Class_By_ID(entity.News_Class_Pid);
            var site = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["site"] = site;

            //获取分页主信息
            if (System.Web.HttpRuntime.Cache["news_main_" + news_id + "_" + page] == null)
            {
                Auto_News_Main main = objmain.Get_Entity(news_id);

                string[] News_Html = (main.News_Html).Split(new string[] { "_ueditor_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i <= News_Html.Length; i++)
                {
                    System.Web.HttpRuntime.Cache.Insert("news_main_" + news_id + "_" + i, News_Html[i - 1], null,
                                     System.Web.Caching.Cache.NoAbsoluteExpiration,
                   TimeSpan.FromMinutes(30));
                }
                //获取总页数
                System.Web.HttpRuntime.Cache.Insert("all_page_count_" + news_id, News_Html.Length, null,
                                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                    TimeSpan.FromMinutes(30));
                ViewData["all_page"] = News_Html.Length;
                // The requested page is read back from the cache after filling it. A page number
                // above the piece count finds no entry, and Convert.ToString(null) turns that into
                // an empty string rather than throwing.
                ViewData["html"] = Convert.ToString(System.Web.HttpRuntime.Cache["news_main_" + news_id + "_" + page]);
            }
            else
            {
                // On this path all_page is passed as a string, while the branch above passes an
                // int, so the view receives either type.
                ViewData["html"] = System.Web.HttpRuntime.Cache["news_main_" + news_id + "_" + page].ToString();
                ViewData["all_page"] = System.Web.HttpRuntime.Cache["all_page_count_" + news_id].ToString();
            }
            ViewData["page"] = page;
            // The Wei_Bo settings record supplies the discussion and share snippets the article
            // view embeds.
            Auto_Sys_Wei_Bo md = objweibo.Sele();


            // pid_class is looked up by the article's own News_Class_ID and drives the hot list.
            // auto_news_class comes from News_Class_Pid and only provides the name shown as
            // pid_Class_Name.
            Auto_News_Class pid_class = objnewclass.Sele_News_Class_By_ID(entity.News_Class_ID);
            ViewData["discuss"] = md.Disuss;
            ViewData["share"] = md.share;
            ViewData["pid_Class_Name"] = auto_news_class.News_Class_Name;

            var hot = objnews.Get_News_Class(5, pid_class.News_Class_ID);
            StringBuilder sb = new StringBuilder();
            foreach (var item in hot)
            {
                // The hot-article links are site-relative, without mSite_Domain, unlike the other
                // links in this action.
                sb.Append("<li><a href=\"/wap/newshow/" + item.News_ID + "/\">" + item.Item_Name_Duan + "</a></li>");
            }
            ViewData["hotnews"] = sb.ToString();

            // If the article is linked to a company, two dealer blocks with name, phone and
            // buttons are built. With a linked car model, the inquiry link is
            // car_ask/{firstLevelBrand}_{carId}_0_{userId}/. Without one, it is
            // car_ask/0_0_0_{userId}/. Otherwise both entries are empty strings, so the view can
            // print them unconditionally.
            var news_company = objnewscompany.Get_Entity(entity.News_ID);
            if (news_company != null)
            {
                Auto_Company_Info company_info = objinfo.Sele_entity(news_company.Company_ID);
                Auto_News_Car cur_car = objcar.get_one(entity.News_ID);
                if (cur_car != null)
                {
                    Auto_Car_Brand cur_brand = objbrand.Get_Entity(cur_car.Car_ID);
                    // get_first_brand_by_second_pid is given the car's Pid. Its Brand_ID fills the
                    // first segment of car_ask, the segment car_ask reads as pbrand.
                    Auto_Car_Brand pbrand = objbrand.get_first_brand_by_second_pid(cur_brand.Pid);
                    ViewData["company_info2"] = "<div class=\"vipcon\"><p>商家名称：<span><a href=\"" + site.mSite_Domain + "/wap/vip/" + news_company.Company_ID + "/" + "\">" + company_info.Company_Name + "</a></span></p><p>咨询电话：<b class=\"f_red\"><a class=\"news_buy_tel\" href=\"tel:" + company_info.Xiao_Shou_Tel + "\">" + company_info.Xiao_Shou_Tel + "</a></b></p><p>地址：" + company_info.Address + "</p><div class=\"vipbtn\"><a href=\"" + site.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + cur_car.Car_ID + "_0_" + company_info.User_ID + "/\">在线询价</a><a href=\"" + site.mSite_Domain + "/wap/tg_baoming/0_0_0/\">团购</a></div></div>";
                    ViewData["company_info1"] = "<div class=\"news_buy\"><div class=\"news_buy_4s\"><a href=\"" + site.mSite_Domain + "/wap/vip/" + company_info.User_ID + "/\" target=\"_blank\">" + company_info.Company_Name + "</a></div><div class=\"news_buy_tel\">销售热线：" + company_info.Xiao_Shou_Tel + "</div><div class=\"news_buy_btn\"><a href=\"" + site.mSite_Domain + "/wap/tg_baoming/0_0_0\" class=\"sub\">团购报名</a><a href=\"" + site.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + cur_car.Car_ID + "_0_" + company_info.User_ID + "/\" class=\"ask\">在线询价</a></div></div>";
                }
                else
                {
                    ViewData["company_info2"] = "<div class=\"vipcon\"><p>商家名称：<span><a href=\"" + site.mSite_Domain + "/wap/vip/" + news_company.Company_ID + "/" + "\">" + company_info.Company_Name + "</a></span></p><p>咨询电话：<b class=\"f_red\"><a class=\"news_buy_tel\" href=\"tel:" + company_info.Xiao_Shou_Tel + "\">" + company_info.Xiao_Shou_Tel + "</a></b></p><p>地址：" + company_info.Address + "</p><div class=\"vipbtn\"><a href=\"" + site.mSite_Domain + "/wap/car_ask/0_0_0_" + company_info.User_ID + "/\">在线询价</a><a href=\"" + site.mSite_Domain + "/wap/tg_baoming/0_0_0\">团购</a></div></div>";
                    ViewData["company_info1"] = "<div class=\"news_buy\"><div class=\"news_buy_4s\"><a href=\"" + site.mSite_Domain + "/wap/vip/" + company_info.User_ID + "/\" target=\"_blank\">" + company_info.Company_Name + "</a></div><div class=\"news_buy_tel\">销售热线：" + company_info.Xiao_Shou_Tel + "</div><div class=\"news_buy_btn\"><a href=\"" + site.mSite_Domain + "/wap/tg_baoming/0_0_0\" class=\"sub\">团购报名</a><a href=\"" + site.mSite_Domain + "/wap/car_ask/0_0_0_" + company_info.User_ID + "/\" class=\"ask\">在线询价</a></div></div>";
                }
            }
            else
            {
                ViewData["company_info2"] = "";
                ViewData["company_info1"] = "";
            }
            return View(entity);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult tg_baoming(string id)
        {
            // The id segments are read as in car_ask: [0] the parent brand, [1] the brand that
            // becomes the model, [2] the parameter record. The links built in newshow send "0_0_0"
            // when nothing is chosen.
            string[] strs = id.Split('_');
            var brand = objbrand.Get_Entity(Convert.ToInt32(strs[1]));
            var pbrand = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["pbrand"] = pbrand;
            ViewData["canshu"] = objcanshu.Get_Entity(Convert.ToInt32(strs[2]));
            ViewData["id"] = id;
            return View(brand);
        }

        #region 团购行为

        [ValidateAntiForgeryToken]
        public JsonResult tg_add()
        {
            // Saves a group-buy registration. car_ID fills both Brand_ID and the parameter lookup
            // that supplies car_name, so it must name an existing parameter record. QQ, payment
            // type and pickup time are fixed text, and the area comes from the site config.
            Auto_I_Tg_BM model = new Auto_I_Tg_BM();

            DoMain.Models.Auto_Sys_Config config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            model.Brand_ID = Convert.ToInt32(Request["car_ID"]);
            model.Pid = Convert.ToInt32(Request["pid"]);
            model.Tel = Request["tel"];
            model.QQ = "无";

            model.Message = Request["Message"];
            model.Price_Type = "全款";

            model.Name = Request["name"];
            model.Create_Time = DateTime.Now;
            model.Area_ID = config.Area_ID;
            model.Ti_Che_Time = "随时";
            DoMain.Models.Auto_Can_Shu cs = objcanshu.Get_Entity(Convert.ToInt32(Request["car_ID"]));
            model.car_name = cs.车型名称;
            // The reply depends only on Add's result. No count or notification is updated here,
            // unlike add_huodong.
            if (objitgbm.Add(model))
            {
                return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");

            }
            else
            {

                return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
        }

        #endregion

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult top_baoming(int id)
        {
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            // Group-buy topic page. id is the topic's Tg ID, and the topic supplies the page title
            // "TgName_SiteName" and the view model wrapper.
            Auto_Car_Tg tg_model = objtg.Sele_entity(Convert.ToInt32(id));
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            string Area_ID = conf.Area_ID;
            ViewData["config"] = conf;
            // The area dropdown lists the areas of the city that contains the configured Area_ID.
            // The option whose value equals that Area_ID is marked selected. The SelectList is
            // enumerated as SelectListItem values to build the option tags by hand.
            var City_ID = objArea.Sele_city_ID(Area_ID); ;
            SelectList list = new SelectList(objArea.Sele_Area(City_ID), "Area_ID", "Name");

            string html = "";
            foreach (SelectListItem item in (MultiSelectList)list)
            {
                if (item.Value == Area_ID)
                {
                    html += "<option value=" + item.Value + " selected=\"selected\">" + item.Text + "</option>";
                }
                else
                {
                    html += "<option value=" + item.Value + ">" + item.Text + "</option>";
                }
            }
            ViewData["Area"] = html;
            // Pid offers the brands attached to this group-buy topic. City_ID and tg_ID are echoed
            // so the form can post them back to add_huodong.
            ViewData["Pid"] = objbrand.Sele_Car_Tg_Brand(Convert.ToInt32(id));

            ViewData["City_ID"] = City_ID;

            ViewData["tg_ID"] = id;
            ViewData["title"] = tg_model.Tg_Name + "_" + conf.Site_Name;
            View_Mode_huodong_topic model = new View_Mode_huodong_topic(tg_model);
            return View(model);
        }

        [ValidateAntiForgeryToken]
        public JsonResult add_huodong()
        {
            // Saves a group-buy topic sign-up with fixed defaults for user, payment type, color,
            // worker, state and remark. Area and City_ID are taken as strings from the form, and
            // Message must be present because ToString is called on it.
            Auto_Car_Tg_BM model = new Auto_Car_Tg_BM();
            model.User_ID = 0;
            model.Brand_ID = Convert.ToInt32(Request["brand_ID"]);
            model.Fu_Kuan_Type = 1;
            model.Name = Request["name"];
            model.Sex = Convert.ToInt32(Request["sex"]);
            model.Tel = Request["tel"];
            model.QQ = "";
            model.Create_Time = DateTime.Now.ToLocalTime();
            model.Tg_ID = Convert.ToInt32(Request["tg_ID"]);
            model.State = 0;
            model.Msg = Request["Message"].ToString();

            model.Color_ID = 26;
            model.Work_ID = -1;
            model.Area_ID = Request["Area"];
            model.City_ID = Request["City_ID"];
            model.Remark = "";

            model.If_Make = false;
            model.Pid = Convert.ToInt32(Request["Pid"]);



            // Only after the sign-up is saved, the topic is reloaded, its Count is raised by one
            // and the topic is saved, so Count follows the sign-ups made through this action. A
            // failed save leaves Count unchanged.
            if (objbm.Add(model))
            {
                var cur = objtg.Sele_entity(model.Tg_ID);
                cur.Count = cur.Count + 1;
                objtg.Update(cur);
                return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
            }
            else
            {
                return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
            }
        }



        /// <summary>
        /// 品牌车型页面
        /// </summary>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand()
        {
            // Brand index page: the hot-brand list and all first-level brands, for the view to
            // render.
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["list_good"] = objbrand.Sele_Hot_Brand(24);
            ViewData["list_pid"] = objbrand.Sele_First_All_Brand();
            return View();
        }

        /// <summary>
        /// 车详情页
        /// </summary>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult car(int id)
        {
            // Detail page for a car series. id is the series brand, and its Pid leads to the
            // first-level brand whose name and ID appear in the links below.
            var entity = objbrand.Get_Entity(id);
            var pbrand = objbrand.get_first_brand_by_second_pid(entity.Pid);
            var canshu = objcanshu.Sele_Canshu_Entity(id);
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["pbrand"] = pbrand;
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;

            #region 车型排量

            ViewData["pname"] = pbrand.Brand_Name;

            ViewData["pailiang"] = objcanshu.Sele_Pai_Liang(id);
            // The gearbox text comes from the series' parameter record. When no record exists,
            // placeholder text is shown instead of failing.
            if (canshu!=null)
            {
                ViewData["biansuxiang"] = canshu.变速箱;
            }
            else
            {
                ViewData["biansuxiang"] = "暂时数据";
            }
            #endregion

            // The parameter rows are grouped into sections headed by the first space-separated
            // token of the 发动机 field. A heading is written each time that token differs from the
            // previous row's. Rows with the same token must therefore be adjacent, or the heading
            // repeats.
            List<Auto_Can_Shu> ls = objcanshu.Get_List(id);

            var cur1 = "-1";

            StringBuilder sb = new StringBuilder();
            foreach (var item in ls)
            {
                // "-1" marks that no heading has been written yet, so the first row always opens a
                // section. For example, tokens "1.5L", "1.5L", "2.0T" produce the headings 1.5L
                // and 2.0T, with two models under the first.
                if (cur1 == "-1")
                {
                    cur1 = item.发动机.Split(' ')[0].ToString();

                    sb.Append("<h1>" + cur1 + "</h1>");
                    // If a dealer price exists, its Dealer_Price is shown and its User_ID becomes
                    // the last car_ask segment. Otherwise the 厂商指导价 value fills the lowest-price
                    // slot and the dealer segment is 0. All three branches build the same markup;
                    // they differ only in whether a heading is written first.
                    var list = objprice.get_lowest_price(item.Car_ID);
                    if (list != null)
                    {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_" + list.User_ID + "/\">咨询最低价</a></span>4S店最低报价：" + list.Dealer_Price + "万</p></div>");

                    }
                    else
                    {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\">咨询最低价</a></span>4S店最低报价：" + item.厂商指导价 + "万</p></div>");

                    }
                }
                else if (cur1 != item.发动机.Split(' ')[0].ToString())
                {
                    cur1 = item.发动机.Split(' ')[0].ToString();

                    sb.Append("<h1>" + cur1 + "</h1>");
                    var list = objprice.get_lowest_price(item.Car_ID);
                    if (list!= null)
                    {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_" + list.User_ID + "/\">咨询最低价</a></span>4S店最低报价：" + list.Dealer_Price + "万</p></div>");

                    }
                    else {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\">咨询最低价</a></span>4S店最低报价：" + item.厂商指导价 + "万</p></div>");

                    }
                }
                else
                {

                    var list = objprice.get_lowest_price(item.Car_ID);
                    if (list != null)
                    {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_" + list.User_ID + "/\">咨询最低价</a></span>4S店最低报价：" + list.Dealer_Price + "万</p></div>");

                    }
                    else
                    {
                        sb.Append(" <div class=\"cars_b_l\"><p><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\" id=\"_a_car_9938\">" + item.车型名称 + "</a></p><p>指导价：" + item.厂商指导价 + "万</p><p style=\"color: #f60;\"><span class=\"xj\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + id + "_" + item.Car_ID + "_0/\">咨询最低价</a></span>4S店最低报价：" + item.厂商指导价 + "万</p></div>");

                    }
                }
            }
            // The StringBuilder itself is stored, and the view gets its text when rendering calls
            // ToString on it.
            ViewData["brandlist"] = sb;

            ViewData["list_guanzhu"] = objbrand.Sele_The_Same_Price_By_Pid(id, 6);

            // The news-link rows are resolved one by one into full articles. Links whose article
            // no longer exists are skipped, so the list can be shorter than the link count.
            List<Auto_News_Car> temp = objnews.Sele_News_Hang_Qing(8, 23, id.ToString());
            List<Auto_News> newslist = new List<Auto_News>(temp.Count);
            foreach (var item in temp)
            {
                var news = objnews.Sele_entity_by_ID(item.News_ID);
                if (news != null)
                {
                    newslist.Add(news);
                }
            }
            ViewData["list_news"] = newslist;

            // Companies of the two queried types are concatenated, with all type-5 results before
            // the type-6 results.
            List<Auto_Company_Info> ls_company = objinfo.Sele_Auto_Company_Info_4S("0", 5, id.ToString());
            ls_company.AddRange(objinfo.Sele_Auto_Company_Info_4S("0", 6, id.ToString()));
            ViewData["list_company"] = ls_company;
            return View(entity);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult car_ask(string id)//品牌id_车系id_车型id_商家id
        {
            // id follows the segment comment above, for example "3_45_0_12". The dealer counter is
            // updated only when the dealer segment is not "0", and only on output-cache misses.
            string[] str = id.Split('_');
            if (str[3] != "0")
            {
                objinfo.Update_Dealer_Views(Convert.ToInt32(str[3]));
            }
            // Segment [1] becomes the view model, [0] the parent brand shown alongside, and [2]
            // the parameter record. All four segments must be present because str[3] is read
            // first.
            var brand = objbrand.Get_Entity(Convert.ToInt32(str[1]));
            var pbrand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["pbrand"] = pbrand;
            ViewData["canshu"] = objcanshu.Get_Entity(Convert.ToInt32(str[2]));
            ViewData["id"] = id;
            return View(brand);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand1(string id)
        {
            // brand1, brand8 and brand3 load the same first-level brand list and pass id through
            // to the view, which builds its links from it. brand3 stores id under "data" instead
            // of "id".
            List<Auto_Car_Brand> list = objbrand.Sele_Brand_First_All();
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["id"] = id;
            return View(list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand8(string id)
        {
            List<Auto_Car_Brand> list = objbrand.Sele_Brand_First_All();
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["id"] = id;
            return View(list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand9(string id)
        {
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            string[] strs = id.Split('_');
            // When segment [0] names no brand, the user is redirected to tg_baoming with the whole
            // id. Otherwise the view gets the third-level brands under [0]. The id needs a second
            // segment because strs[1] is read on this path.
            var entity = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["config"] = conf;
            if (entity == null)
            {

                return Redirect(conf.mSite_Domain + "/wap/tg_baoming/" + id.ToString() + "/");
            }
            else
            {
                var cur = objbrand.Get_Entity(Convert.ToInt32(strs[1]));
                var list = objbrand.Sele_Brand_Third_brand(Convert.ToInt32(strs[0]));
                ViewData["id"] = id;
                ViewData["pbrand"] = entity;
                return View(list);
            }
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand3(string id)
        {
            List<Auto_Car_Brand> list = objbrand.Sele_Brand_First_All();
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["data"] = id;
            return View(list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand7(string id)
        {
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            string[] strs = id.Split('_');
            // Same lookup as brand9, but an unknown brand redirects to the dealer list with the
            // same id instead of the group-buy page.
            var pbrand = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["config"] = conf;
            if (pbrand != null)
            {
                ViewData["pbrand"] = pbrand;

                var list = objbrand.Sele_Brand_Third_brand(Convert.ToInt32(strs[0]));
                ViewData["id"] = id;
                return View(list);
            }
            else
            {

                return Redirect(conf.mSite_Domain + "/wap/dealer/" + id.ToString() + "/");
            }

        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult car1(string id)
        {
            // car1 and car2 do the same work: segment [1] is the series, passed as the brand and
            // used to list its parameter rows. The full id is kept for the view's links.
            string[] strs = id.Split('_');
            ViewData["brand"] = objbrand.Get_Entity(Convert.ToInt32(strs[1]));
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["id"] = id;
            List<DoMain.Models.Auto_Can_Shu> ls = objcanshu.Get_List(Convert.ToInt32(strs[1]));//获取列表
            return View(ls);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult car2(string id)
        {
            string[] strs = id.Split('_');
            ViewData["brand"] = objbrand.Get_Entity(Convert.ToInt32(strs[1]));
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["id"] = id;
            List<DoMain.Models.Auto_Can_Shu> ls = objcanshu.Get_List(Convert.ToInt32(strs[1]));//获取列表
            return View(ls);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand2(string id)
        {
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            string[] strs = id.Split('_');
            // An unknown brand in segment [0] redirects to car_ask with the same id. Otherwise its
            // third-level brands are listed with the parent in ViewData.
            var pbrand = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["config"] = conf;
            if (pbrand == null)
            {
                return Redirect(conf.mSite_Domain + "/wap/car_ask/" + id.ToString() + "/");
            }
            else
            {
                var brand = objbrand.Get_Entity(Convert.ToInt32(strs[1]));
                var list = objbrand.Sele_Brand_Third_brand(Convert.ToInt32(strs[0]));
                ViewData["id"] = id;
                ViewData["pbrand"] = pbrand;
                return View(list);
            }
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand4(string id)
        {
            // Needs at least four segments. [2] is the parent whose third-level brands are listed
            // and shown as pbrand.
            string[] strs = id.Split('_');
            var brand = objbrand.Get_Entity(Convert.ToInt32(strs[3]));
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            var list = objbrand.Sele_Brand_Third_brand(Convert.ToInt32(strs[2]));
            ViewData["id"] = id;
            var pbrand = objbrand.Get_Entity(Convert.ToInt32(strs[2]));
            ViewData["pbrand"] = pbrand;
            return View(list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult carnews(string id)
        {
            // id is "brandId_newsClassId_page". The brand's Pid leads to the first-level brand
            // shown with it.
            string[] strs = id.Split('_');
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            var brand = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["brand"] = brand;
            ViewData["pbrand"] = objbrand.get_first_brand_by_second_pid(brand.Pid);
            int allcount = 0;
            // sele_news_page takes class, page and brand in that order, which differs from the id
            // order. It returns link rows plus the total count, and each row is resolved to its
            // article, skipping missing ones.
            List<Auto_News_Car> ls = objnewscar.sele_news_page(Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]), Convert.ToInt32(strs[0]), out allcount);
            List<Auto_News> news_list = new List<Auto_News>(ls.Count);
            foreach (var item in ls)
            {
                var news = objnews.Sele_entity_by_ID(item.News_ID);
                if (news != null)
                {
                    news_list.Add(news);
                }
            }
            ViewData["allpage"] = 1;
            // allpage is the ceiling of count / 10. For example, 31 linked articles give 4 pages.
            // It overwrites the default of 1 set just above.
            double d1 = Convert.ToDouble(allcount) / 10;
            int page1 = Convert.ToInt32(Math.Ceiling(d1));
            ViewData["allpage"] = page1;
            ViewData["page"] = strs[2];
            ViewData["news_class_ID"] = strs[1];
            return View(news_list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult company_list(string id)
        {
            string[] strs = id.Split('_');
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            // Segment [0] is the brand. It selects the dealers and, through its Pid, the
            // first-level brand shown with them.
            var brand = objbrand.Get_Entity(Convert.ToInt32(strs[0]));
            ViewData["brand"] = brand;
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            List<Auto_Company_Info> list = objinfo.Sele_Auto_Company_Info_4S("0", 5, strs[0]);//获取4S店
            list.AddRange(objinfo.Sele_Auto_Company_Info_4S("0", 6, strs[0]));//获取综合店
            ViewData["pbrand"] = objbrand.get_first_brand_by_second_pid(brand.Pid);
            return View(list);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult vip(int id)
        {
            // Dealer storefront page. The company's Brand and Car fields are comma-separated ID
            // lists, and a null field is treated as an empty list.
            objinfo.Update_Dealer_Views(id);
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;

            DoMain.Models.Auto_Sys_Config config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;
            Auto_Company_Info entity = objinfo.Sele_entity(id);
            string[] Brand_list = new string[] { };
            if (entity.Brand != null)
            {
                Brand_list = entity.Brand.Split(new char[] { ',' });

            }
            string[] Car_list = new string[] { };
            if (entity.Car != null)
            {
                Car_list = entity.Car.Split(new char[] { ',' });

            }

            List<Auto_Car_Brand> ls = new List<Auto_Car_Brand>();
            string cur_brand = "";
            StringBuilder sbb = new StringBuilder();
            // The first pass collects the distinct first-level parents of the listed brands.
            // brand_str is their names joined without a separator, as on the index page.
            foreach (string str in Brand_list)
            {
                if (str != "")
                {
                    var Brand = objbrand.get_first_brand_by_second_pid(Convert.ToInt32(str));
                    if (ls.Where(c => c.Brand_ID == Brand.Brand_ID).Count() == 0)
                    {
                        cur_brand += Brand.Brand_Name;
                        ls.Add(Brand);
                    }
                }
            }
            ViewData["brand_str"] = cur_brand;
            ViewData["list_news"] = objnews.Get_News(3, id.ToString(), true);

            StringBuilder sb = new StringBuilder();

            // The second pass writes one ul block per listed brand, with the cars from Car_list
            // found in that brand's third-level list. A car ID that is not under the brand is
            // skipped there, so each car appears under the brand that owns it. The inquiry link is
            // car_ask/{parent}_{car}_0_{companyId}.
            foreach (var str in Brand_list)
            {
                if (str != "")
                {
                    Auto_Car_Brand brd = objbrand.Get_Entity(Convert.ToInt32(str));
                    var lists = objbrand.Sele_Brand_Third_byID(Convert.ToInt32(str));
                    sb.Append("<ul><h1>" + brd.Brand_Name + "</h1>");
                    foreach (var s in Car_list)
                    {
                        if (s != "")
                        {
                            Auto_Car_Brand entity1 = lists.Where(c => c.Brand_ID == Convert.ToInt32(s)).FirstOrDefault();
                            // The parent comes from the first pass's list by matching brd.Pid, so
                            // it is found only when that Pid is one of the collected first-level
                            // brands.
                            Auto_Car_Brand pbrand = ls.Where(c => c.Brand_ID == brd.Pid).FirstOrDefault();
                            if (entity1 != null)
                            {
                                sb.Append("<dl><dt><a href=\"" + config.mSite_Domain + "/wap/car/" + entity1.Brand_ID + "\"><img src=\"" + entity1.Url4 + "\"></a></dt><dd><a href=\"" + config.mSite_Domain + "/wap/car/" + entity1.Brand_ID + "\"><h2>" + entity1.Brand_Name + "</h2><p>" + entity1.Factory_Min_Price + "-" + entity1.Factory_Max_Price + "万</p></a></dd><div class=\"dealer_ask\"><a href=\"" + config.mSite_Domain + "/wap/car_ask/" + pbrand.Brand_ID + "_" + entity1.Brand_ID + "_0_" + id + "\">我要询价</a></div></dl>");

                            }
                        }
                    }
                    sb.Append("<ul>");
                }
            }

            ViewData["html"] = sb.ToString();

            // The first page of messages and the total count feed the view's message section and
            // its paging.
            ViewData["list_message"] = objmessage.Dealer_Message(id, 1);
            ViewData["message_count"] = objmessage.Get_Count_All(id);
            return View(entity);
        }

        #region 客户询价行为

        [ValidateAntiForgeryToken]
        public JsonResult add_order()
        {
            // Company_ID decides between two order flows: a dealer inquiry, which may notify the
            // dealer by SMS, or a general inquiry with Company_ID 0 and no notification.
            int Company_ID = Convert.ToInt32(Request["Company_ID"]);
            DoMain.Models.Auto_Sys_Config config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            if (Company_ID != 0)
            {
                // The dealer inquiry fixes sex 0, payment type, pickup time and color. Area and
                // city come from the site config, with the city derived from the area.
                Auto_Order model = new Auto_Order();
                model.State = 1;
                model.User_ID = 0;
                model.Name = Request["name"];
                model.Sex = 0;
                model.Tel = Request["tel"];
                model.Brand_ID = Convert.ToInt32(Request["brand_ID"]);
                model.Car_ID = Convert.ToInt32(Request["car_ID"]);
                model.Color_ID = 26;
                model.Ti_Che_Time = "随时";
                model.Discount_Money = "";
                model.Message = "";
                model.Area_ID = config.Area_ID;
                model.City_ID = objArea.Sele_city_ID(config.Area_ID);
                model.Company_ID = Company_ID;
                model.Worker_ID = -1;
                model.If_Make = false;
                model.Remake = "";
                model.Payment = "全款";
                model.Order_Time = DateTime.Now;
                if (objorder.Add(model))
                {
                    
                    // The company is reloaded by the same Company_ID, together with its contact
                    // person and the parameter record of the car, whose 车型名称 goes into the SMS
                    // text.
                    int Com_id = Convert.ToInt32(Request["Company_ID"].ToString());

                    var config1 = DoMain.DB_Context.DbSessionFactory.Get_Config();
                    var Company = objinfo.Sele_entity(Com_id);
                    var people = objperson.Sele_Person_By_ID(Com_id);
                    var canshu = objcanshu.Get_Entity(model.Car_ID);
                    // An SMS is tried only when the person has a non-empty phone, the company's
                    // Message_Count quota is above zero, and SMS is switched on in the config.
                    // Every path after a successful Add returns the same "y" reply, whether or not
                    // a message is sent.
                    if (people.Tel != null && people.Tel != "")
                    {
                        if (Company.Message_Count > 0)
                        {
                            
                            if (config1.Is_SMS)
                            {
                                string tel = people.Tel;
                                // The text embeds the sms_code value with its 【】 brackets removed,
                                // and the full sms_code value is then prefixed to the whole
                                // message.
                                string content = Company.Company_Short_Name + "您好," + model.Name + "询问" + canshu.车型名称 + "报价,更多信息请登录" +objpublic.sms_code().Replace("【","").Replace("】","") + "查看详细信息！";

                                string con = objpublic.sms_code();
                                content = con + content;

                                string msg = "";
                                if (config1.SMS_Type == "短信通道二")
                                {
                                    // The SMS_Type text picks the channel. This one URL-encodes
                                    // the uid and content and passes the "sendsms" method name. A
                                    // type matching neither channel leaves msg empty, so nothing
                                    // is sent and the quota stays the same.
                                    msg = objpublic.SendSMSMethod(HttpUtility.UrlEncode(config1.SMS_uid), config1.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(content));

                                }
                                if (config1.SMS_Type == "短信通道一")
                                {
                                    // The other channel gets the phone number with spaces removed
                                    // and the content unencoded.
                                    tel = tel.Replace(" ", "");
                                    msg = objpublic.SendSMS(config1.SMS_uid, config1.SMS_pwd, tel, content);
                                }
                                // Only the exact result "发送成功" uses up one message from the
                                // company's quota and saves the company. Any other result leaves
                                // the quota unchanged.
                                if (msg == "发送成功")
                                {
                                    Company.Message_Count -= 1;
                                    objinfo.Update(Company);
                                }
                                return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");

                            }
                            else
                            {
                                return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                            }

                        }

                        return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                    }
                    return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {

                    return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
            else
            {
                // The general inquiry also reads sex from the form, stores Company_ID 0 and sends
                // no SMS. The reply depends only on Add's result.
                Auto_Order model = new Auto_Order();
                model.State = 1;
                model.User_ID = 0;
                model.Name = Request["name"];
                model.Sex = Convert.ToInt32(Request["sex"]);
                model.Tel = Request["tel"];
                model.Brand_ID = Convert.ToInt32(Request["brand_ID"]);
                model.Car_ID = Convert.ToInt32(Request["car_ID"]);
                model.Color_ID = 26;
                model.Ti_Che_Time = "随时";
                model.Discount_Money = "";
                model.Message = "";
                model.Area_ID = config.Area_ID;
                model.City_ID = objArea.Sele_city_ID(config.Area_ID);
                model.Company_ID = 0;
                model.Worker_ID = -1;
                model.If_Make = false;
                model.Remake = "";
                model.Payment = "全款";
                model.Order_Time = DateTime.Now;
                if (objorder.Add(model))
                {
                    return Json("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    return Json("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
        }

        #endregion


        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult message_list(string id)
        {
            // id is "companyId_page_parentBrand_brand", and all four segments are read. The
            // company's view counter moves on output-cache misses, as in the other dealer pages.
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            string[] str = id.Split('_');
            objinfo.Update_Dealer_Views(Convert.ToInt32(str[0]));

            List<Auto_Company_Message> list = objmessage.Dealer_Message(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]));
            ViewData["info"] = objinfo.Sele_entity(Convert.ToInt32(str[0]));

            int allcount = objmessage.Get_Count_All(Convert.ToInt32(str[0]));
            // allpage is the ceiling of the message count / 10. For example, 10 messages give 1
            // page and 11 give 2.
            double d1 = Convert.ToDouble(allcount) / 10;
            int page1 = Convert.ToInt32(Math.Ceiling(d1));
            ViewData["allpage"] = page1;
            ViewData["str"] = id;
            ViewData["page"] = str[1];
            ViewData["pbrand"] = objbrand.Get_Entity(Convert.ToInt32(str[2]));
            ViewData["brand"] = objbrand.Get_Entity(Convert.ToInt32(str[3]));

            return View(list);
        }

        #region 前台留言的ajax行为

        [ValidateAntiForgeryToken]
        public JsonResult add_message()
        {
            Auto_Company_Message model = new Auto_Company_Message();

            // Request returns null for an absent field, so a post without Pid stores brand 0.
            if (Request["Pid"] != null)
            {
                model.Brand_ID = Convert.ToInt32(Request["Pid"]);
            }
            else
            {
                model.Brand_ID = 0;
            }
            model.Company_ID = Convert.ToInt32(Request["Company_ID"]);
            model.Create_Time = DateTime.Now.ToLocalTime();
            model.Reply_Time = DateTime.Now.ToLocalTime();
            model.If_Ok = false;
            string ip = "";
            // The X-Forwarded-For header is preferred over REMOTE_ADDR when present and stored as
            // sent. A header that passed through several proxies can hold a comma-separated list.
            if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            }
            else
            {
                ip = Request.ServerVariables["REMOTE_ADDR"];
            }
            model.IP = ip;
            // Tel, Title and User_Name are read with ToString, so each must be present in the post
            // for the save to be reached.
            model.Tel = Request["Tel"].ToString();
            // A visitor whose session carries User_ID is recorded under that ID. Anyone else is
            // recorded as user 0.
            if (Session["User_ID"] != null)
            {
                model.User_ID = Convert.ToInt32(Session["User_ID"]);
            }
            else
            {
                model.User_ID = 0;
            }
            model.Title = Request["Title"].ToString();
            model.User_Name = Request["User_Name"].ToString();
            // Once the message is saved, every path replies "y". Only a failed Add returns "n".
            // The SMS part runs only when the company's quota is above zero and SMS is enabled in
            // the config.
            if (objmessage.Add(model))
            {
                var Company = objinfo.Sele_entity(model.Company_ID);
                if (Company.Message_Count > 0)
                {
                    var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
                    var person = objperson.Gete_Entity(model.Company_ID);
                    if (config.Is_SMS)
                    {
                        string con = objpublic.sms_code();
                        if (config.SMS_Type == "短信通道二")
                        {
                            // This channel URL-encodes the uid, password and content.
                            // Update_Messsage_Count is called only when the result is exactly
                            // "发送成功", and its outcome does not change the reply.
                            if (objpublic.SendSMSMethod(HttpUtility.UrlEncode(config.SMS_uid), HttpUtility.UrlEncode(config.SMS_pwd), "sendsms", person.Tel, HttpUtility.UrlEncode(con + Company.Company_Short_Name + "您好," + model.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + config.Site_Name + "查看并尽快回复！")) == "发送成功")
                            {
                                if (objinfo.Update_Messsage_Count(model.Company_ID))
                                {
                                    return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                                else
                                {
                                    return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        if (config.SMS_Type == "短信通道一")
                        {
                            // The other channel gets the values unencoded. As above, only a
                            // reported success calls Update_Messsage_Count.
                            if (objpublic.SendSMS(config.SMS_uid, config.SMS_pwd, person.Tel, con + Company.Company_Short_Name + "您好," + model.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + config.Site_Name + "查看并尽快回复！") == "发送成功")
                            {
                                if (objinfo.Update_Messsage_Count(model.Company_ID))
                                {
                                    return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                                else
                                {
                                    return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                return Json("{\"info\":\"添加成功\",\"status\":\"y\"}");
            }
            return Json("{\"info\":\"添加失败\",\"status\":\"n\"}");
        }

        #endregion


        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult photo(int id)
        {
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;
            // id is the car series. Its Pid leads to the first-level brand shown as pbrand.
            var entity = objbrand.Get_Entity(id);
            ViewData["pbrand"] = objbrand.get_first_brand_by_second_pid(entity.Pid);
            StringBuilder sb = new StringBuilder();
            // The display labels and the position keys are matched by index. Label i names the
            // gallery for position key i, which is used in the queries and in the photo_show
            // links.
            string[] str_chinese = new string[]{
                "车身外观",
                "中控方向盘",
                "车箱座椅",
                "其他细节",
                "官方图",
                "活动图"
            };

            string[] str = new string[]{
                "waiguan",
                "zhongkong",
                "zuoyi",
                "xijie",
                "guanfang",
                "huodong"
            };

            // Each gallery tile shows the position's top photo and the photo count for that
            // position. A tile is written only when a top photo exists, and it links to
            // photo_show/{brand}_{position}_{photoId}.
            for (int i = 0; i < 5; i++)
            {
                DoMain.Models.Auto_Photo temp = objphoto.Sele_Auto_Photo_By_Position_top1(id, str[i]);
                int temp_count = objphoto.Sele_Brand_Photo_By_Postion(id, str[i]);
                if (temp != null)
                {
                    sb.Append("<p><a href=\"" + config.mSite_Domain + "/wap/photo_show/" + entity.Brand_ID + "_" + str[i] + "_" + temp.Photo_ID + "\"><img src=\"" + temp.Photo_Big_Path + "\" alt=\"" + entity.Brand_Name + "\"/><span class=\"tit\">" + str_chinese[i] + "(" + temp_count + "张)</span></a></p>");

                }
            }


            ViewData["photo_list"] = sb.ToString();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            return View(entity);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult photo_show(string id)
        {
            // id is "brandId_position_photoId". The photo must exist, because its Car_ID selects
            // the parameter record shown beside it.
            string[] str = id.Split('_');
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            var brand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
            ViewData["brand"] = brand;
            ViewData["pbrand"] = objbrand.get_first_brand_by_second_pid(brand.Pid);
            ViewData["str"] = id;
            DoMain.Models.Auto_Photo model = objphoto.Sele_Photo_by_ID(Convert.ToInt32(str[2]));
            ViewData["canshu"] = objcanshu.Get_Entity(Convert.ToInt32(model.Car_ID));
            // The top photo of each of the six positions is loaded for the tab links, and each tab
            // opens its gallery at that photo.
            ViewData["waiguan"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "waiguan");
            ViewData["zhongkong"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "zhongkong");
            ViewData["zuoyi"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "zuoyi");
            ViewData["xijie"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "xijie");
            ViewData["guanfang"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "guanfang");
            ViewData["huodong"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "huodong");
            // The previous and next photos are looked up within the same brand and position,
            // starting from the current photo ID.
            ViewData["back_photo"] = objphoto.get_back_photo(Convert.ToInt32(str[2]), Convert.ToInt32(str[0]), str[1]);
            ViewData["front_photo"] = objphoto.get_front_photo(Convert.ToInt32(str[2]), Convert.ToInt32(str[0]), str[1]);
            return View(model);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult tg_brand(string id)
        {
            string[] str = id.Split('_');

            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            // Segment [0] is the brand. It selects the brand, its first-level parent, its
            // parameter rows, and the top photo of each position for the group-buy page.
            var brand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
            ViewData["brand"] = brand;
            ViewData["pbrand"] = objbrand.get_first_brand_by_second_pid(brand.Pid);
            ViewData["id"] = id;

            List<DoMain.Models.Auto_Can_Shu> ls = objcanshu.Get_List(Convert.ToInt32(str[0]));
            ViewData["waiguan"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "waiguan");
            ViewData["zhongkong"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "zhongkong");
            ViewData["zuoyi"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "zuoyi");
            ViewData["xijie"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "xijie");
            ViewData["guanfang"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "guanfang");
            ViewData["huodong"] = objphoto.Sele_Auto_Photo_By_Position_top1(Convert.ToInt32(str[0]), "huodong");
            return View(ls);
        }



        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult car_search(string id)
        {

            // id has six segments: [0] brand or "0", [1] price-range key, [2] body-type code, [3]
            // sort flag, [4] name keyword or "0", [5] page. For example, "0_10-15_8_0_0_1"
            // searches for SUVs priced 10 to 15 (in 万) on page 1, sorted descending.
            string[] str = id.Split('_');
            // Segment [3] "0" shows the descending label, and any other value the ascending one.
            // The raw segment is passed to the search methods.
            if (str[3] == "0")
            {
                ViewData["paixu"] = "降序";
            }
            else
            {
                ViewData["paixu"] = "升序";
            }
            // The price key maps to its display label. A key that matches none of the listed
            // values leaves ViewData["price"] unset.
            if (str[1] == "0")
            {
                ViewData["price"] = "不限";
            }
            else if (str[1] == "0-5")
            {
                ViewData["price"] = "5万以下";
            }
            else if (str[1] == "5-8")
            {
                ViewData["price"] = "5-8万";
            }
            else if (str[1] == "8-10")
            {
                ViewData["price"] = "8-10万";
            }
            else if (str[1] == "10-15")
            {
                ViewData["price"] = "10-15万";
            }
            else if (str[1] == "15-20")
            {
                ViewData["price"] = "15-20万";
            }
            else if (str[1] == "20-35")
            {
                ViewData["price"] = "20-35万";
            }
            else if (str[1] == "35-50")
            {
                ViewData["price"] = "35-50万";
            }
            else if (str[1] == "50-70")
            {
                ViewData["price"] = "50-70万";
            }
            else if (str[1] == "70-100")
            {
                ViewData["price"] = "70-100万";
            }
            else if (str[1] == "100-10000")
            {
                ViewData["price"] = "100万+";
            }

            // The body-type code 0 to 9 maps to its label in the same way, and an unlisted code
            // leaves ViewData["type"] unset.
            if (str[2] == "0")
            {
                ViewData["type"] = "不限";
            }
            else if (str[2] == "1")
            {
                ViewData["type"] = "微型车";
            }
            else if (str[2] == "2")
            {
                ViewData["type"] = "小型车";
            }
            else if (str[2] == "3")
            {
                ViewData["type"] = "紧凑型车";
            }
            else if (str[2] == "4")
            {
                ViewData["type"] = "中型车";
            }
            else if (str[2] == "5")
            {
                ViewData["type"] = "中大型车";
            }
            else if (str[2] == "6")
            {
                ViewData["type"] = "豪华车";
            }
            else if (str[2] == "7")
            {
                ViewData["type"] = "MPV";
            }
            else if (str[2] == "8")
            {
                ViewData["type"] = "SUV";
            }
            else if (str[2] == "9")
            {
                ViewData["type"] = "跑车";
            }


            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();

            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["id"] = id;

            Auto_Car_Brand pbrand = null;
            List<Auto_Car_Brand> ls = new List<Auto_Car_Brand>();
            // A brand segment of "0" means no brand filter, and the heading shows the generic
            // brand label.
            if (str[0] != "0")
            {
                pbrand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
            }
            ViewData["allcount"] = 0;

            if (pbrand != null)
            {
                ViewData["pbrand"] = pbrand.Brand_Name;
            }
            else
            {
                ViewData["pbrand"] = "品牌";
            }
            ViewData["allpage"] = 1;

            // A non-"0" keyword searches by brand name and ignores the brand, price and type
            // filters. Otherwise the filters are applied. Either way allpage is the ceiling of the
            // total / 10.
            if (str[4] != "0")
            {
                int int_count = 0;
                ls = objbrand.search_by_brand_name(str[4], Convert.ToInt32(str[5]), str[3], out int_count);
                double d1 = Convert.ToDouble(int_count) / 10;
                int page1 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page1;
                ViewData["allcount"] = int_count;
            }
            else
            {
                int int_count = 0;
                ls = objbrand.search_by_condition(Convert.ToInt32(str[0]), str[1], str[2], str[3], Convert.ToInt32(str[5]), out int_count);
                double d1 = Convert.ToDouble(int_count) / 10;
                int page1 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page1;
                ViewData["allcount"] = int_count;

            }
            return View(ls);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand5(string id)
        {
            // Brand picker for car_search, grouped by initial letter, with one anchor per letter.
            // Each brand link rebuilds a car_search id with the chosen brand in segment [0] and
            // the keyword reset to "0", keeping the other filters. The id must therefore have six
            // segments.
            string[] strs = id.Split('_');
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = conf;
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            List<string> Zimu_list = objbrand.Sele_Orderby_Zimu_All();
            StringBuilder sbZimu = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            foreach (var str in Zimu_list)
            {

                sbZimu.Append("<li><a href=\"#" + str + "\">" + str + "</a></li>");
                sb.Append("<div class=\"navtit\"><a name=\"" + str + "\">" + str + "</a></div><ul>");
                var listBrand = objbrand.Brand_Pin_Yin_PP(str);
                foreach (var item in listBrand)
                {
                    // The carried-over segments are HTML-encoded before they go into the href. The
                    // brand ID, logo path and name are inserted as stored.
                    sb.Append("<li><p><a href=\"" + conf.mSite_Domain + "/wap/car_search/" + item.Brand_ID + "_" + HttpUtility.HtmlEncode(strs[1]) + "_" + HttpUtility.HtmlEncode(strs[2]) + "_" + HttpUtility.HtmlEncode(strs[3]) + "_0_" + HttpUtility.HtmlEncode(strs[5]) + "\"><img src=\"" + item.Brand_Logo_Pic + "\" /></a></p><p class=\"black14b\"><a href=\"" + conf.mSite_Domain + "/wap/car_search/" + item.Brand_ID + "_" + HttpUtility.HtmlEncode(strs[1]) + "_" + HttpUtility.HtmlEncode(strs[2]) + "_" + HttpUtility.HtmlEncode(strs[3]) + "_0_" + HttpUtility.HtmlEncode(strs[5]) + "\">" + item.Brand_Name + "</a></p></li>");
                }
                sb.Append("</ul>");
            }
            ViewData["list_brand"] = sb.ToString();
            ViewData["zimu"] = sbZimu.ToString();
            return View();
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult brand6(string id)
        {
            // Same letter-grouped picker, but each link targets the dealer list as
            // {brand}_{strs[1]}_{strs[2]}, so the id needs at least three segments.
            string[] strs = id.Split('_');
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = conf;
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            List<string> Zimu_list = objbrand.Sele_Orderby_Zimu_All();
            StringBuilder sbZimu = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            foreach (var str in Zimu_list)
            {

                sbZimu.Append("<li><a href=\"#" + str + "\">" + str + "</a></li>");
                sb.Append("<div class=\"navtit\"><a name=\"" + str + "\">" + str + "</a></div><ul>");
                var listBrand = objbrand.Brand_Pin_Yin_PP(str);
                foreach (var item in listBrand)
                {
                    sb.Append("<li><p><a href=\"" + conf.mSite_Domain + "/wap/dealer/" + item.Brand_ID + "_" + HttpUtility.HtmlEncode(strs[1]) + "_" + HttpUtility.HtmlEncode(strs[2]) + "\"><img src=\"" + item.Brand_Logo_Pic + "\" /></a></p><p class=\"black14b\"><a href=\"" + conf.mSite_Domain + "/wap/dealer/" + item.Brand_ID + "_" + HttpUtility.HtmlEncode(strs[1]) + "_" + HttpUtility.HtmlEncode(strs[2]) + "\">" + item.Brand_Name + "</a></p></li>");
                }
                sb.Append("</ul>");
            }
            ViewData["list_brand"] = sb.ToString();
            ViewData["zimu"] = sbZimu.ToString();
            return View();
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult jiangjia(int id)
        {
            // id is the page number for the dealer price list. The group-buy list is shown beside
            // it.
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = conf;
            template_cur temp_cur = objtempcur.get_cur("0");
            ViewData["template"] = temp_cur.value;
            ViewData["list_huodong"] = objtg.Auto_Car_Tg_list(10);
            int int_count = 0;
            List<Auto_Car_Price> list = objprice.sele_page(id, out int_count);
            ViewData["page"] = id;
            double d1 = Convert.ToDouble(int_count) / 10;
            int page1 = Convert.ToInt32(Math.Ceiling(d1));
            ViewData["allpage"] = page1;
            // Each price row becomes a safe_info with the dealer's name and phone, the model name
            // when a parameter record exists, and pid set to the parent ID of the priced brand.
            // The row's User_ID and brand must resolve to existing entities.
            List<DoMain.Models.safe_info> ls = new List<DoMain.Models.safe_info>(list.Count);
            foreach (var item in list)
            {
                DoMain.Models.safe_info temp = new DoMain.Models.safe_info();
                temp.Brand_ID = item.Brand_ID;
                temp.Car_ID = item.Car_ID;
                temp.Car_Price = item.Car_Price;
                var company = objinfo.Sele_entity(item.User_ID);
                var brand = objbrand.Get_Entity(item.Brand_ID);
                var temp1 = objbrand.Get_Entity(brand.Pid);
                var brand1 = objbrand.Get_Entity(brand.Pid);
                temp.company_name = company.Company_Name;
                temp.Dealer_Price = item.Dealer_Price;
                temp.If_Post = item.If_Post;
                temp.Price_Date = item.Price_Date;
                temp.Price_ID = item.Price_ID;
                temp.Sale_Info = item.Sale_Info;
                temp.tel = company.Xiao_Shou_Tel;
                temp.User_ID = item.User_ID;
                // Spread is the guide price minus the dealer price, rounded to two decimals. For
                // example, 15.98 minus 14.50 gives 1.48.
                temp.Spread = Math.Round((item.Car_Price - item.Dealer_Price), 2);
                var entity = objcanshu.Get_Entity(item.Car_ID);
                if (entity != null)
                {
                    temp.car_name = entity.车型名称;
                }
                temp.pid = brand1.Brand_ID;
                ls.Add(temp);
            }

            return View(ls);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult site_map()
        {
            var conf = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = conf;
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            StringBuilder sb = new StringBuilder();
            // Site map of news classes in two levels. Top-level classes, except two fixed IDs,
            // become headings, and each of their child classes links to page 1 of its list.
            var ls_pid = objnewclass.Sele_Auto_News_Class_Rank(0);
            foreach (var item in ls_pid)
            {
                if (item.News_Class_ID != 67 && item.News_Class_ID != 58)
                {
                    sb.Append("<div class=\"navtit\"><a>" + item.News_Class_Name + "</a></div><ul>");
                    var ls_temp = objnewclass.Sele_Auto_News_Class_Rank(item.News_Class_ID).ToList();
                    foreach (var item1 in ls_temp)
                    {
                        sb.Append(" <li><a href=\"" + conf.mSite_Domain + "/wap/list/" + item1.News_Class_ID + "/1/" + "\">" + item1.News_Class_Name + "</a></li>");
                    }
                    sb.Append("</ul>");
                }
            }
            ViewData["html"] = sb.ToString();
            return View();
        }



        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult dealer(string id)//品牌id_车型id_页数
        {
            // id is "brandId_seriesId_page". The brand and series segments choose the heading
            // labels, and "0" shows a generic label instead of a lookup.
            string[] str = id.Split('_');
            if (str[0] == "0")
            {
                ViewData["pid"] = "品牌";
            }
            else
            {
                Auto_Car_Brand dealer_brand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
                ViewData["pid"] = dealer_brand.Brand_Name;
            }

            if (str[1] == "0")
            {
                ViewData["brand"] = "车型";
            }
            else
            {
                var dealer_pbrand = objbrand.Get_Entity(Convert.ToInt32(str[1]));
                ViewData["brand"] = dealer_pbrand.Brand_Name;
            }
            ViewData["config"] = DoMain.DB_Context.DbSessionFactory.Get_Config();
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["str"] = id;
            Dictionary<string, int> info_keys = new Dictionary<string, int>();
            List<Auto_Company_Info> model = new List<Auto_Company_Info>();
            // page1 is the offset for in-memory paging. Page 1 gives 0, and page 3 gives (3 - 1) *
            // 10 = 20.
            int page = Convert.ToInt32(str[2]);
            int page1 = 0;
            if (page != 1)
            {
                page1 = (page - 1) * 10;
            }

            int allcount = 0;
            ViewData["page"] = str[2];

            // With no brand chosen, the repository pages the companies itself and reports the
            // total through allcount. Each company's Brand field is rewritten to its first-level
            // parent names as on the index page, and brands without a parent are skipped.
            if (str[0] == "0")//获取所有城市品牌的公司
            {

                List<Auto_Company_Info> ls = objinfo.Sele_entity_User_Type_wap(Convert.ToInt32(str[2]), out allcount, 5);
                foreach (var item in ls)
                {
                    string[] Brand_list = new string[] { };

                    if (item.Brand != null)
                    {
                        Brand_list = item.Brand.Split(new char[] { ',' });

                    }
                    string cur_brand = "";
                    List<Auto_Car_Brand> listt = new List<Auto_Car_Brand>();
                    foreach (string s in Brand_list)
                    {
                        if (s != "")
                        {
                            var Brand = objbrand.get_first_brand_by_second_pid(Convert.ToInt32(s));
                            if (Brand != null)
                            {
                                if (listt.Where(c => c.Brand_ID == Brand.Brand_ID).Count() == 0)
                                {
                                    cur_brand += Brand.Brand_Name;
                                    listt.Add(Brand);
                                }
                            }

                        }
                    }
                    ls.Where(c => c.User_ID == item.User_ID).FirstOrDefault().Brand = cur_brand;

                }
                double d1 = Convert.ToDouble(allcount) / 10;
                int page2 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page2;
                ViewData["allcount"] = allcount;
                return View(ls);
            }
            else if (str[1] != "0")
            {
                // With a series chosen, the company-key dictionary is scanned for entries whose
                // value equals the series ID. The part of each key before the first underscore is
                // the company ID loaded into the list. Paging then happens in memory: allpage is
                // the ceiling of the matches / 10, and Skip/Take picks the ten for this page.
                info_keys = objinfo.sele_company_keys(1);
                foreach (var item in info_keys)
                {
                    if (item.Value == Convert.ToInt32(str[1]))
                    {
                        string[] keys = item.Key.Split('_');
                        Auto_Company_Info info = objinfo.Sele_entity(Convert.ToInt32(keys[0]));
                        model.Add(info);
                    }
                }


                // allpage uses the number of matched companies. For example, 25 matches give 3
                // pages.
                double d1 = Convert.ToDouble(model.Count) / 10;
                int page2 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page2;
                ViewData["allcount"] = allcount;
                List<Auto_Company_Info> ls = model.Skip(page1).Take(10).ToList();

                foreach (var item in ls)
                {
                    string[] Brand_list = new string[] { };

                    if (item.Brand != null)
                    {
                        Brand_list = item.Brand.Split(new char[] { ',' });

                    }
                    string cur_brand = "";
                    List<Auto_Car_Brand> listt = new List<Auto_Car_Brand>();
                    foreach (string s in Brand_list)
                    {
                        if (s != "")
                        {
                            var Brand = objbrand.get_first_brand_by_second_pid(Convert.ToInt32(s));
                            if (listt.Where(c => c.Brand_ID == Brand.Brand_ID).Count() == 0)
                            {
                                cur_brand += Brand.Brand_Name;
                                listt.Add(Brand);
                            }
                        }
                    }
                    ls.Where(c => c.User_ID == item.User_ID).FirstOrDefault().Brand = cur_brand;

                }

                return View(ls);
            }
            else
            {
                // With only a brand chosen, the other key dictionary is matched against the brand
                // ID. The rest follows the series branch: in-memory paging of ten, and the Brand
                // field rewritten to parent names.
                info_keys = objinfo.sele_company_keys(0);
                foreach (var item in info_keys)
                {
                    if (item.Value == Convert.ToInt32(str[0]))
                    {
                        string[] keys = item.Key.Split('_');
                        Auto_Company_Info info = objinfo.Sele_entity(Convert.ToInt32(keys[0]));
                        model.Add(info);
                    }
                }



                double d1 = Convert.ToDouble(model.Count) / 10;
                int page2 = Convert.ToInt32(Math.Ceiling(d1));
                ViewData["allpage"] = page2;
                ViewData["allcount"] = allcount;
                DateTime time = DateTime.Now.ToLocalTime();

                List<Auto_Company_Info> ls = model.Skip(page1).Take(10).ToList();

                foreach (var item in ls)
                {
                    string[] Brand_list = new string[] { };

                    if (item.Brand != null)
                    {
                        Brand_list = item.Brand.Split(new char[] { ',' });

                    }
                    string cur_brand = "";
                    List<Auto_Car_Brand> listt = new List<Auto_Car_Brand>();
                    foreach (string s in Brand_list)
                    {
                        if (s != "")
                        {
                            var Brand = objbrand.get_first_brand_by_second_pid(Convert.ToInt32(s));
                            if (listt.Where(c => c.Brand_ID == Brand.Brand_ID).Count() == 0)
                            {
                                cur_brand += Brand.Brand_Name;
                                listt.Add(Brand);
                            }
                        }
                    }
                    ls.Where(c => c.User_ID == item.User_ID).FirstOrDefault().Brand = cur_brand;

                }
                return View(ls);


            }
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult baojia(string id)
        {
            // id is "brandId_page". The brand's Pid leads to the first-level brand shown as
            // pbrand, and the dealer prices are paged ten to a page.
            string[] str = id.Split('_');
            var brand = objbrand.Get_Entity(Convert.ToInt32(str[0]));
            ViewData["brand"] = brand;
            var pbrand = objbrand.get_first_brand_by_second_pid(brand.Pid);
            template_cur cur = objtempcur.get_cur("0");
            ViewData["template"] = cur.value;
            ViewData["pbrand"] = pbrand;
            var config = DoMain.DB_Context.DbSessionFactory.Get_Config();
            ViewData["config"] = config;

            int int_count = 0;
            List<Auto_Car_Price> list = objprice.sele_page_by_brand_ID(Convert.ToInt32(str[1]), out int_count,Convert.ToInt32(str[0]));
            ViewData["page"] = str[1];
            double d1 = Convert.ToDouble(int_count) / 10;
            int page1 = Convert.ToInt32(Math.Ceiling(d1));
            ViewData["allpage"] = page1;
            List<DoMain.Models.safe_info> ls = new List<DoMain.Models.safe_info>(list.Count);
            foreach (var item in list)
            {
                DoMain.Models.safe_info temp = new DoMain.Models.safe_info();
                temp.Brand_ID = item.Brand_ID;
                temp.Car_ID = item.Car_ID;
                temp.Car_Price = item.Car_Price;
                var company = objinfo.Sele_entity(item.User_ID);
                // The parent entity depends only on the brand, so every row gets the same pid.
                // Spread is computed as in jiangjia.
                var Pentity = objbrand.Get_Entity(brand.Pid);
                temp.company_name = company.Company_Name;
                temp.Dealer_Price = item.Dealer_Price;
                temp.If_Post = item.If_Post;
                temp.Price_Date = item.Price_Date;
                temp.Price_ID = item.Price_ID;
                temp.Sale_Info = item.Sale_Info;
                temp.tel = company.Xiao_Shou_Tel;
                temp.User_ID = item.User_ID;
                temp.Spread = Math.Round((item.Car_Price - item.Dealer_Price), 2);
                var entity = objcanshu.Get_Entity(item.Car_ID);
                if (entity != null)
                {
                    temp.car_name = entity.车型名称;
                }
                temp.pid = Pentity.Brand_ID;
                ls.Add(temp);
            }

            return View(ls);
        }

    }
}
