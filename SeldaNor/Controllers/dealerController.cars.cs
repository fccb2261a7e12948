/*
 * Renders a dealer's page for one car trim by combining the dealer's company record, the site
 * settings and the trim's specification records into HTML strings placed in ViewData. The action
 * resolves its repositories from the Unity container and loads the dealer by id. It then builds
 * three fragments in order: a grouped brand menu from the dealer's comma-separated car list, a
 * recent-news list, and a car information block with a specification table. Link formats depend on
 * the request host's first label and on the site's If_Domain setting. It finishes by setting the
 * title, keywords and description, possibly rewriting the dealer's phone fields, calling
 * Update_Dealer_Views, and returning the view with the dealer model.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;
using DoMain.Models;
using IException;
using System.Web.Security;
using System.Web.Configuration;

namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        /// <summary>
        /// The response is cached under the Cache30min profile, so while a cached copy is served,
        /// this method body does not run, including the Update_Dealer_Views call near its end. id
        /// is the dealer's company id, and page is the key of the Can_Shu record shown.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult cars(int id, int page)
        {
            // Registers interface-to-repository mappings on my_container on every request. The
            // lookups below resolve concrete Rep_ classes, which Unity can construct directly.
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
            my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
            my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<IRep_Auto_Cao_Kong, Rep_Auto_Cao_Kong>();
            my_container.RegisterType<IRep_Auto_Gao_Ke_Ji, Rep_Auto_Gao_Ke_Ji>();
            my_container.RegisterType<IRep_Auto_Wai_Pei_Zhi, Rep_Auto_Wai_Pei_Zhi>();
            my_container.RegisterType<IRep_Auto_Nei_Pei_Zhi, Rep_Auto_Nei_Pei_Zhi>();
            my_container.RegisterType<IRep_Auto_Duo_Mei_Ti, Rep_Auto_Duo_Mei_Ti>();
            my_container.RegisterType<IRep_Auto_Zuo_Yi, Rep_Auto_Zuo_Yi>();
            my_container.RegisterType<IRep_Auto_Deng_Guang, Rep_Auto_Deng_Guang>();
            my_container.RegisterType<IRep_Auto_Bo_Li, Rep_Auto_Bo_Li>();
            my_container.RegisterType<IRep_Auto_Kong_Tiao, Rep_Auto_Kong_Tiao>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            // Each local is used through its declared interface type, and the variable names do
            // not all match the repository they hold. For example, menbu holds the Kong_Tiao
            // repository and neipei holds the Wai_Pei_Zhi one.
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Kong_Tiao menbu = my_container.Resolve<Rep_Auto_Kong_Tiao>();
            IRep_Auto_Bo_Li anquan = my_container.Resolve<Rep_Auto_Bo_Li>();
            IRep_Auto_Deng_Guang pengzhuang = my_container.Resolve<Rep_Auto_Deng_Guang>();
            IRep_Auto_Zuo_Yi baojian = my_container.Resolve<Rep_Auto_Zuo_Yi>();
            IRep_Auto_Duo_Mei_Ti yinshi = my_container.Resolve<Rep_Auto_Duo_Mei_Ti>();
            IRep_Auto_Nei_Pei_Zhi waipei = my_container.Resolve<Rep_Auto_Nei_Pei_Zhi>();
            IRep_Auto_Wai_Pei_Zhi neipei = my_container.Resolve<Rep_Auto_Wai_Pei_Zhi>();
            IRep_Auto_Gao_Ke_Ji gaoke = my_container.Resolve<Rep_Auto_Gao_Ke_Ji>();
            IRep_Auto_Cao_Kong caokong = my_container.Resolve<Rep_Auto_Cao_Kong>();
            IRep_Auto_Fa_Dong_Ji fadongji = my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();
            IRep_Auto_Che_Sheng shengzi = my_container.Resolve<Rep_Auto_Che_Sheng>();
            IRep_Auto_Di_Pan dipan = my_container.Resolve<Rep_Auto_Di_Pan>();
            IRep_Auto_Car_Price carprice = my_container.Resolve<Rep_Auto_Car_Price>();
            IRep_Auto_Can_Shu canshu = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Car_Brand carbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Info companyinfo = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_User_Company_Theme usercompanyTheme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config sysconfig = my_container.Resolve<Rep_Auto_Sys_Config>();
            // Later steps read model.Theme_ID, Car and Company_Name without a null check, so an id
            // with no company record throws here or just after.
            Auto_Company_Info model = companyinfo.Sele_entity(id);
            Auto_Sys_Config syscon = sysconfig.Sele_Config();
            // The theme record supplies the Url entry, so Sele_Only_By_ID must find Theme_ID or
            // the next line throws.
            Auto_User_Company_Theme user_small = usercompanyTheme.Sele_Only_By_ID(model.Theme_ID);
            ViewData["sitename"] = syscon.Site_Name;
            ViewData["Url"] = user_small.Theme_Path;
            string[] one = model.Car != null ? model.Car.Split(',') : new string[0];
            // flag_brand is true whenever the host's first dot-separated label is anything other
            // than dealer. For a host of the form dealer.<domain> it stays false. It selects the
            // absolute /dealer/{id}/car/{Brand_ID} link form in the brand menu.
            Uri url = new Uri(Request.Url.ToString());
            string host = url.Host;
            char[] splitchar = new char[] { '.' };
            string[] hostnames = host.Split(splitchar);
            bool flag_brand = false;
            if (hostnames[0] != "dealer")
            {
                flag_brand = true;
            }
            string brand_list = "";
            string PId = "";
            string Ppid = "";
            // The menu is built only when Car contains a comma after its first character. A single
            // id with no comma leaves brand_list as just the closing dd tag added after this
            // block. Entries are handled in stored order, and grouping compares each entry only
            // with the previous kept one.
            if (model.Car != null && model.Car.IndexOf(',') > 0)
            {
                string[] two = model.Car.Split(',');
                for (int i = 0; i < two.Length; i++)
                {
                    // Empty entries, such as the one after the trailing comma in 3,5, are skipped.
                    // A non-numeric entry makes Convert.ToInt32 throw.
                    if(two[i]!="")
                    {
                        // Walks two levels up through Pid: entity is the listed brand, entity_P is
                        // its parent and entity_pp is the grandparent. An entry missing any of the
                        // three produces no output.
                        Auto_Car_Brand entity = carbrand.Sele_Brand_byID(Convert.ToInt32(two[i]));
                        Auto_Car_Brand entity_P = entity != null ? carbrand.Sele_Brand_byID(entity.Pid) : null;
                        Auto_Car_Brand entity_pp = entity_P != null ? carbrand.Sele_Brand_byID(entity_P.Pid) : null;
                        if (entity_pp == null) continue;
                        // Names and the logo path are HTML-encoded before going into markup, while
                        // the integer id and Brand_ID are inserted as they are.
                        string brand_name = HttpUtility.HtmlEncode(entity.Brand_Name);
                        string brand_p_name = HttpUtility.HtmlEncode(entity_P.Brand_Name);
                        string brand_pp_name = HttpUtility.HtmlEncode(entity_pp.Brand_Name);
                        string brand_pp_logo = HttpUtility.HtmlEncode(entity_pp.Brand_Logo_Pic);
                        // The first kept entry opens a dl with the grandparent's logo and name,
                        // adds an h3 for the parent and a link for the brand. It then stores the
                        // grandparent and parent names in PId and Ppid for later comparisons.
                        if (brand_list == "")
                        {
                            brand_list = "<dl class=\"brand\"><dt><img title=\"" + brand_pp_name + "\" alt=\"" + brand_pp_name + "\" src=\"" + brand_pp_logo +
                                "\" /><span title=\"" + brand_pp_name + "\">" + brand_pp_name + "</span> </dt><dd>";
                            brand_list = brand_list + "<h3 title=\"" + brand_p_name + "\">" + brand_p_name + "</h3>";
                            // When flag_brand is set, the link is absolute:
                            // /dealer/{id}/car/{Brand_ID}. Otherwise it is ../car/{Brand_ID} when
                            // If_Domain is on, else ../dealer/{id}/car/{Brand_ID}. The same
                            // three-way choice repeats in every branch below.
                            if(flag_brand)
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                            else if (syscon.If_Domain)
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                            else
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                            PId = entity_pp.Brand_Name;
                            Ppid = entity_P.Brand_Name;
                        }
                        else if (Ppid != entity_P.Brand_Name)
                        {
                            // Reached when the parent name differs from the previous entry's. If
                            // the grandparent differs too, the open dl is closed and a new one is
                            // started; otherwise a new h3 goes inside the same dl. Example:
                            // entries a and b under parent P1 and c under P2, all under G1, give
                            // one dl with h3 P1, links a and b, then h3 P2 and link c.
                            if (PId != entity_pp.Brand_Name)
                            {
                                PId = entity_pp.Brand_Name;
                                Ppid = entity_P.Brand_Name;
                                brand_list = brand_list + "</dd></dl><dl class=\"brand\"><dt><img title=\"" + brand_pp_name + "\" alt=\"" + brand_pp_name + "\" src=\"" + brand_pp_logo +
                                "\" /><span title=\"" + brand_pp_name + "\">" + brand_pp_name + "</span> </dt><dd>";
                                brand_list = brand_list + "<h3 title=\"" + brand_p_name + "\">" + brand_p_name + "</h3>";
                                if (flag_brand)
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                                else if (syscon.If_Domain)
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                                else
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                            }
                            else
                            {
                                // Same grandparent, so only Ppid changes, and the new parent
                                // heading is appended inside the open dd.
                                Ppid = entity_P.Brand_Name;
                                brand_list = brand_list + "<h3 title=\"" + brand_p_name + "\">" + brand_p_name + "</h3>";
                                if (flag_brand)
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                                else if (syscon.If_Domain)
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                                else
                                {
                                    brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                                }
                            }
                        }
                        else
                        {
                            // Same parent name as the previous entry, so only a link is appended
                            // under the current h3.
                            if (flag_brand)
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                            else if (syscon.If_Domain)
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                            else
                            {
                                brand_list = brand_list + "<a title=\"" + brand_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + brand_name + "</a> ";
                            }
                        }
                    }
                }
                // Closes the last open group. If every entry was skipped, these closing tags are
                // still appended to the empty string.
                brand_list = brand_list + "</dd></dl>";
            }
            // Appended in every case, including when the menu block above was skipped.
            brand_list = brand_list + "</dd>";
            ViewData["brand_list"] = brand_list;
            // Fetches news for this dealer, passing id as a string along with the fixed arguments
            // 7 and 16.
            List<Auto_News_Company> models_s = news.Sele_Any_News_By_ID(id.ToString(), 7, 16);
            string HTMLs = "";
            foreach (Auto_News_Company modelss in models_s)
            { 
                // Each item shows the creation date as month-day without zero padding, for example
                // 3-5 for the fifth of March, followed by an encoded link. With no items, cuxiao
                // is an empty string.
                HTMLs = HTMLs + "<li><span>" + modelss.Auto_News.Create_Time.Month + "-" +modelss.Auto_News.Create_Time.Day+"</span><a href=\""+HttpUtility.HtmlEncode(modelss.Auto_News.Link)+"\">" +HttpUtility.HtmlEncode(modelss.Auto_News.Item_Name_Duan)+ "</a></li>"; 
            }
            ViewData["cuxiao"] = HTMLs;
            // The page argument selects the Can_Shu record. Its Brand_ID gives entity_c, and that
            // brand's parent gives model1. A missing record or brand throws on the dereferences
            // that follow.
            Auto_Can_Shu entity_CS = canshu.Get_Entity(page);
            Auto_Car_Brand entity_c = carbrand.Sele_Brand_byID(entity_CS.Brand_ID);
            Auto_Car_Brand model1 = carbrand.Sele_Brand_byID(entity_c.Pid);
            // Dealer-specific price for this dealer and the record's Car_ID. The code checks it
            // for null, unlike the specification records below.
            Auto_Car_Price pri_model = carprice.Get_Entity_By_ID(id, entity_CS.Car_ID);
            // Each section record is looked up by the same Car_ID and used without null checks
            // when the HTML is built.
            Auto_Di_Pan dipan_model = dipan.Get_Entity(entity_CS.Car_ID);
            Auto_Che_Sheng cs_model = shengzi.Get_Entity(entity_CS.Car_ID);
            Auto_Fa_Dong_Ji fd_model = fadongji.Get_Entity(entity_CS.Car_ID);
            Auto_Cao_Kong caok_model = caokong.Get_Entity(entity_CS.Car_ID);
            Auto_Gao_Ke_Ji gaoke_model = gaoke.Get_Entity(entity_CS.Car_ID);
            Auto_Wai_Pei_Zhi wai_model = neipei.Get_Entity(entity_CS.Car_ID);
            Auto_Nei_Pei_Zhi nei_model = waipei.Get_Entity(entity_CS.Car_ID);
            Auto_Duo_Mei_Ti mv_model = yinshi.Get_Entity(entity_CS.Car_ID);
            Auto_Zuo_Yi zuoyi_model = baojian.Get_Entity(entity_CS.Car_ID);
            Auto_Deng_Guang leddae = pengzhuang.Get_Entity(entity_CS.Car_ID);
            Auto_Bo_Li glass_model = anquan.Get_Entity(entity_CS.Car_ID);
            Auto_Kong_Tiao kongtiao_model = menbu.Get_Entity(entity_CS.Car_ID);
            string pri = "";
            // Shows the dealer's own price when one exists and otherwise falls back to 厂商指导价, so
            // both price spans in the info block can show the same value.
            if (pri_model != null)
            {
                pri = pri_model.Dealer_Price.ToString();
            }
            else
            {
                pri = entity_CS.厂商指导价.ToString();
            }
            string car_url="";
            string photo_url="";
            if (syscon.If_Domain)
            {
                car_url = syscon.Site_Domain.Replace("http://www", "http://car") + "/" + entity_c.Brand_ID + "/config";
                photo_url = syscon.Site_Domain.Replace("http://www", "http://photo") + "/serial/" + model1.Brand_ID + "_0_" + entity_c.Brand_ID + "_" + page + "_0_0";
            }
            else
            {
                // Without If_Domain, both links hang off Site_Domain itself, and the photo path
                // ends in _0 instead of _0_0, for example /serial/3_0_12_45_0.
                car_url = syscon.Site_Domain + "/car/" + entity_c.Brand_ID + "/config";
                photo_url = syscon.Site_Domain + "/serial/" + model1.Brand_ID + "_0_" + entity_c.Brand_ID + "_" + page + "_0";
            }
            // car_name is encoded once and reused in the header, the image alt text and the table
            // title. Every record value in the block passes through HtmlEncode, while the labels
            // and the relative tool, inquiry and test-drive links are literal. The last two links
            // use entity_CS.Brand_ID.
            string car_name = HttpUtility.HtmlEncode(entity_CS.车型名称);
            ViewData["car_info"]= "<div class= \"car_box\"><ul class=\"list-thumb\"><div class=\"carinfo\">" + car_name 
                + "<span><a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(car_url) + "\">[参数配置]</a><a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(photo_url) + "\">[图片]</a></span></div><li class=\"list-item\" style=\"border-bottom:none;\"><div class=\"imgbox120\">" +
                "<img src=\"" + HttpUtility.HtmlEncode(entity_c.Url4) + "\" alt=\"" + car_name + "\" /></div><div class=\"list-item-content\"><div class=\"list-item-content-meta\"><span>指导价：" +
                HttpUtility.HtmlEncode(entity_CS.厂商指导价) + "万元</span><span>本店价：<i>" + HttpUtility.HtmlEncode(pri) + "</i>万元</span><span>" + HttpUtility.HtmlEncode(entity_CS.发动机) + "</span><span>驱动方式：" +
                HttpUtility.HtmlEncode(dipan_model.驱动方式) + "</span><span>级别：" + HttpUtility.HtmlEncode(entity_CS.级别) + "</span><span>车身结构：" + HttpUtility.HtmlEncode(cs_model.车身结构) + "</span><span style= \"width:420px;\">" 
                + "<a href=\"../../../tools/gouchejisuanqi\" target=\"_blank\">购车计算器</a> | <a target=\"_blank\" href=\"../../../tools/qichedaikuanjisuanqi\">贷款计算器</a> | <a target=\"_blank\" href=\"../../../tools/qichebaoxianjisuan\">保险计算器</a></span></div></div></li></ul>"
                + "<div class=\"car-table\"><div class=\"car-title\"><h2>" + car_name + " 基本参数</h2><span class=\"s1\">"
                + "<a class=\"abtn_arrow_blue_r\" href=\"../inquerys/" + entity_CS.Brand_ID + "\"><em>询问底价</em></a>"
                + "<a class=\"abtn_arrow_blue_r\" href=\"../drives/" + entity_CS.Brand_ID + "\"><em>申请试驾</em></a></span></div>"
                + "<table cellspacing=\"0\" cellpadding=\"0\" class=\"car_config\"><thead><tr><th colspan=\"4\">基本信息</th></tr></thead><tbody><tr><th>厂商</th><td>" +
               HttpUtility.HtmlEncode(entity_CS.厂商) + "</td><th>级别</th><td>" + HttpUtility.HtmlEncode(entity_CS.级别) + "</td></tr><tr><th>发动机</th><td>" + HttpUtility.HtmlEncode(entity_CS.发动机) + "</td><th>变速箱</th><td>" + HttpUtility.HtmlEncode(entity_CS.变速箱) +
               "</td></tr><tr><th>长×宽×高(mm)</th><td>" + HttpUtility.HtmlEncode(entity_CS.长宽高) + "</td><th>车身结构</th><td>" + HttpUtility.HtmlEncode(entity_CS.车身结构) + "</td></tr><tr><th>最高车速(km/h)</th><td>" +
               HttpUtility.HtmlEncode(entity_CS.最高车速) + "</td><th>整车质保</th><td>" + HttpUtility.HtmlEncode(entity_CS.整车质保) + "</td></tr></tbody><thead><tr><th colspan=\"4\">车身</th></tr></thead><tbody><tr><th>车身结构</th><td>" +
               HttpUtility.HtmlEncode(entity_CS.车身结构) + "</td><th>油箱容积(L)</th><td>" + HttpUtility.HtmlEncode(cs_model.油箱容积) + "</td></tr><tr><th>行李厢容积(L)</th><td>" + HttpUtility.HtmlEncode(cs_model.行李箱容积) +
               "</td><th>整备质量(Kg)</th><td>" + HttpUtility.HtmlEncode(cs_model.整备质量) + "</td></tr></tbody><thead><tr><th colspan=\"4\">发动机</th></tr></thead><tbody><tr><th>排量(mL)</th><td>" + HttpUtility.HtmlEncode(fd_model.排量) +
               "</td><th>车身型式</th><td>" + HttpUtility.HtmlEncode(cs_model.车身结构) + "</td></tr><tr><th>进气形式</th><td>" + HttpUtility.HtmlEncode(fd_model.进气形式) + "</td><th>气缸排列形式</th><td>" + HttpUtility.HtmlEncode(fd_model.气缸排列形式) +
               "</td></tr><tr><th>压缩比</th><td>" + HttpUtility.HtmlEncode(fd_model.压缩比) + "</td><th>气缸数(个)</th><td>" + HttpUtility.HtmlEncode(fd_model.气缸数) + "</td></tr><tr><th>最大功率(kW)</th><td>" + HttpUtility.HtmlEncode(fd_model.最大功率) +
               "</td><th>最大扭矩(N·m)</th><td>" + HttpUtility.HtmlEncode(fd_model.最大扭矩) + "</td></tr><tr><th>最大功率转速(rpm)</th><td>" + HttpUtility.HtmlEncode(fd_model.最大功率转速) + "</td><th>最大扭矩转速(rpm)</th><td>" +
               HttpUtility.HtmlEncode(fd_model.最大扭矩转速) + "</td></tr><tr><th>最大马力(Ps)</th><td>" + HttpUtility.HtmlEncode(fd_model.最大马力) + "</td><th>气缸数(个)</th><td>" + HttpUtility.HtmlEncode(fd_model.气缸数) + "</td></tr></tbody>" +
               "<thead><tr><th colspan=\"4\">亮点配置</th></tr></thead><tbody><tr><th>车身稳定控制(ESP)</th><td>" + HttpUtility.HtmlEncode(caok_model.车身稳定控制) + "</td><th>自动泊车入位</th><td>" +
               HttpUtility.HtmlEncode(gaoke_model.自动泊车入位) + "</td></tr><tr><th>天窗</th><td>" + HttpUtility.HtmlEncode(wai_model.电动天窗) + "</td><th>多功能方向盘</th><td>" + HttpUtility.HtmlEncode(nei_model.多功能方向盘) + "</td></tr><tr><th>定速巡航</th><td>" +
               HttpUtility.HtmlEncode(nei_model.定速巡航) + "</td><th>倒车视频影像</th><td>" + HttpUtility.HtmlEncode(nei_model.倒车视频影像) + "</td></tr><tr><th>中控台彩色大屏</th><td>" + HttpUtility.HtmlEncode(mv_model.中控台彩色大屏) + "</td><th>真皮/仿皮座椅</th><td>" +
               HttpUtility.HtmlEncode(zuoyi_model.真皮) + "</td></tr><tr><th>电动座椅记忆</th><td>" + HttpUtility.HtmlEncode(zuoyi_model.电动座椅记忆) + "</td><th>座椅加热</th><td>" + HttpUtility.HtmlEncode(zuoyi_model.后排座椅加热) + "</td></tr><tr><th>GPS导航系统</th><td>" +
               HttpUtility.HtmlEncode(mv_model.GPS导航系统) + "</td><th>蓝牙/车载电话</th><td>" + HttpUtility.HtmlEncode(mv_model.蓝牙) + "</td></tr><tr><th>氙气大灯</th><td>" + HttpUtility.HtmlEncode(leddae.氙气大灯) + "</td><th>日间行车灯</th><td>" + HttpUtility.HtmlEncode(leddae.日间行车灯) +
               "</td></tr><tr><th>后视镜电动调节</th><td>" + HttpUtility.HtmlEncode(glass_model.后视镜电动调节) + "</td><th>后视镜加热</th><td>" + HttpUtility.HtmlEncode(glass_model.后视镜加热) + "</td></tr><tr><th>感应雨刷</th><td>" + HttpUtility.HtmlEncode(glass_model.感应雨刷) +
               "</td><th>自动空调</th><td>" + HttpUtility.HtmlEncode(kongtiao_model.空调控制方式) + "</td></tr></tbody></table></div></div>";
            // A login record must exist for this dealer id, since its Area_ID is read on the next
            // line.
            Auto_Login login_model = login.Sele_by_ID(id);
            area.Get_Entity(login_model.Area_ID);
            // Title, keywords and description are built from the record selected by page, together
            // with the dealer names from model and Site_Name from the configuration.
            Auto_Can_Shu entity_CS_Brand = canshu.Get_Entity(page);
            Auto_Can_Shu entity_CS_teltitle = canshu.Get_Entity(page);
            ViewData["companytitle"] = "【" + entity_CS_Brand.车型名称 + " 报价】" + entity_CS_teltitle.车型名称 + "图片_配置_" + model.Company_Name + "-" + syscon.Site_Name;
            ViewData["companykeywords"] = entity_CS_Brand.车型名称 + "," + entity_CS_teltitle.车型名称 + "报价," + model.Company_Short_Name + entity_CS_teltitle.车型名称 + "报价";
            // With If_400 set, the description's phone is Site_400 joined to Tel_400_1 by 转.
            // Otherwise it is the dealer's Xiao_Shou_Tel.
            if (model.If_400)
            {
                ViewData["companydescription"] = entity_CS_Brand.车型名称 + " 报价," + syscon.Site_Name + "提供" + entity_CS_teltitle.车型名称 + "图片," + entity_CS_teltitle.车型名称 +
                    "图片及配置," + model.Company_Short_Name + entity_CS_teltitle.车型名称 + "最新报价【" + entity_CS_teltitle.车型名称 + "销售电话：" + syscon.Site_400 + "转" + model.Tel_400_1 + "】是您了解" + entity_CS_teltitle.车型名称 + "报价首选网站";
            }
            else
            {
                ViewData["companydescription"] = entity_CS_Brand.车型名称 + " 报价," + syscon.Site_Name + "提供" + entity_CS_teltitle.车型名称 + "图片," + entity_CS_teltitle.车型名称 +
                    "图片及配置," + model.Company_Short_Name + entity_CS_teltitle.车型名称 + "最新报价【" + entity_CS_teltitle.车型名称 + "销售电话：" + model.Xiao_Shou_Tel + "】是您了解" + entity_CS_teltitle.车型名称 + "报价首选网站";
            }
            // Runs after the description is built. It overwrites both phone fields on the model
            // passed to the view: Xiao_Shou_Tel takes Tel_400_1 and Shou_Hou_Tel takes Tel_400_2,
            // each prefixed by Site_400 and 转.
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = syscon.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = syscon.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["site_url"] = syscon.Site_Domain;
            // Called with the dealer id each time the body runs, which under output caching is
            // only when the cached response is rebuilt.
            companyinfo.Update_Dealer_Views(id);
            base.Dispose();
            // The view receives the dealer model, including any phone fields rewritten above.
            return View(model);
        }
    }
}
