/*
 * Builds the overview page for one model id. If domain mode is on and the request host does not
 * start with "car", it redirects. It then loads the model record and its parent brand, and renders
 * every spec row as HTML list markup grouped by Pai_Liang into ViewData["brandlist"]. It adds
 * photos, dealer markup, recommendation lists and three news lists to one View_Mode_Car_Index. All
 * repositories come from the shared my_container before any lookup. The config's If_Domain flag
 * decides the redirect and the form of every order and dealer link. The model's view counter is
 * updated last, just before the view is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using System.Text;
using Unity;
using DoMain.Repository;


namespace SeldaNor.Controllers
{
    public partial class carController : Controller
    {

        // GET: /car/

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult Index(int id)
        {
            // These interface mappings only matter where an interface is resolved, which here is
            // the IRep_Auto_Sys_Config lookup. Every other Resolve below names a concrete class,
            // which Unity builds directly.
            this.my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            this.my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            this.my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            this.my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            this.my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            this.my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            this.my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            this.my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            this.my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
            this.my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            this.my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            this.my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
            this.my_container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
            this.my_container.RegisterType<IRep_Auto_Wai_Pei_Zhi, Rep_Auto_Wai_Pei_Zhi>();
            this.my_container.RegisterType<IRep_Auto_Zuo_Yi, Rep_Auto_Zuo_Yi>();
            this.my_container.RegisterType<IRep_Auto_Deng_Guang, Rep_Auto_Deng_Guang>();
            this.my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            this.my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            this.my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            // Each repository is resolved as its concrete class, so the variables are typed as
            // classes rather than interfaces.
            var _rep_Auto_Login = this.my_container.Resolve<Rep_Auto_Login>();
            var _rep_Auto_Public = this.my_container.Resolve<Rep_Auto_Public>();
            var _rep_Auto_Deng_Guang = this.my_container.Resolve<Rep_Auto_Deng_Guang>();
            var _rep_Auto_Zuo_Yi = this.my_container.Resolve<Rep_Auto_Zuo_Yi>();
            var _rep_Auto_Wai_Pei_Zhi = this.my_container.Resolve<Rep_Auto_Wai_Pei_Zhi>();
            var _rep_Auto_Di_Pan = this.my_container.Resolve<Rep_Auto_Di_Pan>();
            var _rep_Auto_I_Tg_Car = this.my_container.Resolve<Rep_Auto_I_Tg_Car>();
            var _rep_Auto_News_Class = this.my_container.Resolve<Rep_Auto_News_Class>();
            var _rep_Auto_News = this.my_container.Resolve<Rep_Auto_News>();
            var _rep_Auto_Che_Sheng = this.my_container.Resolve<Rep_Auto_Che_Sheng>();
            var _rep_Auto_Company_Info = this.my_container.Resolve<Rep_Auto_Company_Info>();
            var _rep_Auto_Area = this.my_container.Resolve<Rep_Auto_Area>();
            var _rep_Auto_Sys_Config = this.my_container.Resolve<Rep_Auto_Sys_Config>();
            var _rep_Auto_Company_Message = this.my_container.Resolve<Rep_Auto_Company_Message>();
            var _rep_Auto_Fa_Dong_Ji = this.my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();
            var _rep_Auto_Photo = this.my_container.Resolve<Rep_Auto_Photo>();
            var _rep_Auto_Can_Shu = this.my_container.Resolve<Rep_Auto_Can_Shu>();
            var _rep_Auto_Car_Brand = this.my_container.Resolve<Rep_Auto_Car_Brand>();
            // This config read runs through the interface mapping and is used only for the
            // redirect check and the order links in the spec-row loop.
            var _irep_Auto_Sys_Config = this.my_container.Resolve<IRep_Auto_Sys_Config>();
            var sys_Config = _irep_Auto_Sys_Config.Sele_Config();

            if (sys_Config.If_Domain)
            {
                Uri uri = new Uri(Request.Url.ToString());

                string[] urllist = uri.Host.ToString().Split('.');
                if (urllist[0] != "car")
                {

                    Response.Redirect(sys_Config.Site_Domain.Replace("www", "car") + "/" + id);
                }


            }
            // This lookup may return null. The null case is handled below by filling empty
            // strings.
            var
            Auto_Can_Shu = _rep_Auto_Can_Shu.Sele_Canshu_Entity(id);
            // auto_Car_Brand is dereferenced throughout with no null check, so id must name an
            // existing record.
            var
            auto_Car_Brand = _rep_Auto_Car_Brand.Sele_Brand_byID(id);
            View_Mode_Car_Index _View_Mode_Car_Index = new View_Mode_Car_Index();
            _View_Mode_Car_Index.Car_ID = id.ToString();
            // Up to 10 models sharing this record's Brand_Grade.
            _View_Mode_Car_Index.Pai_Hang = _rep_Auto_Car_Brand.Sele_The_Same_Grade(auto_Car_Brand.Brand_Grade, 10);
            // zhibao and jibie come from the single spec entity, not from the row list built
            // below.
            if (Auto_Can_Shu != null)
            {
                _View_Mode_Car_Index.zhibao = Auto_Can_Shu.整车质保;
                _View_Mode_Car_Index.jibie = Auto_Can_Shu.级别;
            }
            else
            {
                _View_Mode_Car_Index.zhibao = "";
                _View_Mode_Car_Index.jibie = "";
                // fadongji is overwritten later from Sele_Pai_Liang in every case, so this
                // assignment does not reach the view.
                _View_Mode_Car_Index.fadongji = "";
            }
            // Each of the three picture URLs falls back to the placeholder image when null or
            // empty. The entity itself is changed, and it is the object handed to the view.
            if (auto_Car_Brand.Url1 == null || auto_Car_Brand.Url1 == "")
            {
                auto_Car_Brand.Url1 = "/Common/images/nopic.gif";
            }
            if (auto_Car_Brand.Url2 == null || auto_Car_Brand.Url2 == "")
            {
                auto_Car_Brand.Url2 = "/Common/images/nopic.gif";
            }
            if (auto_Car_Brand.Url3 == null || auto_Car_Brand.Url3 == "")
            {
                auto_Car_Brand.Url3 = "/Common/images/nopic.gif";
            }
            _View_Mode_Car_Index.Auto_Car_Brand = auto_Car_Brand;


           

            // Only a count above zero turns If_Tuan_Gou on. Zero, or any negative count, leaves it
            // false.
            if (_rep_Auto_I_Tg_Car.Get_Count(id) > 0)
            {
                _View_Mode_Car_Index.If_Tuan_Gou = true;
            }
            else
            {
                _View_Mode_Car_Index.If_Tuan_Gou = false;
            }
            // The parent record is found through Pid. ppid stores the parent's own Pid, two levels
            // above id.
            var parentcar = _rep_Auto_Car_Brand.Sele_Brand_byID(auto_Car_Brand.Pid);
            _View_Mode_Car_Index.ppid = parentcar.Pid;
            _View_Mode_Car_Index.Pid = parentcar.Brand_ID;
            _View_Mode_Car_Index.Pid_Name = parentcar.Brand_Name;
            _View_Mode_Car_Index.Brand_Name = auto_Car_Brand.Brand_Name;
            // All spec rows for id. The grouping below only opens a new group when Pai_Liang
            // changes from the previous row, so equal values must arrive adjacent. For the order
            // 1.6, 1.6, 2.0, 1.6 it emits three groups, with the 1.6 header twice.
            List<Auto_Can_Shu> listcanshu = _rep_Auto_Can_Shu.Get_List(id);
            StringBuilder sbcartype = new StringBuilder();
           
            // -1 marks that no group is open yet. The first row always takes the opening branch.
            double bin = -1;
            string mylink = "";
            #region 循环生成车型
            // Each row appends one c1, c2, c5, c6 and c7 li sequence inside the currently open
            // content ul.
            foreach (Auto_Can_Shu item in listcanshu)
            {
                // The first group is written without a leading closing tag, because no ul is open
                // yet.
                if (bin == -1)
                {
                    bin = item.Auto_Fa_Dong_Ji.Pai_Liang;
                    // A Pai_Liang of 0 gets a fixed header text instead of a number.
                    if (bin == 0)
                    {
                        sbcartype.Append("<ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 未公布 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\"></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                    }
                    else
                    {
                        // A whole value prints without a dot, so ".0" is appended: 2 gives "2.0",
                        // while 1.6 keeps "1.6".
                        if (bin.ToString().IndexOf('.') > 0)
                        {
                            sbcartype.Append("<ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 " + item.Auto_Fa_Dong_Ji.Pai_Liang + "升 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\" ></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                        }
                        else
                        {
                            sbcartype.Append("<ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 " + item.Auto_Fa_Dong_Ji.Pai_Liang + ".0升 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\" ></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                        }
                    }
                    // The link goes to the spec action with route values id and page set to the
                    // row's Car_ID.
                    sbcartype.Append("<li id=\"c1\"><a target=\"_blank\" href=\"" + Url.Action("spec", "car", new { id = id, page = item.Car_ID }) + "\">" + item.车型名称 + "</a>");
                    // Four more lookups per row, each keyed by the row's Car_ID. Their results are
                    // dereferenced, so every row needs all four records.
                    var di_pan = _rep_Auto_Di_Pan.Get_Entity(item.Car_ID);
                    var wai_pei_zhi = _rep_Auto_Wai_Pei_Zhi.Get_Entity(item.Car_ID);
                    var zuo_yi = _rep_Auto_Zuo_Yi.Get_Entity(item.Car_ID);
                    var deng_guang = _rep_Auto_Deng_Guang.Get_Entity(item.Car_ID);

                    sbcartype.Append("<i>" + item.发动机 + " " + di_pan.驱动方式 + " ");
                    // A feature word is added only when the field equals exactly the bullet
                    // character followed by three spaces. Any other padding or value leaves it
                    // out.
                    if (wai_pei_zhi.电动天窗 == "●   ")
                    {
                        sbcartype.Append("电动天窗 ");
                    }
                    if (zuo_yi.真皮 == "●   ")
                    {
                        sbcartype.Append("真皮 ");
                    }
                    if (deng_guang.氙气大灯 == "●   ")
                    {
                        sbcartype.Append("氙气大灯 ");
                    }

                    if (sys_Config.If_Domain)
                    {
                        mylink = sys_Config.Site_Domain.Replace("www.", "car.") + "/" + item.Car_ID + "_" + auto_Car_Brand.User_ID + "/Order/";
                    }
                    else
                    {
                        mylink = sys_Config.Site_Domain + "/car/Order/" + item.Car_ID + "_" + auto_Car_Brand.User_ID;
                    }
                    // A guide price of 0 shows the fixed unpublished text. Any other value is
                    // printed followed by its unit character.
                    if (item.厂商指导价 == 0)
                    {
                        sbcartype.Append("</i></li><li id=\"c2\">未公布</li><li id=\"c5\">" + item.变速箱 + "</li><li id=\"c6\">" + item.车身结构 + "</li><li id=\"c7\"><a class=\"btn_xj\" onclick='winOrder(\"" + mylink + "\")'>询问底价</a></li>");
                    }
                    else
                    {
                        sbcartype.Append("</i></li><li id=\"c2\">" + item.厂商指导价 + "万</li><li id=\"c5\">" + item.变速箱 + "</li><li id=\"c6\">" + item.车身结构 + "</li><li id=\"c7\"><a class=\"btn_xj\" onclick='winOrder(\"" + mylink + "\")'>询问底价</a></li>");
                    }
                }
                else
                {
                    // Later rows only open a new group when Pai_Liang changes. The new header
                    // first closes the previous content ul.
                    if (bin != item.Auto_Fa_Dong_Ji.Pai_Liang)
                    {
                        bin = item.Auto_Fa_Dong_Ji.Pai_Liang;
                        if (bin == 0)
                        {
                            sbcartype.Append("</ul><ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 未公布 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\" ></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                        }
                        else
                        {
                            if (bin.ToString().IndexOf('.') > 0)
                            {
                                sbcartype.Append("</ul><ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 " + item.Auto_Fa_Dong_Ji.Pai_Liang + "升 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\" ></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                            }
                            else
                            {
                                sbcartype.Append("</ul><ul class=\"ul_table\" style=\"margin-left:9px;\"><li id=\"t1\" class=\"t f_b f_red\" style=\"line-height:44px;\">排量 " + item.Auto_Fa_Dong_Ji.Pai_Liang + ".0升 车款</li><li id=\"t2\" class=\"t\" >指导价</li><li id=\"t5\" class=\"t\" >变速器</li><li id=\"t6\" class=\"t\" >车身结构</li><li id=\"t7\" class=\"t\" style=\"line-height:44px; height:28px;\" ></li></ul> <ul class=\"ul_table\" style=\"margin-left:9px;\">");
                            }
                        }
                    }
                    // This row markup duplicates the first-row branch exactly, so any change must
                    // be made in both branches.
                    sbcartype.Append("<li id=\"c1\">" + "<a target=\"_blank\" href=\"" + Url.Action("spec", "car", new { id = id, page = item.Car_ID }) + "\">" + item.车型名称 + "</a>");
                    var di_pan = _rep_Auto_Di_Pan.Get_Entity(item.Car_ID);
                    var wai_pei_zhi = _rep_Auto_Wai_Pei_Zhi.Get_Entity(item.Car_ID);
                    var zuo_yi = _rep_Auto_Zuo_Yi.Get_Entity(item.Car_ID);
                    var deng_guang = _rep_Auto_Deng_Guang.Get_Entity(item.Car_ID);

                    sbcartype.Append("<i>" + item.发动机 + " " + di_pan.驱动方式 + " ");
                    if (wai_pei_zhi.电动天窗 == "●   ")
                    {
                        sbcartype.Append("电动天窗 ");
                    }
                    if (zuo_yi.真皮 == "●   ")
                    {
                        sbcartype.Append("真皮 ");
                    }
                    if (deng_guang.氙气大灯 == "●   ")
                    {
                        sbcartype.Append("氙气大灯 ");
                    }
                    if (sys_Config.If_Domain)
                    {
                        mylink = sys_Config.Site_Domain.Replace("www.", "car.") + "/" + item.Car_ID + "_" + auto_Car_Brand.User_ID + "/Order/";
                    }
                    else
                    {
                        mylink = sys_Config.Site_Domain + "/car/Order/" + item.Car_ID + "_" + auto_Car_Brand.User_ID;
                    }
                    if (item.厂商指导价 == 0)
                    {
                        sbcartype.Append("</i></li><li id=\"c2\">未公布</li><li id=\"c5\">" + item.变速箱 + "</li><li id=\"c6\">" + item.车身结构 + "</li><li id=\"c7\"><a class=\"btn_xj\" onclick='winOrder(\"" + mylink + "\")'>询问底价</a></li>");
                    }
                    else
                    {
                        sbcartype.Append("</i></li><li id=\"c2\">" + item.厂商指导价 + "万</li><li id=\"c5\">" + item.变速箱 + "</li><li id=\"c6\">" + item.车身结构 + "</li><li id=\"c7\"><a class=\"btn_xj\" onclick='winOrder(\"" + mylink + "\")'>询问底价</a></li>");
                    }

                }
            }

            // Closes the last open content ul. With an empty row list the builder holds only this
            // closing tag.
            sbcartype.Append("</ul>");
            // The StringBuilder instance itself is stored, not a string.
            ViewData["brandlist"] = sbcartype;
            #endregion
            // Replaces the value set in the spec-entity check above.
            _View_Mode_Car_Index.fadongji = _rep_Auto_Can_Shu.Sele_Pai_Liang(id);
            // Five photo sets for the same id, each selected by a fixed position key.
            _View_Mode_Car_Index.Auto_Photo_Guan_Fang = _rep_Auto_Photo.Sele_Auto_Photo_By_Position(id, "guanfang");
            _View_Mode_Car_Index.Auto_Photo_Wai_Guan = _rep_Auto_Photo.Sele_Auto_Photo_By_Position(id, "waiguan");
            _View_Mode_Car_Index.Auto_Photo_Xi_Jie = _rep_Auto_Photo.Sele_Auto_Photo_By_Position(id, "xijie");
            _View_Mode_Car_Index.Auto_Photo_Zhong_Kong = _rep_Auto_Photo.Sele_Auto_Photo_By_Position(id, "zhongkong");
            _View_Mode_Car_Index.Auto_Photo_Zuo_Yi = _rep_Auto_Photo.Sele_Auto_Photo_By_Position(id, "zuoyi");
            
            // Company messages for id, 6 items, page 1.
            _View_Mode_Car_Index.Auto_Company_Message = _rep_Auto_Company_Message.list_Company_List(id, 6, 1);
            // The config is read again, this time through the concrete repository. This copy
            // drives all remaining fields.
            Auto_Sys_Config asc = _rep_Auto_Sys_Config.Sele_Config();

            // Both branches build the same Uri, so Site_Domain must be an absolute URI in either
            // mode or the constructor throws.
            Uri sitedomain;

            if (asc.If_Domain)
            {
                sitedomain = new Uri(asc.Site_Domain);
            }
            else
            {
                sitedomain = new Uri(asc.Site_Domain);

            }
            _View_Mode_Car_Index.Auto_Sys_Config = asc;
            // City id kept for the area dealer lookup near the end.
            var area_ID = _rep_Auto_Area.Sele_city_ID(asc.Area_ID);
            // The model's own forum link is preferred, and null or empty falls back to the site
            // value.
            if (auto_Car_Brand.Brand_BBS != "" && auto_Car_Brand.Brand_BBS != null)
            {
                _View_Mode_Car_Index.bbsurl = auto_Car_Brand.Brand_BBS;
            }
            else
            {
                _View_Mode_Car_Index.bbsurl = asc.Site_Bbs_Url;
            }

            if (auto_Car_Brand.Brand_BBS_Js != "" && auto_Car_Brand.Brand_BBS_Js != null)
            {
                _View_Mode_Car_Index.bbs_html = auto_Car_Brand.Brand_BBS_Js;
            }
            else
            {

                // Unlike the URL above, a null site forum script is turned into an empty string
                // here.
                if (asc.Site_Bbs_JS == "" || asc.Site_Bbs_JS == null)
                {
                    _View_Mode_Car_Index.bbs_html = "";
                }
                else
                {
                    _View_Mode_Car_Index.bbs_html = asc.Site_Bbs_JS;
                }
            }

            // Assigned only when the model has a linked User_ID. Otherwise it stays unassigned.
            Auto_Company_Info Auto_Company_Info;
            // Models under the same parent, with the current Brand_ID passed alongside.
            _View_Mode_Car_Index.Auto_Car_Brands = _rep_Auto_Car_Brand.Select_The_Same_Of_Pid_Of_Brand(auto_Car_Brand.Pid, auto_Car_Brand.Brand_ID);

            _View_Mode_Car_Index.Other_Car_Brands = _rep_Auto_Car_Brand.Sele_The_Same_Price_By_Pid(auto_Car_Brand.Brand_ID, 6);
            _View_Mode_Car_Index.Area_Name = _rep_Auto_Public.Sele_Name(asc.Area_ID);

            _View_Mode_Car_Index.Site_Name = asc.Site_Name;
            _View_Mode_Car_Index.qq = asc.QQ_qun;
            // If_Tui_Jian starts true and is cleared only when User_ID is 0. A non-zero User_ID
            // with no company, or an unchecked login, keeps it true and leaves company unassigned.
            _View_Mode_Car_Index.If_Tui_Jian = true;
            #region    判断是不是认证

            if (auto_Car_Brand.User_ID != 0)
            {
                Auto_Company_Info = _rep_Auto_Company_Info.Sele_entity(auto_Car_Brand.User_ID);
                // The login is looked up only when a company was found. The If_Check test below
                // needs both to be present.
                var Auto_Login = Auto_Company_Info != null ? _rep_Auto_Login.Sele_by_ID(Auto_Company_Info.User_ID) : null;
                _View_Mode_Car_Index.Auto_Company_Info = Auto_Company_Info;
                if (Auto_Company_Info != null && Auto_Login.If_Check)
                {
                    // The object overload of HtmlEncode is used, and each encoded value is
                    // concatenated into raw markup for the view.
                    string company_Url = HttpUtility.HtmlEncode((object)Auto_Company_Info.Erji_Dns);
                    string company_Name = HttpUtility.HtmlEncode((object)Auto_Company_Info.Company_Short_Name);
                    string company_Tel = HttpUtility.HtmlEncode((object)Auto_Company_Info.Xiao_Shou_Tel);
                    string company_Tel_400 = HttpUtility.HtmlEncode((object)Auto_Company_Info.Tel_400_1);
                    // With If_400 and without domain mode, the hotline shows Site_400, then the
                    // dealer's Tel_400_1 extension. All other paths show the sales phone.
                    if (Auto_Company_Info.If_400)
                    {
                        // If_Open links straight to the encoded Erji_Dns address.
                        if (Auto_Company_Info.If_Open)
                        {

                            _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + company_Url + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";

                        }
                        else
                        {
                            if (asc.If_Domain)
                            {
                                if (Auto_Company_Info.Theme_ID == 4)
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + sitedomain.Host.Replace("www", "http://dealer") + "/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                                else
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + sitedomain.Host.Replace("www", "http://vip") + "/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (Auto_Company_Info.Theme_ID == 4)
                                {
                                    // Without domain mode the link is relative to the current
                                    // page, for example "../dealer/5".
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + asc.Site_400 + "</em><i>转</i><em>" + company_Tel_400 + "</em></span>";
                                }
                                else
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + asc.Site_400 + "</em><i>转</i><em>" + company_Tel_400 + "</em></span>";
                                }
                            }
                        }

                    }
                    else
                    {
                        // Same routing as the If_400 branch, except that every path shows the
                        // encoded sales phone.
                        if (Auto_Company_Info.If_Open)
                        {

                            _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + company_Url + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";

                        }
                        else
                        {
                            if (asc.If_Domain)
                            {
                                if (Auto_Company_Info.Theme_ID == 4)
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + sitedomain.Host.Replace("www", "http://dealer") + "/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                                else
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + sitedomain.Host.Replace("www", "http://vip") + "/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (Auto_Company_Info.Theme_ID == 4)
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                                else
                                {
                                    _View_Mode_Car_Index.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + Auto_Company_Info.User_ID + "\">" + company_Name + "</a><span class=\"tel\">购车热线：</span><em>" + company_Tel + "</em></span>";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A model with User_ID 0 gets no dealer block and no recommendation flag.
                _View_Mode_Car_Index.company = "";
                _View_Mode_Car_Index.If_Tui_Jian = false;
            }
            #endregion

            // Recommended and hot brand lists, each capped at 21.
            _View_Mode_Car_Index.tuijian_brand = _rep_Auto_Car_Brand.Sele_If_Good(0, 21);

            _View_Mode_Car_Index.hot_brand = _rep_Auto_Car_Brand.Sele_Hot_Brand(21);
            // The logo comes from the parent record, not the model.
            _View_Mode_Car_Index.logo_url = parentcar.Brand_Logo_Pic;
            _View_Mode_Car_Index.car_ID = id.ToString();
            // The body-structure record is keyed by the single spec entity's Car_ID. When that
            // entity is null, jiegou is an empty string.
            if (Auto_Can_Shu != null)
            {
                var Auto_Che_Sheng = _rep_Auto_Che_Sheng.Get_Entity(Auto_Can_Shu.Car_ID);
                _View_Mode_Car_Index.jiegou = Auto_Che_Sheng.车身结构;
            }
            else
            {
                _View_Mode_Car_Index.jiegou = "";
            }

            // Uses the city id derived earlier from the site's Area_ID.
            _View_Mode_Car_Index.Auto_Area = _rep_Auto_Area.Sele_Dealer_By_Area_ID(area_ID, id.ToString());
            _View_Mode_Car_Index.area_ID = asc.Area_ID;
            var aut = _rep_Auto_Area.Get_Entity(_View_Mode_Car_Index.area_ID);
            // The area argument here is the literal "0", not the site's Area_ID. The second
            // argument, 5 or 6, selects which company list comes back.
            _View_Mode_Car_Index.Auto_Company_Info_4s = _rep_Auto_Company_Info.Sele_Auto_Company_Info_4S("0", 5, id.ToString());
            _View_Mode_Car_Index.Auto_Company_Info_dealer = _rep_Auto_Company_Info.Sele_Auto_Company_Info_4S("0", 6, id.ToString());

            #region   "加载论坛新闻"

            // Up to 10 entries. Entries whose Auto_News is null are skipped, so the list can be
            // shorter.
            var list1 = _rep_Auto_News.Sele_News_By_Class_ID_Zui_Xin(id.ToString(), 10);
            List<News_List> list1_ = new List<News_List>();
            foreach (Auto_News_Car item in list1)
            {
                if (item.Auto_News != null)
                {
                    News_List news = new News_List();
                    // The class is looked up per entry and dereferenced, so every News_Class_ID
                    // must exist.
                    var news_class = _rep_Auto_News_Class.Sele_News_Class_By_ID(item.News_Class_ID);
                    news.News_Class_Name = news_class.News_Class_Short_Name;

                    // Month and day are zero-padded to two digits each. 7 March gives "03-07", and
                    // 15 November gives "11-15".
                    if (item.Create_Time.Month >= 10)
                    {
                        news.News_Data = item.Create_Time.Month.ToString() + "-";
                    }
                    else
                    {
                        news.News_Data = "0" + item.Create_Time.Month.ToString() + "-";
                    }

                    if (item.Create_Time.Day >= 10)
                    {
                        news.News_Data = news.News_Data + item.Create_Time.Day.ToString();
                    }
                    else
                    {
                        news.News_Data = news.News_Data + "0" + item.Create_Time.Day.ToString();
                    }
                    news.News_Title = item.Auto_News.Item_Name_Chang;
                    // An external item keeps its Link_Url as is. Otherwise Link is appended to
                    // Site_Domain with no separator added, so Link must carry its own leading
                    // slash.
                    if (item.Auto_News.If_Link)
                    {
                        news.News_Url = item.Auto_News.Link_Url;
                    }
                    else
                    {
                        news.News_Url = asc.Site_Domain + item.Auto_News.Link;
                    }
                    // Pid and class id are followed by four zero segments. Pid 2 and class 9 give
                    // "/news/list/2_9_0_0_0_0".
                    news.News_Class_Url = "/news/list/" + item.News_Class_Pid + "_" + item.News_Class_ID + "_0_0_0_0";
                    list1_.Add(news);

                }


            }
            _View_Mode_Car_Index.News_List_News = list1_;



            #endregion


            #region   "加载论坛比较"

            var list2 = new List<News_List>();
            // list1 is reused for the second query. The first result is already copied into
            // News_List_News.
            list1 = _rep_Auto_News.Sele_News_By_Class_ID_Bi_Kan(id.ToString(), 10);
            // Same conversion as the first list, so any change to the date or URL rules must be
            // repeated here and in the third loop.
            foreach (Auto_News_Car item in list1)
            {
                if (item.Auto_News != null)
                {
                    News_List news = new News_List();
                    var news_class = _rep_Auto_News_Class.Sele_News_Class_By_ID(item.News_Class_ID);

                    news.News_Class_Name = news_class.News_Class_Short_Name;

                    if (item.Create_Time.Month >= 10)
                    {
                        news.News_Data = item.Create_Time.Month.ToString() + "-";
                    }
                    else
                    {
                        news.News_Data = "0" + item.Create_Time.Month.ToString() + "-";
                    }

                    if (item.Create_Time.Day >= 10)
                    {
                        news.News_Data = news.News_Data + item.Create_Time.Day.ToString();
                    }
                    else
                    {
                        news.News_Data = news.News_Data + "0" + item.Create_Time.Day.ToString();
                    }
                    news.News_Title = item.Auto_News.Item_Name_Chang;
                    if (item.Auto_News.If_Link)
                    {
                        news.News_Url = item.Auto_News.Link_Url;
                    }
                    else
                    {
                        news.News_Url = asc.Site_Domain + item.Auto_News.Link;
                    }

                    news.News_Class_Url = "/news/list/" + item.News_Class_Pid + "_" + item.News_Class_ID + "_0_0_0_0";
                    list2.Add(news);

                }

            }
            _View_Mode_Car_Index.News_List_Bi = list2;


            #endregion

            #region   "加载论坛行情"

            var list3 = new List<News_List>();
            // The third query's fixed arguments are passed through unchanged with the id string.
            list1 = _rep_Auto_News.Sele_News_Hang_Qing(3, 23, id.ToString());
            // Same per-entry conversion again, with null Auto_News entries skipped.
            foreach (Auto_News_Car item in list1)
            {
                if (item.Auto_News != null)
                {
                    News_List news = new News_List();
                    var news_class = _rep_Auto_News_Class.Sele_News_Class_By_ID(item.News_Class_ID);

                    news.News_Class_Name = news_class.News_Class_Short_Name;

                    if (item.Create_Time.Month >= 10)
                    {
                        news.News_Data = item.Create_Time.Month.ToString() + "-";
                    }
                    else
                    {
                        news.News_Data = "0" + item.Create_Time.Month.ToString() + "-";
                    }

                    if (item.Create_Time.Day >= 10)
                    {
                        news.News_Data = news.News_Data + item.Create_Time.Day.ToString();
                    }
                    else
                    {
                        news.News_Data = news.News_Data + "0" + item.Create_Time.Day.ToString();
                    }
                    news.News_Title = item.Auto_News.Item_Name_Chang;
                    if (item.Auto_News.If_Link)
                    {
                        news.News_Url = item.Auto_News.Link_Url;
                    }
                    else
                    {
                        news.News_Url = asc.Site_Domain + item.Auto_News.Link;
                    }
                    news.News_Class_Url = "/news/list/" + item.News_Class_Pid + "_" + item.News_Class_ID + "_0_0_0_0";
                    list3.Add(news);

                }

            }
            _View_Mode_Car_Index.News_List_Hang_Qing = list3;

            #endregion
            // The view receives If_Domain separately, as well as inside the whole config object.
            _View_Mode_Car_Index.if_domain = asc.If_Domain;
            // Under the output cache profile this action body runs only on a cache miss, so the
            // view counter is updated once per cached render, not once per request.
            _rep_Auto_Car_Brand.Update_Brand_Views(id);
            return View(_View_Mode_Car_Index);
        }

       

    }
}
