/*
 * Builds the model for one car's specification page. The action receives a brand or model id and a
 * car id in page, then registers and resolves one repository per data area in my_container. It
 * reads the brand row, the site configuration, dealer data and each spec section into a single
 * View_Model_Car_Spec. The brand row's Pid loads its parent row, which fills the header fields.
 * The single site configuration read feeds the forum fallbacks, the dealer link and phone markup,
 * and the area-based dealer lists. The model goes to the default view after Dispose is called.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using Authorization;

namespace SeldaNor.Controllers
{
    public partial class carController : Controller
    {


        //
        // GET: /Car/
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult spec(int id, int page)
        {
            // Results are cached under the Cache30min profile, so within that period a repeated
            // request may be answered without running this body, and brand or dealer changes
            // appear only after the cached copy expires.
            View_Model_Car_Spec myvie = new View_Model_Car_Spec();
            //公司新闻
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            //品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            //配置
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            //公司信息
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            //新闻
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            //公共
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            //地区
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            //新闻分类
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            //底盘
            my_container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
            //参数配
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            //车身
            my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
            //图片
            my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            //高科技
            my_container.RegisterType<IRep_Auto_Gao_Ke_Ji, Rep_Auto_Gao_Ke_Ji>();
            //操控
            my_container.RegisterType<IRep_Auto_Cao_Kong, Rep_Auto_Cao_Kong>();
            //座椅
            my_container.RegisterType<IRep_Auto_Zuo_Yi, Rep_Auto_Zuo_Yi>();
            //玻璃
            my_container.RegisterType<IRep_Auto_Bo_Li, Rep_Auto_Bo_Li>();
            //外配
            my_container.RegisterType<IRep_Auto_Wai_Pei_Zhi, Rep_Auto_Wai_Pei_Zhi>();
            //内配
            my_container.RegisterType<IRep_Auto_Nei_Pei_Zhi, Rep_Auto_Nei_Pei_Zhi>();
            //多媒体
            my_container.RegisterType<IRep_Auto_Duo_Mei_Ti, Rep_Auto_Duo_Mei_Ti>();
            //灯光
            my_container.RegisterType<IRep_Auto_Deng_Guang, Rep_Auto_Deng_Guang>();
            //空调
            my_container.RegisterType<IRep_Auto_Kong_Tiao, Rep_Auto_Kong_Tiao>();
            //发动机
            my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            // Each repository is resolved by its concrete class but held through its interface
            // type, so everything below uses only interface members.
            IRep_Auto_Login repau = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Fa_Dong_Ji Rep_Auto_fadongji = my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();
            IRep_Auto_Kong_Tiao Rep_Auto_kongtiao = my_container.Resolve<Rep_Auto_Kong_Tiao>();
            IRep_Auto_Deng_Guang Rep_Auto_denguang = my_container.Resolve<Rep_Auto_Deng_Guang>();
            IRep_Auto_Duo_Mei_Ti Rep_Auto_duomeiti = my_container.Resolve<Rep_Auto_Duo_Mei_Ti>();
            IRep_Auto_Nei_Pei_Zhi Rep_Auto_neixhipez = my_container.Resolve<Rep_Auto_Nei_Pei_Zhi>();
            IRep_Auto_Wai_Pei_Zhi Rep_Auto_waipeiz = my_container.Resolve<Rep_Auto_Wai_Pei_Zhi>();
            IRep_Auto_Bo_Li Rep_Auto_boli = my_container.Resolve<Rep_Auto_Bo_Li>();
            IRep_Auto_Zuo_Yi Rep_Auto_zuoyi = my_container.Resolve<Rep_Auto_Zuo_Yi>();
            IRep_Auto_Cao_Kong Rep_Auto_caokong = my_container.Resolve<Rep_Auto_Cao_Kong>();
            IRep_Auto_Gao_Ke_Ji Rep_Auto_gaokeji = my_container.Resolve<Rep_Auto_Gao_Ke_Ji>();
            IRep_Auto_Photo Rep_Auto_photo = my_container.Resolve<Rep_Auto_Photo>();
            IRep_Auto_Che_Sheng Rep_Auto_chesheng = my_container.Resolve<Rep_Auto_Che_Sheng>();
            IRep_Auto_Can_Shu Rep_Auto_canshu = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Di_Pan Rep_Auto_dipan = my_container.Resolve<Rep_Auto_Di_Pan>();

            IRep_Auto_News_Class Rep_Auto_NewsClass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Area Rep_Auto_Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_2car Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Public Rep_Auto_public = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News Rep_Auto_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info Rep_Auto_company_info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config Rep_Auto_SysConfig = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand Rep_Auto_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message Rep_Auto_company_message = my_container.Resolve<Rep_Auto_Company_Message>();

            #region 公司新闻
            myvie.Auto_Company_Message = Rep_Auto_company_message.list_Company_List(id, Convert.ToInt32(6), 1);
            #endregion

            #region 品牌
            // au_car_model is the row for id. It supplies Pid, Brand_ID, the forum fields,
            // User_ID, Brand_Grade, Brand_Name and Url1 used throughout the rest of the method.
            Auto_Car_Brand au_car_model = Rep_Auto_Brand.Sele_Brand_byID(id);
            Auto_Sys_Config au_sys_config = Rep_Auto_SysConfig.Sele_Config();
            // Sibling rows are those sharing this row's Pid; the row's own Brand_ID is passed as
            // well.
            myvie.Auto_Car_Brands = Rep_Auto_Brand.Select_The_Same_Of_Pid_Of_Brand(au_car_model.Pid, au_car_model.Brand_ID);
            myvie.Other_Car_Brands = Rep_Auto_Brand.Sele_The_Same_Price_By_Pid(au_car_model.Brand_ID, 6);
            // The second lookup, by the parent id, gives the row whose Brand_ID, Pid, logo and
            // name become Pid, PPid, logo_url and Pid_Name, so a model page shows its parent brand
            // in the header.
            Auto_Car_Brand au_car_brands = Rep_Auto_Brand.Sele_Brand_byID(au_car_model.Pid);
            #endregion

            #region 配置
            myvie.brand_ID = id;
            // The page argument is kept as text in Car_ID and is the key for every spec lookup
            // further down.
            myvie.Car_ID = page.ToString();
            myvie.Site_Name = au_sys_config.Site_Name;
            // Site_Domain must be an absolute URI or the Uri constructor throws
            // UriFormatException. Only its Host is used, to build dealer links when If_Domain is
            // set.
            Uri MyUrl = new Uri(au_sys_config.Site_Domain);
            Rep_Auto_Area.Get_Entity(au_sys_config.Area_ID);
     

            #endregion

            // A model-level forum link wins over the site default; null and empty strings both
            // count as unset and fall back to Site_Bbs_Url.
            if (au_car_model.Brand_BBS != "" && au_car_model.Brand_BBS != null)
            {
                myvie.bbsurl = au_car_model.Brand_BBS;
            }
            else
            {
                myvie.bbsurl = au_sys_config.Site_Bbs_Url;

            }
            // The forum script HTML follows the same fallback rule, taking Site_Bbs_JS when the
            // model has none.
            if (au_car_model.Brand_BBS_Js != "" && au_car_model.Brand_BBS_Js != null)
            {
                myvie.bbs_html = au_car_model.Brand_BBS_Js;
            }
            else
            {
                myvie.bbs_html = au_sys_config.Site_Bbs_JS;
            }
            myvie.Pid = au_car_brands.Brand_ID;
            myvie.PPid = au_car_brands.Pid;

            #region 地区

            // The configured area id is mapped to a city id string, which is the key for the
            // dealer-by-area list near the end.
            string Area_ID = Rep_Auto_Area.Sele_city_ID(au_sys_config.Area_ID);

            #endregion

            myvie.Brand_Name = au_car_model.Brand_Name;
            myvie.tuijian_brand = Rep_Auto_Brand.Sele_If_Good(0,21);
            myvie.hot_brand = Rep_Auto_Brand.Sele_Hot_Brand(21);
            myvie.logo_url = au_car_brands.Brand_Logo_Pic;
            myvie.Pid_Name = au_car_brands.Brand_Name;
            myvie.qq = au_sys_config.QQ_qun;
            #region 公司信息
            // A User_ID of 0 means no dealer is attached to the model, and company is set to an
            // empty string so the view shows no dealer block.
            if (au_car_model.User_ID == 0)
            {
                myvie.company = "";
            }
            else
            {
                Auto_Company_Info company = Rep_Auto_company_info.Sele_entity(au_car_model.User_ID);
                // srModel is looked up only when a company row exists. The dealer block is built
                // only when that account's If_Check is true; otherwise company keeps whatever
                // value the model already had.
                Auto_Login srModel = company == null ? null : repau.Sele_by_ID(company.User_ID);

                if (company != null && srModel.If_Check)
                {
                    // Dealer-entered text is HTML-encoded before it is concatenated into markup,
                    // so characters such as < or & display literally instead of altering the span.
                    // Site_400 and the host-derived link are inserted without encoding.
                    string shortName = HttpUtility.HtmlEncode(company.Company_Short_Name);
                    string salesTel = HttpUtility.HtmlEncode(company.Xiao_Shou_Tel);
                    string tel400 = HttpUtility.HtmlEncode(company.Tel_400_1);
                    string erjiDns = HttpUtility.HtmlEncode(company.Erji_Dns);

                    // If_400 changes the output only in the relative-link case below. There the
                    // phone shows the site's Site_400 number, then 转, then the dealer's Tel_400_1
                    // extension; every other branch shows Xiao_Shou_Tel, exactly as in the non-400
                    // branch.
                    if (company.If_400)
                    {
                        // Dealers with If_Open set link to their own Erji_Dns address instead of a
                        // site-derived path.
                        if (company.If_Open)
                        {
                            myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + erjiDns + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (au_sys_config.If_Domain)
                            {
                                if (company.Theme_ID == 4)
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + MyUrl.Host.Replace("www", "http://dealer") + "/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";

                                }
                                else
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + MyUrl.Host.Replace("www", "http://vip") + "/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";

                                }
                            }
                            else
                            {
                                // Without If_Domain the link is relative to the current page:
                                // ../dealer/ for Theme_ID 4 or ../vip/ otherwise, followed by the
                                // user id.
                                if (company.Theme_ID == 4)
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + au_sys_config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                                else
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + au_sys_config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                            }
                        }

                    }
                    else
                    {
                        // The link rules match the If_400 branch, but the phone is always
                        // Xiao_Shou_Tel, with no site number or extension.
                        if (company.If_Open)
                        {
                            myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + erjiDns + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (au_sys_config.If_Domain)
                            {
                                if (company.Theme_ID == 4)
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + MyUrl.Host.Replace("www", "http://dealer") + "/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";

                                }
                                else
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + MyUrl.Host.Replace("www", "http://vip") + "/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";

                                }
                            }
                            else
                            {
                                if (company.Theme_ID == 4)
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    myvie.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + company.User_ID + "\">" + shortName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // The ranking list holds rows sharing this model's Brand_Grade, with 10 passed as the
            // second argument.
            myvie.Pai_Hang = Rep_Auto_Brand.Sele_The_Same_Grade(au_car_model.Brand_Grade, 10);
            // Every spec section is fetched by the car id in page, independently of id, so the
            // brand header and the spec tables come from different keys.
            myvie.Auto_Di_Pan = Rep_Auto_dipan.Get_Entity(page);
            myvie.Auto_Can_Shu = Rep_Auto_canshu.Get_Entity(page);
            myvie.Auto_Che_Sheng = Rep_Auto_chesheng.Get_Entity(page);
            // Url1 of the model row and the photo count for the car go through ViewData rather
            // than the model, so the view reads them by the keys pic and count.
            ViewData["pic"] = au_car_model.Url1;
            ViewData["count"] = Rep_Auto_photo.Get_Car_Count_Photo(page);
            myvie.Auto_Zuo_Yi = Rep_Auto_zuoyi.Get_Entity(page);
            myvie.Auto_Gao_Ke_Ji = Rep_Auto_gaokeji.Get_Entity(page);
            myvie.Auto_Cao_Kong = Rep_Auto_caokong.Get_Entity(page);
            myvie.Auto_Bo_Li = Rep_Auto_boli.Get_Entity(page);
            myvie.Auto_Wai_Pei_Zhi = Rep_Auto_waipeiz.Get_Entity(page);
            myvie.Auto_Nei_Pei_Zhi = Rep_Auto_neixhipez.Get_Entity(page);
            myvie.Auto_Duo_Mei_Ti = Rep_Auto_duomeiti.Get_Entity(page);
            myvie.Auto_Deng_Guang = Rep_Auto_denguang.Get_Entity(page);
            myvie.Auto_Kong_Tiao = Rep_Auto_kongtiao.Get_Entity(page);
            myvie.Auto_Fa_Dong_Ji = Rep_Auto_fadongji.Get_Entity(page);
            // The same dealer query runs twice with the site area and id, differing only in the
            // second argument, 5 or 6, and fills two separate lists.
            myvie.Auto_Company_Info_4s= Rep_Auto_company_info.Sele_Auto_Company_Info_4S(au_sys_config.Area_ID, 5, id.ToString());
            myvie.Auto_Company_Info_dealer = Rep_Auto_company_info.Sele_Auto_Company_Info_4S(au_sys_config.Area_ID, 6, id.ToString());
 
            // This list uses the city id string derived earlier from Area_ID, not Area_ID itself.
            myvie.Auto_Area = Rep_Auto_Area.Sele_Dealer_By_Area_ID(Area_ID, id.ToString());
            myvie.area_ID = au_sys_config.Area_ID;

            myvie.Auto_Sys_Config = au_sys_config;
            // Dispose is called before View returns, so rendering happens afterwards; everything
            // the view reads has been placed in myvie and ViewData by this point.
            Dispose();
            return View(myvie);
        }

    }
}
