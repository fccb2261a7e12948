/*
 * Builds the pages for the site's topic specials: a paged listing of all specials, and three
 * detail layouts (a show, a new car and a dealer opening) that load one special by id. Each action
 * creates repository objects from the controller's Unity container, fills a view model and
 * ViewData, then renders. The detail actions all call Get_Entity(id) first, because its
 * Company_ID, Car_ID and Template_ID fields feed the later lookups. Every detail action ends with
 * Update_Views(id). The newcar and kaiye actions also put a fresh eight-character code into both
 * ViewData and Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using Unity;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// Most repositories are resolved by their concrete class, which Unity can build without a
    /// prior registration. Only the interface resolves in kaiye depend on RegisterType having run
    /// first.
    /// </summary>
    public class zhuantiController : Controller
    {
        //
        // GET: /zhuanti/

         IUnityContainer my_container = new UnityContainer();

         /// <summary>
         /// Gives the same result as list with id "0_0": all template types, page 1, 20 specials
         /// per page. The 30-minute output cache means repeat requests in that window get the
         /// stored page without running this code.
         /// </summary>
         [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult Index()
         {
             #region 初始化
             //专题接口
             IRep_Auto_Sys_Config Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
             Sys_Config.Sele_Config();
             //首页车展接口
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public Rep_Public = my_container.Resolve<Rep_Auto_Public>();
             my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
             IRep_Auto_Special Rep_Special = my_container.Resolve<Rep_Auto_Special>();
             //分页
             int pageindex = 1;
             // These ViewData defaults match what list sets when no template id or page is given,
             // so one view can serve both actions.
             ViewData["pages"] = 1;
             string sid = "";
             ViewData["Template_ID"] = "";
             int allcount = 0;
            
             //查询添加全部类型专题
             List<Auto_Special> Auto_Special_list = Rep_Special.Sele_Special_list(sid, out allcount, pageindex, 20);
             // The out parameter allcount is filled by Sele_Special_list and then passed to the
             // pager, so the query must run before mypage2.
             View_Model_Zhuan_Ti_list Zhuan_Ti = new View_Model_Zhuan_Ti_list();
             Zhuan_Ti.Auto_Special_list = Auto_Special_list;
             //生成分页
             string linkurl = "0";
             // A linkurl of "0" is the same "no template" marker that list reads back from the
             // first part of its id.
             ViewData["mypage"] = Rep_Public.mypage2("/zhuanti/list", linkurl, allcount, pageindex, 10);
             //初始化结束
             #endregion
            Dispose();
            return View(Zhuan_Ti);

        }

         /// <summary>
         /// Detail page for a show-type special. Every lookup after Get_Entity reads fields of that
         /// entity, so an id with no matching special fails here. Because of the output cache,
         /// Update_Views runs only when the action really executes, not for each cached response
         /// served.
         /// </summary>
         [OutputCache(CacheProfile = "Cache30min")]
         public ActionResult chezhan(int id)
         {
             //实例化专题车展viewmode
             View_Model_Zhuan_Ti_Che_Zhan Zhuan_Ti = new View_Model_Zhuan_Ti_Che_Zhan();
             //注册数据层对象
             my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
             my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
             // The area repository is resolved here by its concrete class. The interface
             // registration a few lines below has no effect on it.
             IRep_Auto_Area sele_area = my_container.Resolve<Rep_Auto_Area>();
             IRep_Auto_I_Tg_Car Rep_I_Tg = my_container.Resolve<Rep_Auto_I_Tg_Car>();
             IRep_Auto_Sys_Wei_Bo Rep_Sys_Wei_Bo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Template_Special Rep_Template_Special = my_container.Resolve<Rep_Auto_Template_Special>();
             IRep_Auto_Car_Brand Rep_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
             IRep_Auto_News Rep_News = my_container.Resolve<Rep_Auto_News>();
             IRep_Auto_Company_Info Rep_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
             IRep_Auto_Sys_Config Rep_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             // Company_ID and Car_ID are comma-separated id lists. Split(',') passes every piece
             // to the repository, including an empty piece left by a trailing comma.
             IRep_Auto_Special Rep_Special = my_container.Resolve<Rep_Auto_Special>();
             //获取专题数据实体
             Zhuan_Ti.Auto_Special = Rep_Special.Get_Entity(id);

             //系统配置
             Zhuan_Ti.Auto_Sys_Config = Rep_Sys_Config.Sele_Config();
             //获取经销商
             Zhuan_Ti.Auto_Company_Infos = Rep_Company_Info.Sele_Che_Zhan_Dealers(Zhuan_Ti.Auto_Special.Company_ID.Split(','));
             //获取图片新闻
             Zhuan_Ti.Auto_News_photos = Rep_News.Sele_News_Che_Zhan_TuPian(12, 62, id.ToString());
             //获取焦点新闻
             Zhuan_Ti.News_jiao_dian = Rep_News.Sele_News_By_Special_ID(31, 3, id.ToString());
             //获取推荐焦点新闻
             Zhuan_Ti.News_Tou_Tiao = Rep_News.Sele_News_By_Special_ID(38, 2, id.ToString());
             //获取经销商品牌
             Zhuan_Ti.Auto_Car_Brands = Rep_Brand.Sele_Brand_Che_Zhan(Zhuan_Ti.Auto_Special.Car_ID.Split(','));
             //获取展会新闻
             Zhuan_Ti.Auto_News_Che_Zhan = Rep_News.Sele_News_Che_Zhan(8, id.ToString());
             //获取行情新闻
             Zhuan_Ti.Auto_News_Hang_Qing = Rep_News.Sele_News_Che_Zhan_Hang_Qing(8, id.ToString());
             //获取新闻到购会
             Zhuan_Ti.Auto_News_Dao_Gou = Rep_News.Sele_News_Che_Zhan_By_Class_ID(5, id.ToString(), false, 29);
             //获取置顶新闻到购会
             Zhuan_Ti.Auto_News_Dao_Gou_Top = Rep_News.Sele_News_Che_Zhan_By_Class_ID(1, id.ToString(), true, 29).FirstOrDefault();
             //获取专题模板配置
             Zhuan_Ti.Auto_Template_Special = Rep_Template_Special.Get_Entity(Zhuan_Ti.Auto_Special.Template_ID);
             //获取微博配置
             Zhuan_Ti.Auto_Sys_Wei_Bo = Rep_Sys_Wei_Bo.Sele();
             //当地品牌
             ViewData["Pid_bm"] = Rep_Brand.Sele_I_Tg_Brand();
             //获取定位的城市
             string cityid = sele_area.Sele_city_ID(Zhuan_Ti.Auto_Sys_Config.Area_ID);
             // Area_ID from the site configuration is first mapped to a city id, and the area list
             // for that city goes to the view.
             ViewData["city"] = sele_area.Sele_Area_List(cityid);
             //访问次数+1
             Rep_Special.Update_Views(id);

             Dispose();
             return View(Zhuan_Ti);
         }

        //生成密码
         static readonly string[] _allChar = new string[]  
            {     
               "0","1","2","3","4", "5","6","7","8","9","A","B","C","D","E","F", 
                "G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","W",
                "X","Y","Z"
            };
         /// <summary>
         /// Builds a string of length characters, each drawn from _allChar with a new 4-byte random
         /// value. A length of zero or less skips the loop and returns an empty string.
         /// </summary>
         public static string CreatePass(int length)
         {
             StringBuilder sb = new StringBuilder();
             //使用加密安全的随机数生成器
             using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
             {
                 // The one 4-byte buffer is reused, because GetBytes overwrites all four bytes on
                 // every pass.
                 byte[] buffer = new byte[4];
                 for (int q = 0; q < length; q++)
                 {
                     rng.GetBytes(buffer);
                     // The four bytes become an unsigned integer, and its remainder by the table
                     // size (35 entries) picks the character. For example, a value of 100 gives
                     // 100 % 35 = 30, which is "U". The table has no "V".
                     sb.Append(_allChar[BitConverter.ToUInt32(buffer, 0) % (uint)_allChar.Length]);
                 }
             }
             //返回生成的字符
             return sb.ToString();
         }
         /// <summary>
         /// The response is not output cached, so the session code and the view counter are set on
         /// every request.
         /// </summary>
         public ActionResult newcar(int id)
         {
             // The same code is stored for the view to display and in session state, so it can
             // still be read on later requests from this session.
             ViewData["CreatePass"] = CreatePass(8);
             Session["CreatePass"] = ViewData["CreatePass"];
             //注册数据层对象
             my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
             my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
             my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
             my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
             my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             // All eleven registrations above are followed by resolves of concrete classes, so the
             // order between registering and resolving makes no difference here.
             IRep_Auto_Sys_Wei_Bo Rep_Wei_Bo= my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>();
             IRep_Auto_Photo Rep_Photo = my_container.Resolve<Rep_Auto_Photo>();
             IRep_Auto_Template_Special Rep_Template_Special = my_container.Resolve<Rep_Auto_Template_Special>();
             IRep_Auto_News Rep_News = my_container.Resolve<Rep_Auto_News>();
             IRep_Auto_Che_Sheng Rep_Che_Sheng = my_container.Resolve<Rep_Auto_Che_Sheng>();
             IRep_Auto_Can_Shu Rep_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();
             IRep_Auto_Company_Info Rep_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
             IRep_Auto_Sys_Config Rep_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
             IRep_Auto_Special Rep_Special = my_container.Resolve<Rep_Auto_Special>();
             IRep_Auto_Car_Brand Rep_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
             //实例化专题Viewmodel
             View_Model_Zhuan_Ti_Newcar Zhuan_Ti = new View_Model_Zhuan_Ti_Newcar();
             //获取专题数据实体
             Zhuan_Ti.Auto_Special = Rep_Special.Get_Entity(id);
             //系统配置
             Zhuan_Ti.Auto_Sys_Config = Rep_Sys_Config.Sele_Config();
             //获取车型ID
             int car_id = Convert.ToInt32(Zhuan_Ti.Auto_Special.Car_ID.Split(',')[0]);
             //获取品牌实体
             Zhuan_Ti.Auto_Car_Brand = Rep_Brand.Get_Entity(car_id);
             //获取厂家ID
             Zhuan_Ti.Brand_ID = Rep_Brand.Sele_Brand_byID(Zhuan_Ti.Auto_Car_Brand.Pid).Pid;
             //获取经销商ID
             int com_brand_id = Convert.ToInt32(Zhuan_Ti.Auto_Special.Company_ID.Split(',')[0]);
             //获取经销商
             Zhuan_Ti.Auto_Company_Info = Rep_Company_Info.Sele_Che_Zhan_Dealers(Zhuan_Ti.Auto_Special.Company_ID.Split(','));
             //获取当前车源品牌发动机配置
             Zhuan_Ti.fadongji = Rep_Can_Shu.Sele_Pai_Liang(Zhuan_Ti.Auto_Car_Brand.Brand_ID);
             //获取当前车源品牌级别配置
             Zhuan_Ti.jibie = Rep_Can_Shu.Get_Grade(Zhuan_Ti.Auto_Car_Brand.Brand_Grade);
             //获取当前车源品牌驱动形式配置
             Zhuan_Ti.jiegou = Rep_Che_Sheng.Sele_Che_Sheng_Jie_Gou(Zhuan_Ti.Auto_Car_Brand.Brand_ID);
             //获取焦点对比
             Zhuan_Ti.Auto_News_Jiao_Dian = Rep_News.Sele_News_By_Special_ID(31, 3, id.ToString());
             //取推荐购车新闻
             Zhuan_Ti.Auto_News_Tui_Jian = Rep_News.Sele_News_By_Special_ID(38, 2, id.ToString());
             //获取经销商品牌推荐新闻news_attr_2
             Zhuan_Ti.Auto_News = Rep_News.Sele_News_Dealer(8, Zhuan_Ti.Auto_Car_Brand.Brand_ID);
             //获取专题模板配置
             Zhuan_Ti.Auto_Template_Special = Rep_Template_Special.Get_Entity(Zhuan_Ti.Auto_Special.Template_ID);
             // Three photo sets of up to 12 each are taken for the brand: exterior, detail and
             // interior. They are told apart only by the category string passed in.
             Zhuan_Ti.list_photo_wai_guan = Rep_Photo.Sele_Auto_Photo_New_Car(Zhuan_Ti.Auto_Car_Brand.Brand_ID, "waiguan", 12);
             Zhuan_Ti.list_photo_xi_jie = Rep_Photo.Sele_Auto_Photo_New_Car(Zhuan_Ti.Auto_Car_Brand.Brand_ID, "xijie", 12);
             Zhuan_Ti.list_photo_zhong_kong = Rep_Photo.Sele_Auto_Photo_New_Car(Zhuan_Ti.Auto_Car_Brand.Brand_ID, "zhongkong", 12);
             // Brand_ID comes from the model entity loaded from the first id in Car_ID. For Car_ID
             // "12,15," that is model 12. The manufacturer id stored in Zhuan_Ti.Brand_ID comes
             // one level further up, as the Pid of the record that the model's Pid points to.
             ViewData["car_ID"] = Rep_Can_Shu.Sele_Car_By_Brand_ID(Zhuan_Ti.Auto_Car_Brand.Brand_ID);
             string cityid = area.Sele_city_ID(Zhuan_Ti.Auto_Sys_Config.Area_ID);
             ViewData["city"] = area.Sele_Area_List(cityid);
             // Takes the user id of the first dealer returned for Company_ID, so the dealer query
             // must return at least one row.
             ViewData["company_ID"] = Zhuan_Ti.Auto_Company_Info[0].User_ID;
             Zhuan_Ti.Auto_Sys_Wei_Bo = Rep_Wei_Bo.Sele();
             //访问次数+1
             Rep_Special.Update_Views(id);
             Dispose();
             return View(Zhuan_Ti);
         }

         /// <summary>
         /// The response is not output cached, so the session code, the view counter and the brand
         /// list are produced on every request.
         /// </summary>
         public ActionResult kaiye(int id)
         {
             // Dealer opening page. It loads one dealer, builds an area drop-down and a brand list
             // as raw HTML strings, and picks the link base for each car from the dealer and site
             // settings.
             ViewData["CreatePass"] = CreatePass(8);
             Session["CreatePass"] = ViewData["CreatePass"];
             #region 初始化
             my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Sys_Wei_Bo Rep_Sys_Wei_Bo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Template_Special Rep_Template_Special = my_container.Resolve<Rep_Auto_Template_Special>();
             IRep_Auto_Area Rep_Area = my_container.Resolve<Rep_Auto_Area>();
             IRep_Auto_Car_Brand Rep_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
             IRep_Auto_Sys_Config Rep_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
             IRep_Auto_News Rep_News = my_container.Resolve<Rep_Auto_News>();
             IRep_Auto_Company_Info Rep_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
             IRep_Auto_Special Rep_Special = my_container.Resolve<Rep_Auto_Special>();
             View_Model_Zhuan_Ti_Kai_Ye Zhuan_Ti = new View_Model_Zhuan_Ti_Kai_Ye();
             // These two resolve by interface, so they depend on the RegisterType calls for
             // IRep_Auto_Public and IRep_Auto_Area above. Registering IRep_Auto_Area twice leaves
             // the same mapping.
             IRep_Auto_Public Rep_Public = my_container.Resolve<IRep_Auto_Public>();
             IRep_Auto_Area area = my_container.Resolve<IRep_Auto_Area>();
             #endregion
             // Company_ID is read as one id plus a single trailing character, which Substring
             // drops. For example "37," becomes 37. A value holding several ids, such as "37,41,",
             // leaves "37,41", and Convert.ToInt32 throws on that.
             Zhuan_Ti.Auto_Special = Rep_Special.Get_Entity(id);
             //获取经销商ID
             int com_brand_id = Convert.ToInt32(Zhuan_Ti.Auto_Special.Company_ID.Substring(0, Zhuan_Ti.Auto_Special.Company_ID.Length - 1));
             //获取经销商信息
             Auto_Company_Info Auto_Company_Info = Rep_Company_Info.Sele_entity(com_brand_id);
             Zhuan_Ti.Auto_Company_Info = Auto_Company_Info;
             Zhuan_Ti.Auto_News_tuijian = Rep_News.Sele_News_By_Special_ID(38, 1, id.ToString());
             Zhuan_Ti.Auto_News_No_tuijian = Rep_News.Sele_Special_List(8, id.ToString());
             //系统设置
             Auto_Sys_Config Auto_Sys_Config = Rep_Sys_Config.Sele_Config();
             Zhuan_Ti.Auto_Sys_Config = Auto_Sys_Config;
             // The configured area id is used twice: to find its parent city for the area list,
             // and to mark the matching option as selected.
             string areaID = Auto_Sys_Config.Area_ID;
             //获取省份/直辖市id
             string cityid = area.Sele_city_ID(areaID);
             //获取地区
             SelectList List = new SelectList(area.Sele_Area(cityid), "Area_ID", "Name");
             Rep_Public.Sele_Name(areaID);
             string option = "";
             //组合option
             foreach (SelectListItem item in List)
             {
                 // A string comparison between the SelectList item value (taken from the Area_ID
                 // property) and the configured id. At most one option per matching value gets
                 // selected="selected".
                 if (item.Value == areaID)
                 {
                     option += "<option value=" + item.Value + " selected=\"selected\">" + item.Text + "</option>";
                 }
                 else
                 {
                     option += "<option value=" + item.Value + ">" + item.Text + "</option>";
                 }
             }
             // The options are passed as a ready-made HTML fragment. Names and values are inserted
             // without encoding or quotes around the value.
             ViewData["Area"] = option;
             ViewData["company_ID"] = Zhuan_Ti.Auto_Special.Company_ID;
             //获取当地品牌
             ViewData["Pid"] = Rep_Brand.Sele_Company_Brand(Zhuan_Ti.Auto_Company_Info.User_ID);
             string cityid1 = Rep_Area.Sele_city_ID(Zhuan_Ti.Auto_Sys_Config.Area_ID);
             ViewData["city"] = Rep_Area.Sele_Area_List(cityid1);
            // Site_Domain must be an absolute URI or the Uri constructor throws. Its Host is used
            // only in the If_Domain branch below.
            Uri site_domain=new Uri(Auto_Sys_Config.Site_Domain);
            string brand_list = "";
             string tempCouOption = "";
             string tempPaiOption = "";
             string tempChangOption = "";
             if (Auto_Company_Info.If_Open)
             {
                 if (Auto_Company_Info.Theme_ID == 4)//经纪人模板外链
                 {
                     tempCouOption = Auto_Company_Info.Erji_Dns + "/dealer/" + Auto_Company_Info.User_ID + "/car/";


                 }
                 else//其他模板外链
                 {
                     tempCouOption = Auto_Company_Info.Erji_Dns + "/vip/" + Auto_Company_Info.User_ID + "/cars/";
                 }
             }
             else if (Auto_Sys_Config.If_Domain)
             {
                 if (Auto_Company_Info.Theme_ID == 4)//经纪人模板
                 {
                     tempCouOption = "http://dealer." + site_domain.Host.Replace("www.", string.Empty) +"/" + Auto_Company_Info.User_ID + "/car/";


                 }
                 else//其他模板
                 {
                     tempCouOption = "http://vip." + site_domain.Host.Replace("www.", string.Empty) + "/" + Auto_Company_Info.User_ID + "/cars/";
                 }
             }
             else
             {
                 if (Auto_Company_Info.Theme_ID == 4)//经纪人模板
                 {
                     tempCouOption = Auto_Sys_Config.Site_Domain + "/dealer/" + Auto_Company_Info.User_ID + "/car/";


                 }
                 else//其他模板
                 {
                     tempCouOption = Auto_Sys_Config.Site_Domain + "/vip/" + Auto_Company_Info.User_ID + "/cars/";
                 }
             }
                 // IndexOf(',') > 0 needs a comma that is not the first character. So a single id
                 // with no comma produces an empty brand list, and the first entry of the split is
                 // never empty. That ensures the i == 0 branch opens the first heading and list.
                 if (Auto_Company_Info.Car!=null&&Auto_Company_Info.Car.IndexOf(',') > 0)
             {
                 string[] car_id_array = Auto_Company_Info.Car.Split(',');
                 for (int i = 0; i < car_id_array.Length; i++)
                 {
                     if (car_id_array[i] != "")
                     {
                         // Each id is a model. Its Pid gives the brand, used for the heading and
                         // for grouping, and that brand's Pid gives the level above it. A missing
                         // record makes the next Pid lookup throw.
                         Auto_Car_Brand Auto_Car_Brand = Rep_Brand.Sele_Brand_byID(Convert.ToInt32(car_id_array[i]));
                         Auto_Car_Brand Auto_Car_Brand2 = Rep_Brand.Sele_Brand_byID(Auto_Car_Brand.Pid);
                         Auto_Car_Brand Auto_Car_Brand3 = Rep_Brand.Sele_Brand_byID(Auto_Car_Brand2.Pid);

                         // Grouping compares each brand name only with the previous entry's brand
                         // name. For Car "3,4,9," with 3 and 4 under brand A and 9 under B, the
                         // output is a heading A list holding 3 and 4, then a heading B list
                         // holding 9. Ids for one brand that are not next to each other produce a
                         // second heading.
                         if (i == 0)
                         {
                             brand_list += @" <h3 class=""brand"">" + Auto_Car_Brand2.Brand_Name + @"</h3><ul class=""imglist imglist5""><li class=""bd1Imge8e8e8""><a href=""" + tempCouOption + Auto_Car_Brand.Brand_ID + @"""target=""_blank""> <img src=""" + Auto_Car_Brand.Url4 +
                                                         @""" /></a><p></p>" + Auto_Car_Brand.Brand_Name + @"</li>";
                             tempPaiOption = Auto_Car_Brand2.Brand_Name;
                             tempChangOption = Auto_Car_Brand3.Brand_Name;
                         }
                         else if (tempPaiOption != Auto_Car_Brand2.Brand_Name)
                         {
                             // A brand change closes the open list before it starts the new
                             // heading and list.
                             brand_list += @"</ul> <h3 class=""brand"">" + Auto_Car_Brand2.Brand_Name + @"</h3><ul class=""imglist imglist5""><li class=""bd1Imge8e8e8""><a href=""" + tempCouOption + Auto_Car_Brand.Brand_ID + @"""target=""_blank""> <img src=""" + Auto_Car_Brand.Url4 +
                                                         @""" /></a><p></p>" + Auto_Car_Brand.Brand_Name + @"</li>";
                             tempPaiOption = Auto_Car_Brand2.Brand_Name;
                             tempChangOption = Auto_Car_Brand3.Brand_Name;
                         }
                         else
                         {
                             // Same brand as the previous entry, so only a list item is added to
                             // the open list.
                             brand_list += @"<li class=""bd1Imge8e8e8""><a href=""" + tempCouOption + Auto_Car_Brand.Brand_ID + @"""target=""_blank""> <img src=""" + Auto_Car_Brand.Url4 +
                                                          @""" /></a><p></p>" + Auto_Car_Brand.Brand_Name + @"</li>";
                             tempPaiOption = Auto_Car_Brand2.Brand_Name;
                             tempChangOption = Auto_Car_Brand3.Brand_Name;
                         }
                     }

                 }
                 // Closes the last open list. An empty entry, such as the one after a trailing
                 // comma, adds nothing.
                 brand_list += "</ul>";
                 ViewData["brand_list"] = brand_list;
             }else{
                // The view always receives a brand_list value, and it is an empty string when
                // there are no comma-separated cars.
                ViewData["brand_list"] = "";
            }
             Zhuan_Ti.Auto_Template_Special = Rep_Template_Special.Get_Entity(Zhuan_Ti.Auto_Special.Template_ID);
             Zhuan_Ti.Auto_Sys_Wei_Bo = Rep_Sys_Wei_Bo.Sele();
             Zhuan_Ti.Auto_News_Jiao_Dian = Rep_News.Sele_News_By_Special_ID(31, 3, id.ToString());
             // Runs on every request because this action has no output cache.
             Rep_Special.Update_Views(id);
             Dispose();
             return View(Zhuan_Ti);
           
           
         }
         /// <summary>
         /// The id has the form "template_page". For example "5_3" shows template 5, page 3, and
         /// "0_2" shows all templates on page 2. A null or empty id becomes "0_0".
         /// </summary>
         [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult list(string id)
        {
            //初始化专题接口
            IRep_Auto_Sys_Config Sys_Config= my_container.Resolve<Rep_Auto_Sys_Config>();
            Sys_Config.Sele_Config();
            //初始化首页车展接口
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public Rep_Public = my_container.Resolve<Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            IRep_Auto_Special Rep_Special = my_container.Resolve<Rep_Auto_Special>();
            //分页
            if (id == null || id == "")
            {
                id = "0_0";
            }
            // RemoveEmptyEntries drops empty pieces. So an id with no part after the underscore,
            // such as "5_", leaves one element, and the urlarr[1] read below throws.
            string[] urlarr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int pageindex = 1;
            ViewData["pages"] = 1;
            string sid = "";
            ViewData["Template_ID"] = "";
            // "0" in the first part means no template filter, and sid stays empty for the query.
            if (urlarr[0].ToString() != "0")
            {
                sid = urlarr[0].ToString();
                ViewData["Template_ID"] = urlarr[0].ToString();
            }
            // A page part of "0" keeps page 1. Any other value must parse as an integer or
            // Convert.ToInt32 throws.
            if (urlarr[1].ToString() != "0")
            {
                pageindex = Convert.ToInt32(urlarr[1].ToString());
                ViewData["pages"] = pageindex;
            }
            int allcount = 0;
            //查询添加全部类型专题
            List<Auto_Special> Auto_Special_list = Rep_Special.Sele_Special_list(sid,out allcount, pageindex,20);
            View_Model_Zhuan_Ti_list Zhuan_Ti = new View_Model_Zhuan_Ti_list();
            Zhuan_Ti.Auto_Special_list = Auto_Special_list;
            //生成分页
            string linkurl = urlarr[0].ToString();
            // The template part is passed back as the link key, so the pager's links keep the
            // current template filter while the page changes.
            ViewData["mypage"] = Rep_Public.mypage2("/zhuanti/list", linkurl, allcount, pageindex, 10);
            Dispose();
            return View(Zhuan_Ti);
        }

    }
}
