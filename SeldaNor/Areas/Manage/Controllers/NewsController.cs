/*
 * Serves the management-area pages for news articles, photo and video news, specials,
 * recommendation positions and news classes, each as one action that returns its view. Most
 * actions follow one path: map repository interfaces on the controller's Unity container, resolve
 * repository classes, query them, and put dropdown lists, selected values and settings into
 * ViewData for the view. The edit actions first read an ID from the request and load the entity,
 * so the same lists come back with the stored value preselected. The only state shared between
 * actions is the container field, which collects registrations as actions run.
 * News_Position_Data_Admin builds its table rows as HTML in code.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Collections.Generic;
using DoMain.Models;
using Authorization;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;

namespace SeldaNor.Areas.Manage.Controllers
{
    /// <summary>
    /// The UserAuthorize attribute is placed on the class, so it applies to every action below
    /// rather than to selected ones.
    /// </summary>
    [UserAuthorize]
    public class NewsController : Controller
    {
       
        /// <summary>
        /// One container per controller instance, created with the field. RegisterType calls in
        /// each action add interface mappings to it, and calling RegisterType again for the same
        /// pair replaces the earlier mapping. The actions resolve concrete repository classes,
        /// which Unity can build without a mapping.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        //
        // GET: /News/
        #region News
        #region 页面视图
        public ActionResult Index()
        {
            // Index and Select_Special_First render their views with no model and no ViewData.
            return View();
        }
        public ActionResult Select_Special_First()
        {
            return View();
        }
        #endregion        

        #region 添加新闻视频
        /// <summary>
        /// Add form for video news. It fills the author, source, area, video class, picture size
        /// and position lists. Nothing is preselected because no entity exists yet.
        /// </summary>
        public ActionResult News_Video_Add()
        {
            // The five mappings cover the repositories this action uses. Each action registers its
            // own set, so the container holds only what the actions run so far have added.
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            // Each local is typed as the interface but resolved by its class, so it gets that
            // repository class directly.
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();
            //文章作者
            ViewData["Author_ID"] = rac.Sele_Author();
            //文章来源
            ViewData["Source_ID"] = rac.Sele_Souce();
            //配置
            Auto_Sys_Config asc = rass.Sele_Config();

            // Two-step area lookup. The configured Area_ID is turned into a city ID, and that city
            // ID selects the area list. The add actions for articles and photos get their starting
            // ID from Sele_Area_Config instead.
            string configID = raa.Sele_city_ID(asc.Area_ID);
            ViewData["Area"] = raa.Sele_Area_List(configID);
            // The "video" argument limits the class dropdown to video classes. Articles use
            // "article" and photos use "photo" elsewhere in this controller.
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("video");
            // The size limit is shown as text with a unit. For example, Pic_Size 500 becomes
            // "500KB". The number comes from the config row, not from the request.
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            // Add forms list every position. Edit forms use Sele_Position_Selected so the saved
            // positions come back marked.
            ViewData["Position"] = rap.Sele_Position_All();
            Dispose();
            return View();
        }
        #endregion

        #region 编辑新闻视频
        /// <summary>
        /// Video list page. The only server-side data is the video class filter, and the list
        /// itself is not loaded here.
        /// </summary>
        public ActionResult News_Video_Admin()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();

            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("video");
            Dispose();
            return View();
        }

        #endregion 
        #region 编辑新闻
        /// <summary>
        /// Edit form for an article. It reads News_ID from the request, loads the news row and its
        /// main-content row, then rebuilds every dropdown with the stored values selected. The
        /// loaded Auto_News is passed to the view as its model.
        /// </summary>
        public ActionResult News_Edit()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            my_container.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
            my_container.RegisterType<IRep_Auto_News_Postion, Rep_Auto_News_Postion>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();

            IRep_Auto_News_Car ranc = my_container.Resolve<Rep_Auto_News_Car>();
            IRep_Auto_News_Company ranco = my_container.Resolve<Rep_Auto_News_Company>();

            // The main-content row is separate from the news row. The edit form takes its HTML
            // body from it and falls back to an empty string.
            IRep_Auto_News_Main ranm = my_container.Resolve<Rep_Auto_News_Main>();
            string memory_Code = "";

            IRep_Auto_News_Postion ranpo = my_container.Resolve<Rep_Auto_News_Postion>();
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();
            // Request[] searches the query string, the form and other collections. If News_ID is
            // absent, ToString() on null throws NullReferenceException, and a non-numeric value
            // makes Convert.ToInt32 throw FormatException.
            int news_ID = Convert.ToInt32(Request["News_ID"].ToString());
            Auto_News News = ran.Sele_entity_by_ID(news_ID);
            // If a news item has no main-content row, Get_Entity returns null here. memory_Code
            // then stays "" and the editor opens empty instead of failing.
            Auto_News_Main anm = ranm.Get_Entity(news_ID);
            if (anm != null)
            {
                memory_Code = anm.News_Html;
            }
            ViewData["Author_ID"] = rac.Sele_Author();
            // The brand IDs are stored in ViewData first and read back two statements later.
            // Get_Car_ID must return a non-null value, or the ToString() call below throws.
            ViewData["brand_ID"] = ranc.Get_Car_ID(News.News_ID);
            //文章来源
            ViewData["Source_ID"] = rac.Sele_Souce();
            // The stored brand IDs are passed as text so the brand list can mark them. The company
            // pair below follows the same pattern, with the same non-null requirement on
            // Get_Company_ID.
            ViewData["brand_list"] = ral.Sele_brand_list(ViewData["brand_ID"].ToString());
            //配置
            Auto_Sys_Config asc = rass.Sele_Config();
            string configID = raa.Sele_city_ID(asc.Area_ID);
            // The area list is built from the configured city but with the article's own City_ID
            // marked as selected.
            ViewData["Area"] = raa.Sele_Area_List_Selected(configID, News.City_ID);
            // The class dropdown is limited to "article" classes, with the article's News_Class_ID
            // preselected.
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type_Selected("article", News.News_Class_ID);
            ViewData["Memory_Html"] = memory_Code;
            ViewData["company_ID"] = ranco.Get_Company_ID(News.News_ID);
            ViewData["company_list"] = ral.Sele_Company_List(ViewData["company_ID"].ToString());
            
            // The special-topic list is built with the article's Zhuan_Ti_ID passed in, so its
            // current special can be shown as chosen.
            ViewData["zhuanti_list"] = ral.Sele_Zhuanti_list(News.Zhuan_Ti_ID);
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            // Position IDs come from the news-to-position table. They are used for the preselected
            // list and are also passed raw as position_ID so the view has them as text.
            string positionID = ranpo.Get_position_ID(News.News_ID);
            ViewData["Position"] = rap.Sele_Position_Selected(positionID);
            // The If_Good and If_Post flags are turned into view data by the position repository.
            // The boolean goes in and the view gets the matching option markup or list back.
            ViewData["If_Good"] = rap.Sele_Is_Position(News.If_Good);
            ViewData["If_Post"] = rap.Sele_Is_Post(News.If_Post);
            ViewData["position_ID"] = positionID;
            // The link flag decides which of two form blocks is hidden. Linked news hides the
            // block tied to "ddstyle" and shows the one tied to "dstyle", and if_link becomes 1.
            // Unlinked news does the reverse with if_link 0. Exactly one of the two style strings
            // is the display:none attribute.
            if (News.If_Link)
            {
                ViewData["ddstyle"] = "style=\"display:none;\"";
                ViewData["dstyle"] = "";
                ViewData["if_link"] = 1;
            }
            else
            {
                ViewData["dstyle"] = "style=\"display:none;\"";
                ViewData["ddstyle"] = "";
                ViewData["if_link"] = 0;
            }
            // Besides the 1/0 toggle, the news repository turns the If_Link flag into a separate
            // view value for the link option.
            ViewData["If_Link_value"] = ran.If_link(News.If_Link);

            Dispose();
            return View(News);
        }

        /// <summary>
        /// Edit form for photo news. It follows the article edit flow, but with the "photo" class
        /// list and the picture list for the item, and without brand, company, author or source
        /// data.
        /// </summary>
        public ActionResult News_Photo_Edit()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();

            // These two mappings come after several Resolve calls. The order does not matter for
            // those calls because they ask for concrete classes.
            my_container.RegisterType<IRep_Auto_News_Postion, Rep_Auto_News_Postion>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();

            IRep_Auto_News_Main ranm = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Auto_News_Postion ranpo = my_container.Resolve<Rep_Auto_News_Postion>();

            int news_ID = Convert.ToInt32(Request["News_ID"].ToString());
            Auto_News News = ran.Sele_entity_by_ID(news_ID);
            // The position IDs are read once here for the preselected list. They are read again
            // further down for the raw position_ID value.
            string position = ranpo.Get_position_ID(news_ID);

            Auto_News_Main anm = ranm.Get_Entity(news_ID);
            string memory_Code = "";
            if (anm != null)
            {
                memory_Code = anm.News_Html;
            }
            

            //配置
            Auto_Sys_Config asc = rass.Sele_Config();
            string configID = raa.Sele_city_ID(asc.Area_ID);
            ViewData["Area"] = raa.Sele_Area_List_Selected(configID, News.City_ID);
            // Photo classes only, with the current class selected.
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type_Selected("photo", News.News_Class_ID);
            ViewData["zhuanti_list"] = ral.Sele_Zhuanti_list(News.Zhuan_Ti_ID);
            // The picture list is loaded by news ID. The main-content HTML goes out under
            // pic_p_list here, instead of Memory_Html as in the article and video forms.
            ViewData["pic_list"] = ranm.Pic_list(news_ID);
            ViewData["pic_p_list"] = memory_Code;
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            ViewData["Position"] = rap.Sele_Position_Selected(position);
            ViewData["If_Good"] = rap.Sele_Is_Position(News.If_Good);
            ViewData["If_Post"] = rap.Sele_Is_Post(News.If_Post);
            ViewData["position_ID"] = ranpo.Get_position_ID(News.News_ID);
            if (News.If_Link)
            {
                ViewData["ddstyle"] = "style=\"display:none;\"";
                ViewData["dstyle"] = "";
                ViewData["if_link"] = 1;
            }
            else
            {
                ViewData["dstyle"] = "style=\"display:none;\"";
                ViewData["ddstyle"] = "";
                ViewData["if_link"] = 0;
            }
            ViewData["If_Link_value"] = ran.If_link(News.If_Link);
            Dispose();
            return View(News);
        }

        /// <summary>
        /// Edit form for video news. It loads the news and main-content rows like the article form
        /// and adds the brand list, but has no company, author or source data.
        /// </summary>
        public ActionResult News_Video_Edit()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            my_container.RegisterType<IRep_Auto_News_Postion, Rep_Auto_News_Postion>();

            IRep_Auto_News_Postion ranpo = my_container.Resolve<Rep_Auto_News_Postion>();
            IRep_Auto_News_Car ranc = my_container.Resolve<Rep_Auto_News_Car>();
            IRep_Auto_News_Main ranm = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();
            int news_ID = Convert.ToInt32(Request["News_ID"].ToString());
            Auto_News News = ran.Sele_entity_by_ID(news_ID);
            Auto_News_Main anm = ranm.Get_Entity(news_ID);
            string memory_Code = "";
            if (anm != null)
            {
                memory_Code = anm.News_Html;
            }

            //配置
            string brand_ID = ranc.Get_Car_ID(news_ID);
            string position = ranpo.Get_position_ID(news_ID);
            Auto_Sys_Config asc = rass.Sele_Config();
            string configID = raa.Sele_city_ID(asc.Area_ID);
            ViewData["Area"] = raa.Sele_Area_List_Selected(configID, News.City_ID);


            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type_Selected("video", News.News_Class_ID);
            // brand_ID is kept in a local string and passed as is, so no ToString() call is made
            // on the stored ViewData value here.
            ViewData["brand_list"] = ral.Sele_brand_list(brand_ID);
            ViewData["brand_ID"] = brand_ID;
            ViewData["zhuanti_list"] = ral.Sele_Zhuanti_list(News.Zhuan_Ti_ID);
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            ViewData["Position"] = rap.Sele_Position_Selected(position);
            ViewData["If_Good"] = rap.Sele_Is_Position(News.If_Good);
            ViewData["If_Post"] = rap.Sele_Is_Post(News.If_Post);
            ViewData["Memory_Html"] = memory_Code;
            if (News.If_Link)
            {
                ViewData["ddstyle"] = "style=\"display:none;\"";
                ViewData["dstyle"] = "";
                ViewData["if_link"] = 1;
            }
            else
            {
                ViewData["dstyle"] = "style=\"display:none;\"";
                ViewData["ddstyle"] = "";
                ViewData["if_link"] = 0;
            }
            ViewData["If_Link_value"] = ran.If_link(News.If_Link);
            Dispose();
            return View(News);
        }
        #endregion

        #region 新闻列表

        /// <summary>
        /// Article list page. It loads only the "article" class filter, and the rows are not loaded
        /// in this action.
        /// </summary>
        public ActionResult News_Admin()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();

            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("article");

            Dispose();
            return View();
        }
        /// <summary>
        /// Photo list page. It loads only the "photo" class filter.
        /// </summary>
        public ActionResult News_Photo_Admin()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();

            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("photo");

            Dispose();
            return View();
        }
        /// <summary>
        /// Add form for photo news. It fills the same lists as the article add form, but with photo
        /// classes.
        /// </summary>
        public ActionResult News_Photo_Add()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();
            //文章作者
            ViewData["Author_ID"] = rac.Sele_Author();
            //文章来源
            ViewData["Source_ID"] = rac.Sele_Souce();
            //配置
            string config_ID = rass.Sele_Area_Config();
            // The config row is still loaded, but only for Pic_Size. The area ID passed to
            // Sele_city_ID comes from the Sele_Area_Config result instead of asc.Area_ID.
            Auto_Sys_Config asc = rass.Sele_Config();
            string configID = raa.Sele_city_ID(config_ID);
            ViewData["Area"] = raa.Sele_Area_List(configID);
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("photo");
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            ViewData["Position"] = rap.Sele_Position_All();
            Dispose();
            return View();
        }
        /// <summary>
        /// Add form for a company special. The template list is fetched with a fixed numeric
        /// argument. Unlike the exhibition and new-car forms, it puts no position list in ViewData
        /// even though a position repository is resolved.
        /// </summary>
        public ActionResult News_Special_Company_Add()
        {
            //配置
            my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Template_Special rats = my_container.Resolve<Rep_Auto_Template_Special>();

            //标记ID
            ViewData["Template_ID"] = rats.Sele_Entity_List(96);

            //获取项目设置
            Auto_Sys_Config asc = rass.Sele_Config();
            // Only the picture size limit is taken from the config row here.
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            Dispose();
            return View();
        }
        /// <summary>
        /// Add form for an exhibition special. It loads a template list with its own fixed
        /// argument, plus every position and the picture size.
        /// </summary>
        public ActionResult News_Special_Exhibition_Add()
        {
            //配置
            my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Template_Special rats = my_container.Resolve<Rep_Auto_Template_Special>();

            //标记ID
            ViewData["Template_ID"] = rats.Sele_Entity_List(97);
            // All positions are listed with none preselected, as is usual for add forms.
            ViewData["Position"] = rap.Sele_Position_All();

            //获取项目设置
            Auto_Sys_Config asc = rass.Sele_Config();
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            Dispose();
            return View();
        }
        /// <summary>
        /// Edit form for a company special. It loads the special by ID and passes it as the model,
        /// with its template, brand, company, main picture, header text, pictures and
        /// recommendation flag in ViewData.
        /// </summary>
        public ActionResult News_Special_Company_Edit()
        {
            // Convert.ToInt32 on a missing value (null) returns 0 instead of throwing, so a
            // request without ID loads whatever Get_Entity returns for 0. A non-numeric ID still
            // throws FormatException.
            int id = Convert.ToInt32(Request["ID"]);
            my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();

            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Special ras=my_container.Resolve<Rep_Auto_Special>();

            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            
            // Every later line reads from temp, so Get_Entity must return a row for this ID or the
            // first property access throws NullReferenceException.
            Auto_Special temp = ras.Get_Entity(id);

            // The template selection is built by the position repository from the special's
            // Template_ID, not by the template repository used in the add forms.
            ViewData["Template_ID"] = rap.Sele_Postition_Selected_By_ID(temp.Template_ID);
            
            ViewData["brand_ID"] = temp.Car_ID;

            ViewData["User_ID"] = temp.Company_ID;
            ViewData["Main_Pic"] = temp.Main_Pic;
            ViewData["Memory_Html"] = temp.Special_Head_Word;
            // The special's pictures are looked up by its own Special_ID rather than by the
            // request ID.
            ViewData["pic"] = ras.Pic_list(temp.Special_ID);
            ViewData["brand_list"] = ral.Sele_brand_list(temp.Car_ID);
            ViewData["company_list"] = ral.Sele_Company_List(temp.Company_ID);
            ViewData["If_Good"] = rap.Sele_Is_Position(temp.If_Good);
            Dispose();
            return View(temp);
        }
        /// <summary>
        /// Edit form for an exhibition special. It matches the company edit, but also echoes the
        /// special ID to the view as Special_ID.
        /// </summary>
        public ActionResult News_Special_Exhibition_Edit()
        {
            int id = Convert.ToInt32(Request["ID"]);
            my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();

            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Special ras = my_container.Resolve<Rep_Auto_Special>();

            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();


            Auto_Special temp = ras.Get_Entity(id);

            ViewData["Template_ID"] = rap.Sele_Postition_Selected_By_ID(temp.Template_ID);

            ViewData["brand_ID"] = temp.Car_ID;

            ViewData["User_ID"] = temp.Company_ID;

            ViewData["Main_Pic"] = temp.Main_Pic;
            ViewData["Memory_Html"] = temp.Special_Head_Word;
            ViewData["pic"] = ras.Pic_list(temp.Special_ID);

            ViewData["brand_list"] = ral.Sele_brand_list(temp.Car_ID);
            ViewData["company_list"] = ral.Sele_Company_List(temp.Company_ID);
            // Special_ID is the raw request text. If ID is missing, this ToString() throws, even
            // though the conversion above turned the missing ID into 0.
            ViewData["Special_ID"] = Request["ID"].ToString();
            ViewData["If_Good"] = rap.Sele_Is_Position(temp.If_Good);
            Dispose();
            return View(temp);
        }
        /// <summary>
        /// The ID comes in through MVC model binding rather than from Request. A request with no
        /// usable integer ID makes the framework throw before the body runs, because int cannot
        /// hold null.
        /// </summary>
        public ActionResult News_Special_Newcar_Edit(int ID)
        {
            my_container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();

            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Special ras = my_container.Resolve<Rep_Auto_Special>();

            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();


            Auto_Special temp = ras.Get_Entity(ID);

            ViewData["Template_ID"] = rap.Sele_Postition_Selected_By_ID(temp.Template_ID);

            ViewData["brand_ID"] = temp.Car_ID;

            ViewData["User_ID"] = temp.Company_ID;

            ViewData["Main_Pic"] = temp.Main_Pic;
            ViewData["Memory_Html"] = temp.Special_Head_Word;
            ViewData["pic"] = ras.Pic_list(temp.Special_ID);

            ViewData["brand_list"] = ral.Sele_brand_list(temp.Car_ID);
            ViewData["company_list"] = ral.Sele_Company_List(temp.Company_ID);
            // The view gets the bound int here, while the exhibition edit gets the raw request
            // string.
            ViewData["Special_ID"] = ID;
            ViewData["If_Good"] = rap.Sele_Is_Position(temp.If_Good);
            Dispose();
            return View(temp);
        }
        /// <summary>
        /// Add form for a new-car special. It loads a template list with its own fixed argument,
        /// plus every position and the picture size.
        /// </summary>
        public ActionResult News_Special_Newcar_Add()
        {
            //配置
            my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Template_Special rats = my_container.Resolve<Rep_Auto_Template_Special>();

            //设置专题取样基础数据
            ViewData["Template_ID"] = rats.Sele_Entity_List(95);
            ViewData["Position"] = rap.Sele_Position_All();

            //获取项目设置
            Auto_Sys_Config asc = rass.Sele_Config();
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            Dispose();
            return View();
        }
        /// <summary>
        /// Special list page. It loads every template so the list can be filtered by any template
        /// type.
        /// </summary>
        public ActionResult News_Special_Admin()
        {
            //配置
            my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            IRep_Auto_Template_Special rats = my_container.Resolve<Rep_Auto_Template_Special>();
            //设置专题取样基础数据
            ViewData["Template_ID"] = rats.Sele_All_Entity_List();
            return View();
        }
        #endregion

        #region 推荐位管理
        /// <summary>
        /// The position list and position add pages need no server-side data.
        /// </summary>
        public ActionResult News_Position_Admin()
        {

            return View();
        }
        public ActionResult News_Position_Add()
        {

            return View();
        }
        /// <summary>
        /// Lists the news placed in one recommendation position as prebuilt table-row HTML in
        /// ViewData["p"]. The position row supplies both arguments for the news lookup. A list with
        /// no items produces a single message row instead.
        /// </summary>
        public ActionResult News_Position_Data_Admin(int id)
        {
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();

            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            // Sele_Position_by_ID must return a row for id, since both of its fields are read on
            // the next line.
            Auto_Position temp = rap.Sele_Position_by_ID(id);
            // Both the position's ID and its Position_NO are passed, so the news lookup can take
            // both into account.
            List<Auto_News_Postion> lantp = ran.Sele_News_By_Position_ID(temp.Position_ID, temp.Position_NO);
            // HtmlTextWriter writes straight into the StringWriter. That is why the buffered text
            // can be read back through InnerWriter once the rows are written.
            StringWriter writer = new StringWriter();
            HtmlTextWriter render = new HtmlTextWriter(writer);
            // An empty list makes the else branch write one row with a colspan-5 cell holding a
            // fixed no-data message.
            if (lantp.Count > 0)
            {
                for (int i = 0; i < lantp.Count; i++)
                {
                    Auto_News_Postion a_t = lantp[i];
                    // Null entries are skipped and write no row, so the row count can be lower
                    // than lantp.Count.
                    if (a_t != null)
                    {
                        // AddAttribute calls queue attributes for the next RenderBeginTag, so each
                        // group of attributes must come right before the tag it belongs to.
                        render.RenderBeginTag(HtmlTextWriterTag.Tr);

                        render.RenderBeginTag(HtmlTextWriterTag.Td);
                        render.RenderBeginTag(HtmlTextWriterTag.Label);
                        // Each item's Auto_News must be loaded, because it is read for the pinned
                        // flag, rank, link and title.
                        if (a_t.Auto_News.If_Gu_Ding)
                        {
                            // Both branches write the same checkbox, carrying the news ID as its
                            // value. Only the If_Gu_Ding branch adds checked, so pinned items
                            // render already ticked.
                            render.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                            render.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                            render.AddAttribute(HtmlTextWriterAttribute.Value, a_t.News_ID.ToString());
                            render.AddAttribute(HtmlTextWriterAttribute.Checked, "Checked");
                            render.RenderBeginTag(HtmlTextWriterTag.Input);
                            render.RenderEndTag();
                        }
                        else
                        {
                            render.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                            render.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                            render.AddAttribute(HtmlTextWriterAttribute.Value, a_t.News_ID.ToString());
                            render.RenderBeginTag(HtmlTextWriterTag.Input);
                            render.RenderEndTag();
                        }
                       
                        render.RenderEndTag();
                        render.RenderEndTag();

                        render.RenderBeginTag(HtmlTextWriterTag.Td);

                        // The rank box shows the item's current Rank. Each row's box is written
                        // with the same id "Rank".
                        render.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                        render.AddAttribute(HtmlTextWriterAttribute.Id, "Rank");
                        render.AddAttribute(HtmlTextWriterAttribute.Value, a_t.Auto_News.Rank.ToString());
                        render.AddAttribute(HtmlTextWriterAttribute.Style, "width:30px;");
                        render.AddAttribute(HtmlTextWriterAttribute.Size, "5");
                        render.RenderBeginTag(HtmlTextWriterTag.Input);
                        render.RenderEndTag();
                        // The hidden input repeats the news ID next to the rank box, so both sit
                        // in the same cell.
                        render.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                        render.AddAttribute(HtmlTextWriterAttribute.Value, a_t.News_ID.ToString());
                        render.RenderBeginTag(HtmlTextWriterTag.Input);
                        render.RenderEndTag();
                        render.RenderEndTag();

                        // This style is queued before the third Td begins, so it attaches to that
                        // cell and not to the link inside it.
                        render.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left; padding-left:8px;");

                        render.RenderBeginTag(HtmlTextWriterTag.Td);
                        // The link opens the article's Link in a new window.
                        render.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                        render.AddAttribute(HtmlTextWriterAttribute.Href, a_t.Auto_News.Link);
                        render.RenderBeginTag(HtmlTextWriterTag.A);
                        // WriteEncodedText HTML-encodes the title, so markup in Item_Name_Chang is
                        // shown as text.
                        render.WriteEncodedText(a_t.Auto_News.Item_Name_Chang);
                        render.RenderEndTag();

                        render.RenderEndTag();

                    }

                }
                // The finished HTML is handed over as one string. The view has to output it
                // without encoding again for the rows to show as markup.
                ViewData["p"] = render.InnerWriter.ToString();
            }
            else
            {
                render.RenderBeginTag(HtmlTextWriterTag.Tr);
                render.AddAttribute(HtmlTextWriterAttribute.Colspan, "5");
                render.RenderBeginTag(HtmlTextWriterTag.Td);
                render.AddAttribute(HtmlTextWriterAttribute.Class, "error");
                render.RenderBeginTag(HtmlTextWriterTag.Div);
                render.WriteEncodedText("很遗憾，没有找到相关的数据！");
                render.RenderEndTag();
                render.RenderEndTag();
                render.RenderEndTag();
                ViewData["p"] = render.InnerWriter.ToString();
            }
            Dispose();
            return View();
        }

        /// <summary>
        /// Edit form for one position, loaded from Position_ID and passed as the model.
        /// </summary>
        public ActionResult News_Position_Edit()
        {
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            // QueryString is read directly, so a Position_ID sent only as a form field is not
            // found. A missing value throws NullReferenceException on ToString().
            int position_ID = Convert.ToInt32(Request.QueryString["Position_ID"].ToString());
            Auto_Position ap = rap.Sele_Position_by_ID(position_ID);
            // ifTemp always ends up equal to ap.Is_Position. For example, true gives true and
            // false leaves the default false.
            bool ifTemp = false;
            if (ap.Is_Position)
            {
                ifTemp = true;
            }

            // The flag is turned into the Is_Position option data for the form.
            ViewData["Is_Position"] = rap.Sele_Is_Position(ifTemp);
            
            Dispose();
            return View(ap);
        }
        #endregion

        #region 分类管理
        /// <summary>
        /// Add form for a news class. It loads the parent-class list with nothing selected.
        /// </summary>
        public ActionResult News_Class_Add()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();

            ViewData["Pid"] = rannc.Sele_New_Class_Select();

            Dispose();
            return View();
        }

        /// <summary>
        /// Edit form for a news class. It loads the class by News_Class_ID from the query string
        /// and preselects its parent and template type.
        /// </summary>
        public ActionResult News_Class_Edit()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();

            // Like the position edit, this reads the query string only. A missing value throws on
            // ToString().
            int news_Class_ID = Convert.ToInt32(Request.QueryString["News_Class_ID"].ToString());
            Auto_News_Class anc = rannc.Sele_News_Class_By_ID(news_Class_ID);
            // The parent list is built with the class's own Pid selected.
            ViewData["Pid"] = rannc.Sele_New_Class_Selected(anc.Pid);
            // The class's Template_Type is passed in so the template type dropdown shows its
            // current value.
            ViewData["Template_Type"] = rannc.Sele_Template_Type_Selected(anc.Template_Type);

            Dispose();
            return View(anc);
        }

        /// <summary>
        /// The class list page needs no server-side data.
        /// </summary>
        public ActionResult News_Class_Admin()
        {

            return View();
        }
        #endregion
       
        #region 新闻添加
        /// <summary>
        /// Add form for an article. It builds the same lists as the video add form, but with
        /// "article" classes. Its area list starts from Sele_Area_Config rather than the config
        /// row's Area_ID.
        /// </summary>
        public ActionResult News_Add()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area raa = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config rass = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rannc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class rac = my_container.Resolve<Rep_Auto_Class>();
            //文章作者
            ViewData["Author_ID"] = rac.Sele_Author();
            //文章来源
            ViewData["Source_ID"] = rac.Sele_Souce();
            //配置
            string config_ID = rass.Sele_Area_Config();
            // The config row is used here only for Pic_Size. The area chain uses config_ID from
            // the line above.
            Auto_Sys_Config asc = rass.Sele_Config();
            string configID = raa.Sele_city_ID(config_ID);
            ViewData["Area"] = raa.Sele_Area_List(configID);
            ViewData["News_Class_ID"] = rannc.Sele_News_Class_type("article");
            ViewData["Pic_Size"] = asc.Pic_Size.ToString() + "KB";
            ViewData["Position"] = rap.Sele_Position_All();

            Dispose();
            return View();
        }
        #endregion


        /// <summary>
        /// Returns its view with no model and no ViewData.
        /// </summary>
        public ActionResult xinwen_Shownews()
        {
            return View();
        }
        #endregion
    }
}
