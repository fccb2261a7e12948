/*
 * Serves the group-buy section: a landing page, a per-brand sign-up page, and a second sign-up
 * page that the first page's order link points to. Each action registers repository types on the
 * controller's own Unity container, resolves them, reads area, brand and site settings, and passes
 * the results to the view mostly as ViewData strings, several of them pre-built HTML option lists.
 * Every action first puts a fresh eight-character code from CreatePass into both ViewData and
 * Session, so the page rendered most recently decides the Session value. Only the landing page
 * caches its output and serves later requests from that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using IException;

namespace SeldaNor.Controllers
{
    [Error]
    public class tgController : Controller
    {
        /// <summary>
        /// Each controller instance creates its own container, so every action has to register the
        /// types it needs before it can resolve them. Registrations made in one action do not carry
        /// over to the next request.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        #region 团购主页
        /// <summary>
        /// Builds the landing page from the ordered list of group-buy cars and the brands that have
        /// sign-up entries. It then writes every ViewData value and the view model to cache under
        /// fixed "tg_index_" keys, so later requests are served without touching the other
        /// repositories.
        /// </summary>
        public ActionResult Index()
        {

            // This runs before the cache check, so even a cached page gets a new code, and Session
            // always matches the code the page shows.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            //注册工厂绑定接口

            my_container.RegisterType<IRep_Auto_Public, DoMain.Repository.Rep_Auto_Public>();
            IRep_Auto_Public REP_auto_public = my_container.Resolve<IRep_Auto_Public>();
            // The cached view model is tested here, and on a hit all seven ViewData keys and the
            // model are read back from cache. The model is written last in the save sequence at
            // the end of this method.
            if (REP_auto_public.Get_Cach("tg_index_view") != null)
            {
                ViewData["Area"] = REP_auto_public.Get_Cach("tg_index_Area");
                ViewData["City_ID"] = REP_auto_public.Get_Cach("tg_index_City_ID");
                ViewData["title"] = REP_auto_public.Get_Cach("tg_index_title");
                ViewData["keywords"] = REP_auto_public.Get_Cach("tg_index_keywords");
                ViewData["description"] = REP_auto_public.Get_Cach("tg_index_description");
                ViewData["areas_name"] = REP_auto_public.Get_Cach("tg_index_areas_name");
                ViewData["Pid"] = REP_auto_public.Get_Cach("tg_index_Pid");
                return View(REP_auto_public.Get_Cach("tg_index_view"));
            }

            // These registrations happen only on a cache miss. The brand, car and group-buy
            // repositories are then resolved by their concrete classes, which Unity can build even
            // without a registration.
            my_container.RegisterType<IRep_Auto_I_Tg_BM, DoMain.Repository.Rep_Auto_I_Tg_BM>();
            my_container.RegisterType<IRep_Auto_Car_Tg, DoMain.Repository.Rep_Auto_Car_Tg>();
            my_container.RegisterType<IRep_Auto_I_Tg_Car, DoMain.Repository.Rep_Auto_I_Tg_Car>();
            my_container.RegisterType<IRep_Auto_Car_Brand, DoMain.Repository.Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, DoMain.Repository.Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_City, DoMain.Repository.Rep_Auto_City>();
            my_container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            //解析工厂得到QUERY
            IRep_Auto_Car_Tg REP_auto_tg_help = my_container.Resolve<Rep_Auto_Car_Tg>();
            IRep_Auto_I_Tg_Car REP_auto_tg_Car = my_container.Resolve<Rep_Auto_I_Tg_Car>();
            IRep_Auto_Car_Brand REP_auto_tg_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area REP_auto_tg_areas = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_City REP_auto_tg_City = my_container.Resolve<IRep_Auto_City>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_I_Tg_BM REP_auto_tg_help1 = my_container.Resolve<IRep_Auto_I_Tg_BM>();
            //获取设置中的区域ID
            string config_area = Config.Sele_Area_Config();
            // The configured area ID leads to its city. All areas of that city then fill a
            // SelectList, with Area_ID as each value and Name as each text.
            string city_id = REP_auto_tg_areas.Sele_city_ID(config_area);
            SelectList areas_select = new SelectList(REP_auto_tg_areas.Sele_Area(city_id), "Area_ID", "Name");
            ViewData["areas_name"] = "";
            ViewData["areas_name"] = REP_auto_public.Sele_Name(config_area);
            string area_name = "";
            area_name = REP_auto_public.Sele_Name(config_area);
            string Area = "";
            // Builds the area option markup, and only the option whose value equals the configured
            // area ID as a string is marked selected. For example, with config_area "12" and areas
            // "11" and "12", only the second option gets selected="selected".
            foreach (SelectListItem item in areas_select)
            {
                if (item.Value == config_area)
                {
                    Area = Area + "<option value=" + item.Value + " selected=\"selected\">" + item.Text + "</option>";
                }
                else
                {
                    Area = Area + "<option value=" + item.Value + ">" + item.Text + "</option>";
                }
            }
          

            var config_ = Config.Sele_Config();
            List<Auto_Car_Tg> x = REP_auto_tg_help.Auto_Car_Tg_list(50);
            REP_auto_tg_Car.Auto_I_Tg_Car_list();

            #region 报名的品牌
            // For each brand returned by Sele_pid_Brand_Pin_Yin, the loop fetches that brand's
            // group-buy car rows and collects their Pid2 values as strings, without duplicates and
            // in first-seen order. For example, if brand A has rows with Pid2 5 and 7 and brand B
            // has a row with Pid2 7, list_r becomes ["5","7"].
            List<Auto_Car_Brand> list1_ = new List<Auto_Car_Brand>();
            List<Auto_Car_Brand> list1_1 = REP_auto_tg_Car_Brand.Sele_pid_Brand_Pin_Yin();
            List<string> list_r = new List<string>();

            for (int i = 0; i < list1_1.Count; i++)
            {
                List<Auto_I_Tg_Car> list_pid1 = REP_auto_tg_Car.Auto_I_Tg_Car_Pid(Convert.ToInt32(list1_1[i].Brand_ID.ToString()));
                if (list_pid1.Count > 0)
                {
                    for (int i1 = 0; i1 < list_pid1.Count; i1++)
                    {
                        if (!(list_r.Contains(list_pid1[i1].Pid2.ToString())))
                        {
                            list_r.Add(list_pid1[i1].Pid2.ToString());
                        }
                    }
                }
            }

            // Each collected Pid2 is loaded as a brand entity. list1_ therefore keeps the order of
            // list_r and becomes the view model's brand list.
            for (int i1 = 0; i1 < list_r.Count(); i1++)
            {
                Auto_Car_Brand list1_2 = REP_auto_tg_Car_Brand.Get_Entity(Convert.ToInt32(list_r[i1].ToString()));
                list1_.Add(list1_2);
            }
            string list_r1 = "";

            for (int i1 = 0; i1 < list_r.Count(); i1++)
            {
                list_r1 = list_r1 + list_r[i1].ToString() + ",";
            }



            #endregion

            //报名的品牌
            ViewData["Pid"] = "<select id=\"Pid\" class=\"ksbm_sel\" name=\"Pid\">";
            List<SelectListItem> list2_1 = REP_auto_tg_Car_Brand.Sele_I_Tg_Brand();
            // Index 0 is never rendered from its own value. It is replaced by a placeholder option
            // with an empty value, so the first item of Sele_I_Tg_Brand is dropped from the
            // choices.
            for (int i = 0; i < list2_1.Count; i++)
            {
                if (i == 0)
                {
                    ViewData["Pid"] = ViewData["Pid"] + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                }
                else
                {
                    ViewData["Pid"] = ViewData["Pid"] + "<option value=\"" + list2_1[i].Value + "\">" + list2_1[i].Text + "</option>";
                }
            }

            ViewData["Area"] = Area;
            ViewData["City_ID"] = city_id;
            // Title, keywords and description combine the site name, the configured area's name
            // and the site phone number from the configuration record.
            ViewData["title"] = config_.Site_Name + "看车团_" + area_name + "汽车团购_" + config_.Site_Name;
            ViewData["keywords"] = area_name + "看车团," + area_name + "汽车团购," + area_name + "汽车团购报名";
            ViewData["description"] = config_.Site_Name + "看车团打造" + area_name + "购车价格最低，服务最好的汽车团购平台！省时 省心 省钱 省力！报名热线：" + config_.Site_Tel;
            View_Mode_Tg_Index View_mode = new View_Mode_Tg_Index(x, list1_);
            // The view model is stored last, after the seven ViewData values, using the same keys
            // the cache-hit branch reads.
            REP_auto_public.Set_Cach(ViewData["Area"], "tg_index_Area");
            REP_auto_public.Set_Cach(ViewData["City_ID"], "tg_index_City_ID");
            REP_auto_public.Set_Cach(ViewData["title"], "tg_index_title");
            REP_auto_public.Set_Cach(ViewData["keywords"], "tg_index_keywords");
            REP_auto_public.Set_Cach(ViewData["description"], "tg_index_description");
            REP_auto_public.Set_Cach(ViewData["areas_name"], "tg_index_areas_name");
            REP_auto_public.Set_Cach(ViewData["Pid"], "tg_index_Pid");
            REP_auto_public.Set_Cach(View_mode, "tg_index_view");
            
            return View(View_mode);
        }

        #endregion
        #region 团购报名页面
        /// <summary>
        /// Sign-up page for one brand. Convert.ToInt32 turns a null id into 0 and throws
        /// FormatException on text that is not a number. item is the brand found for id, and item1
        /// is its parent, found through item.Pid. Their names are shown as "parent-child".
        /// </summary>
        public ActionResult baoming(string id)
        {
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_About, DoMain.Repository.Rep_Auto_About>();
            //按城市查询团购车类型
            my_container.RegisterType<IRep_Auto_Area, DoMain.Repository.Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_City, DoMain.Repository.Rep_Auto_City>();
            my_container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            //获取底事件报名的品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, DoMain.Repository.Rep_Auto_Car_Brand>();
            //获取独特销售主张
            my_container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, DoMain.Repository.Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, DoMain.Repository.Rep_Auto_Sys_Wei_Bo>();
            my_container.RegisterType<IRep_Auto_I_Tg_Car, DoMain.Repository.Rep_Auto_I_Tg_Car>();
            my_container.RegisterType<IRep_Auto_Public, DoMain.Repository.Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_I_Tg_BM, DoMain.Repository.Rep_Auto_I_Tg_BM>();
            IRep_Auto_Area REP_auto_tg_areas = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_City REP_auto_tg_City = my_container.Resolve<IRep_Auto_City>();
            IRep_Auto_Sys_Config REP_auto_sys_config = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand REP_auto_tg_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_About Rep_Auto_About = my_container.Resolve<Rep_Auto_About>();
            IRep_Auto_Public REP_auto_tg_Public = my_container.Resolve<IRep_Auto_Public>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Wei_Bo Rep_Auto_Sys_Wei_Bo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_I_Tg_Car i_tg_car = my_container.Resolve<Rep_Auto_I_Tg_Car>();
            IRep_Auto_I_Tg_BM Rep_auto_tg_help = my_container.Resolve<IRep_Auto_I_Tg_BM>();
            //获取设置中的区域ID
            Auto_Sys_Wei_Bo Wei_Bo = Rep_Auto_Sys_Wei_Bo.Sele();
            //按品牌查询
            Auto_I_Tg_Car list = i_tg_car.Sele_By_Brand_ID(Convert.ToInt32(id));
            //查询那个品牌汽车的独特销售主张
            Auto_Car_Brand item = REP_auto_tg_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(id));
            Auto_Car_Brand item1 = REP_auto_tg_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(item.Pid));
            Auto_Sys_Config ConfigAll = Config.Sele_Config();
            // The page text for the activity, notes and questions blocks comes from the About
            // record with ID 1.
            Auto_About Auto_About = Rep_Auto_About.Sele_By_ID(1);
            string config_area = REP_auto_sys_config.Sele_Area_Config();
            string city_id = REP_auto_tg_areas.Sele_city_ID(config_area);
            Auto_Area areas1 = REP_auto_tg_areas.Get_Entity(config_area);
            SelectList areas_select = new SelectList(REP_auto_tg_areas.Sele_Area(city_id), "Area_ID", "Name");
            ViewData["areas_name"] = "";
            ViewData["areas_name"] = REP_auto_tg_Public.Sele_Name(config_area);
            string area_name = "";
            area_name = REP_auto_tg_Public.Sele_Name(config_area);
            string Area = "";
            // Same area option markup as on the landing page. This action does not cache it.
            foreach (SelectListItem item_baoming in areas_select)
            {
                if (item_baoming.Value == config_area)
                {
                    Area = Area + "<option value=" + item_baoming.Value + " selected=\"selected\">" + item_baoming.Text + "</option>";
                }
                else
                {
                    Area = Area + "<option value=" + item_baoming.Value + ">" + item_baoming.Text + "</option>";
                }
            }

            ViewData["Pid"] = "<select id=\"Pid\" class=\"ksbm_sel\" name=\"Pid\">";
            List<SelectListItem> list2_1 = REP_auto_tg_Car_Brand.Sele_I_Tg_Brand();
            for (int i = 0; i < list2_1.Count; i++)
            {
                if (i == 0)
                {
                    ViewData["Pid"] = ViewData["Pid"] + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                }
                else
                {
                    ViewData["Pid"] = ViewData["Pid"] + "<option value=\"" + list2_1[i].Value + "\">" + list2_1[i].Text + "</option>";
                }
            }
            ViewData["Area"] = Area;
            ViewData["City_ID"] = city_id;
            ViewData["Page_BM_huodong"] = Auto_About.Page_BM_huodong;
            ViewData["Page_BM_tishi"] = Auto_About.Page_BM_tishi;
            ViewData["Page_BM_wenti"] = Auto_About.Page_BM_wenti;

            ViewData["Pic_Path"] = item.Url1;
            ViewData["BM_Count"] = Rep_auto_tg_help.Brand_ID_count(Convert.ToInt32(id));
            // Gives a price range such as "10-15万元" when Factory_Min_Price is 10 and
            // Factory_Max_Price is 15.
            ViewData["zdjg"] = item.Factory_Min_Price + "-" + item.Factory_Max_Price + "万元";
            ViewData["tgjg"] = "请先报名，团购会现场公布价格";
            ViewData["gcdd"] = area_name + item1.Brand_Name + "4S店";

            ViewData["tgqq"] = ConfigAll.QQ_qun;
            ViewData["zxrx"] = ConfigAll.Site_Tel;
            ViewData["Brand_Name"] = item1.Brand_Name + "-" + item.Brand_Name;
            ViewData["share"] = Wei_Bo.share;
            string orderurl = "";
            if (ConfigAll.If_Domain)
            {
                orderurl = ConfigAll.Site_Domain.Replace("www.", "tg.") + "/qbaoming/" + item.Brand_ID;
            }
            else
            {
                orderurl = ConfigAll.Site_Domain + "/tg/qbaoming/" + item.Brand_ID;
            }
            ViewData["orderurl"] = orderurl;
            ViewData["title"] = area_name + item.Brand_Name + "看车团_" + area_name + item.Brand_Name + "汽车团购报名_" + area_name + "汽车团购网_" + ConfigAll.Site_Name;
            ViewData["keywords"] = area_name + item.Brand_Name + "看车团," + area_name + "汽车团购," + area_name + "汽车团购报名";
            ViewData["description"] = ConfigAll.Site_Name + item.Brand_Name + "看车团打造" + area_name + "购车价格最低，服务最好的汽车团购平台！省时 省心 省钱 省力！报名热线：" + ConfigAll.Site_Tel;
            return View();
        }
        #endregion
        #region 下线团购报名页面
        /// <summary>
        /// Target of the order link built in baoming. The id is looked up with Sele_Brand_byID
        /// rather than Sele_Brand_Pid, and the method then walks up two parent levels: item, then
        /// item1 through item.Pid, then item2 through item1.Pid. Any missing level leaves a null
        /// brand, and the next Pid or Brand_ID access throws.
        /// </summary>
        public ActionResult qbaoming(string id)
        {
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            //按城市查询团购车类型
            my_container.RegisterType<IRep_Auto_Area, DoMain.Repository.Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_City, DoMain.Repository.Rep_Auto_City>();
            my_container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            //获取底事件报名的品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, DoMain.Repository.Rep_Auto_Car_Brand>();
            //获取类别表
            my_container.RegisterType<IRep_Auto_Class, DoMain.Repository.Rep_Auto_Class>();
            //数据库访问
            IRep_Auto_Area REP_auto_tg_areas = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_City REP_auto_tg_City = my_container.Resolve<IRep_Auto_City>();
            IRep_Auto_Sys_Config REP_auto_sys_config = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand REP_auto_tg_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Class Rep_Auto_Class = my_container.Resolve<Rep_Auto_Class>();




            //获取设置中的区域ID
            string config_area = REP_auto_sys_config.Sele_Area_Config();
            string city_id = REP_auto_tg_areas.Sele_city_ID(config_area);
            SelectList areas_select = new SelectList(REP_auto_tg_areas.Sele_Area(city_id), "Area_ID", "Name");

            string Area = "";
            foreach (SelectListItem item_baoming in areas_select)
            {
                if (item_baoming.Value == config_area)
                {
                    Area = Area + "<option value=" + item_baoming.Value + " selected=\"selected\">" + item_baoming.Text + "</option>";
                }
                else
                {
                    Area = Area + "<option value=" + item_baoming.Value + ">" + item_baoming.Text + "</option>";
                }
            }
            // The raw id string is passed to the view unchanged, before it is parsed below.
            ViewData["car_ID"] = id;
            //根据品牌ID查询独特销售主张
            Auto_Car_Brand item = REP_auto_tg_Car_Brand.Sele_Brand_byID(Convert.ToInt32(id));
            Auto_Car_Brand item1 = REP_auto_tg_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(item.Pid));
            Auto_Car_Brand item2 = REP_auto_tg_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(item1.Pid));

            // Unlike the other two actions, Pid here holds the grandparent brand's numeric ID, not
            // HTML select markup.
            ViewData["Pid"] = item2.Brand_ID;
            ViewData["Brand_Name"] = item1.Brand_Name + "-" + item.Brand_Name;
            ViewData["Area"] = Area;
            ViewData["City_ID"] = city_id;
            return View();
        }
        #endregion
        #region 自动生成特色安全码
        /// <summary>
        /// The alphabet for CreatePass has 35 entries: the ten digits and 25 capital letters, with
        /// "V" left out. The modulus in CreatePass has to match this count to stay inside the
        /// array.
        /// </summary>
        static readonly string[] _allChar = new string[]{
    "0",
    "1",
    "2",
    "3",
    "4",
    "5",
    "6",
    "7",
    "8",
    "9",
    "A",
    "B",
    "C",
    "D",
    "E",
    "F",
    "G",
    "H",
    "I",
    "J",
    "K",
    "L",
    "M",
    "N",
    "O",
    "P",
    "Q",
    "R",
    "S",
    "T",
    "U",
    "W",
    "X",
    "Y",
    "Z"};

        /// <summary>
        /// Returns a code of the given length by drawing four random bytes per character from the
        /// cryptographic provider. A length of zero or less gives an empty string.
        /// </summary>
        public static string CreatePass(int length)
        {
            var builder = new System.Text.StringBuilder();
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    // The four bytes become an unsigned integer, and the remainder after dividing
                    // by 35 selects an index from 0 to 34. For example, a value of 100 gives index
                    // 30, which is "U".
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    builder.Append(_allChar[value % 35]);
                }
            }
            return builder.ToString();
        }
        #endregion
    }
}
