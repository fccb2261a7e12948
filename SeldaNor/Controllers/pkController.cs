/*
 * Builds the car comparison page from a comma-separated carIDs query value. Index resolves one
 * repository per specification category from a Unity container, asks each for the rows matching
 * the split ID list, and stores the results on a View_Model_Pk_Index. It then turns the parameter
 * rows into two script strings for the view: Linkage selector set-up code for four comparison
 * slots with their chained ObjChange wiring, and a comma-joined list of JSON-like objects giving
 * brand, series, car and price per slot. Both strings go to ViewData under js and brand_config,
 * alongside the model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain;
using System.Data.Entity;
using System.Web.Security;
using System.Web.UI;
using Authorization;
using Newtonsoft.Json;
using IException;

namespace SeldaNor.Controllers
{
    [ErrorAttribute]
    public class pkController : Controller
    {
        /// <summary>
        /// Container created with each controller instance; Index adds its type registrations to it
        /// on every call before resolving the repositories.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
        //
        // GET: /pk/
        public ActionResult Index(string page)
        {
            // Model holding one result per specification category for the requested cars, filled
            // by the repository calls below and passed to the view.
            View_Model_Pk_Index View_Model_Pk_Index = new View_Model_Pk_Index();
            // Registrations map each repository interface to its class; the resolves below ask for
            // the concrete classes, which Unity can build directly.
            my_container.RegisterType<IRep_Tools, Rep_Tools>();
            
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
            my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<IRep_Auto_Bian_Su_Xiang, Rep_Auto_Bian_Su_Xiang>();
            my_container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
            my_container.RegisterType<IRep_Auto_Che_Lun, Rep_Auto_Che_Lun>();
            my_container.RegisterType<IRep_Auto_Cao_Kong, Rep_Auto_Cao_Kong>();
            my_container.RegisterType<IRep_Auto_Wai_Pei_Zhi, Rep_Auto_Wai_Pei_Zhi>();
            my_container.RegisterType<IRep_Auto_Nei_Pei_Zhi, Rep_Auto_Nei_Pei_Zhi>();
            my_container.RegisterType<IRep_Auto_Zuo_Yi, Rep_Auto_Zuo_Yi>();
            
            my_container.RegisterType<IRep_Auto_Duo_Mei_Ti, Rep_Auto_Duo_Mei_Ti>();
            my_container.RegisterType<IRep_Auto_An_Quan, Rep_Auto_An_Quan>();
            my_container.RegisterType<IRep_Auto_Bo_Li, Rep_Auto_Bo_Li>();
            my_container.RegisterType<IRep_Auto_Deng_Guang, Rep_Auto_Deng_Guang>();
            my_container.RegisterType<IRep_Auto_Kong_Tiao, Rep_Auto_Kong_Tiao>();
            my_container.RegisterType<IRep_Auto_Gao_Ke_Ji, Rep_Auto_Gao_Ke_Ji>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // Each repository is resolved by its concrete type and held through its interface for
            // the calls below.
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Gao_Ke_Ji Rep_Auto_Gao_Ke_Ji = my_container.Resolve<Rep_Auto_Gao_Ke_Ji>();
            IRep_Auto_Kong_Tiao Rep_Auto_Kong_Tiao = my_container.Resolve<Rep_Auto_Kong_Tiao>();
            IRep_Auto_Bo_Li Rep_Auto_Bo_Li = my_container.Resolve<Rep_Auto_Bo_Li>();
            IRep_Auto_Deng_Guang Rep_Auto_Deng_Guang = my_container.Resolve<Rep_Auto_Deng_Guang>();
            IRep_Auto_An_Quan Rep_Auto_An_Quan = my_container.Resolve<Rep_Auto_An_Quan>();
            IRep_Auto_Duo_Mei_Ti Rep_Auto_Duo_Mei_Ti = my_container.Resolve<Rep_Auto_Duo_Mei_Ti>();
            IRep_Auto_Zuo_Yi Rep_Auto_Zuo_Yi = my_container.Resolve<Rep_Auto_Zuo_Yi>();
            IRep_Auto_Nei_Pei_Zhi Rep_Auto_Nei_Pei_Zhi = my_container.Resolve<Rep_Auto_Nei_Pei_Zhi>();
            IRep_Auto_Wai_Pei_Zhi Rep_Auto_Wai_Pei_Zhi = my_container.Resolve<Rep_Auto_Wai_Pei_Zhi>();
            IRep_Auto_Cao_Kong Rep_Auto_Cao_Kong = my_container.Resolve<Rep_Auto_Cao_Kong>();
            IRep_Auto_Che_Lun Rep_Auto_Che_Lun = my_container.Resolve<Rep_Auto_Che_Lun>();
            IRep_Auto_Di_Pan Rep_Auto_Di_Pan = my_container.Resolve<Rep_Auto_Di_Pan>();
            IRep_Auto_Bian_Su_Xiang Rep_Auto_Bian_Su_Xiang = my_container.Resolve<Rep_Auto_Bian_Su_Xiang>();
            IRep_Auto_Fa_Dong_Ji Rep_Auto_Fa_Dong_Ji = my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();
            IRep_Auto_Che_Sheng Rep_Auto_Che_Sheng = my_container.Resolve<Rep_Auto_Che_Sheng>();
            IRep_Auto_Photo Rep_Auto_Photo = my_container.Resolve<Rep_Auto_Photo>();
            IRep_Auto_Car_Brand Rep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Can_Shu Rep_Auto_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Tools Rep_Tools= my_container.Resolve<Rep_Tools>();
            // The raw carIDs value goes to the view unchanged; the next line splits the same value
            // on commas, so 12,15,20 becomes three ID strings.
            ViewData["car_ID_List"] = Url.RequestContext.HttpContext.Request.QueryString["carIDs"].ToString();
            string[] stringArray =Url.RequestContext.HttpContext.Request.QueryString["carIDs"].ToString().Split(',');
            // Every category repository receives the same ID array; the script building below
            // reads only the Auto_Can_Shu list.
            View_Model_Pk_Index.Auto_Can_Shu = Rep_Auto_Can_Shu.Sele_Can_Shu_By_List(stringArray);
            View_Model_Pk_Index.Auto_Photo = Rep_Auto_Photo.Sele_Photo_By_List(stringArray);
            View_Model_Pk_Index.Auto_Che_Sheng = Rep_Auto_Che_Sheng.Sele_Can_Sheng_By_List(stringArray);
            View_Model_Pk_Index.Auto_Fa_Dong_Ji = Rep_Auto_Fa_Dong_Ji.Sele_fadongji_By_List(stringArray);
            View_Model_Pk_Index.Auto_Bian_Su_Xiang = Rep_Auto_Bian_Su_Xiang.Sele_biansuxiang_By_List(stringArray);
            View_Model_Pk_Index.Auto_Di_Pan = Rep_Auto_Di_Pan.Sele_di_pan_By_List(stringArray);
            View_Model_Pk_Index.Auto_Che_Lun = Rep_Auto_Che_Lun.Sele_che_lun_By_List(stringArray);
            View_Model_Pk_Index.Auto_Cao_Kong = Rep_Auto_Cao_Kong.Sele_cao_kong_By_List(stringArray);
            View_Model_Pk_Index.Auto_Wai_Pei_Zhi = Rep_Auto_Wai_Pei_Zhi.Sele_wai_pei_zhi_By_List(stringArray);
            View_Model_Pk_Index.Auto_Nei_Pei_Zhi = Rep_Auto_Nei_Pei_Zhi.Sele_nei_pei_zhi_By_List(stringArray);
            View_Model_Pk_Index.Auto_An_Quan = Rep_Auto_An_Quan.Sele_an_quan_By_List(stringArray);
            View_Model_Pk_Index.Auto_Zuo_Yi = Rep_Auto_Zuo_Yi.Sele_zuo_yi_By_List(stringArray);
            View_Model_Pk_Index.Auto_Duo_Mei_Ti = Rep_Auto_Duo_Mei_Ti.Sele_duomeiti_By_List(stringArray);
            View_Model_Pk_Index.Auto_Deng_Guang = Rep_Auto_Deng_Guang.Sele_deng_guang_By_List(stringArray);
            View_Model_Pk_Index.Auto_Bo_Li = Rep_Auto_Bo_Li.Sele_bo_li_By_List(stringArray);
            View_Model_Pk_Index.Auto_Kong_Tiao = Rep_Auto_Kong_Tiao.Sele_kong_tiao_By_List(stringArray);
            View_Model_Pk_Index.Auto_Gao_Ke_Ji = Rep_Auto_Gao_Ke_Ji.Sele_gao_ke_ji_By_List(stringArray);
            // System configuration is read once for the page, independent of the requested IDs.
            View_Model_Pk_Index.Auto_Sys_Config = Rep_Auto_Sys_Config.Sele_Config();
            #region 拼接js
            // carbrandlist collects the script statements and carbrandData the comma-separated
            // objects for brand_config.
            string carbrandlist = "";
            string carbrandData = "";
            // i runs from 1 to the row count so element ids and variable names (fctbox1, obj1) are
            // 1-based, while the list is read at i - 1.
            for (int i = 1; i < View_Model_Pk_Index.Auto_Can_Shu.Count+1; i++)
            {
                // A null row still produces an empty slot, keeping slot numbers aligned with list
                // positions.
                if (View_Model_Pk_Index.Auto_Can_Shu[i - 1] != null)
                {
                    // Two lookups climb the brand tree: the row's Brand_ID gives its brand record,
                    // whose Pid gives the parent record, and that parent's Pid is used as brandid.
                    Auto_Car_Brand auto_Car_Brand = Rep_Auto_Car_Brand.Sele_Brand_byID(View_Model_Pk_Index.Auto_Can_Shu[i - 1].Brand_ID);
                    Auto_Car_Brand auto_Car_Brand_parent = Rep_Auto_Car_Brand.Sele_Brand_byID(auto_Car_Brand.Pid);
                    // Each filled slot gets two Linkage objects, one for the fctbox/brbox/spbox
                    // selects and one for their _kuai copies, both preset to brandid, Brand_ID and
                    // Car_ID; then setButtonDisabled is called for slot i.
                    carbrandlist += " var obj" + i + " = new Linkage(\"fctbox" + i + "\", \"brbox" + i + "\", \"spbox" + i + "\", \"" + auto_Car_Brand_parent.Pid + "\", \"" + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Brand_ID + "\", \"" + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Car_ID + "\");  var objfloat" + i + " = new Linkage(\"fctbox_kuai" + i + "\", \"brbox_kuai" + i + "\", \"spbox_kuai" + i + "\", \"" + auto_Car_Brand_parent.Pid + "\", \"" + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Brand_ID + "\", \"" + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Car_ID + "\");setButtonDisabled(" + i + ", '');";
                    // index is zero-based (slot 1 gives 0), levelid is fixed at 2, price comes
                    // from the 厂商指导价 field, and seriesid and specid are Brand_ID and Car_ID; a
                    // comma follows every object.
                    carbrandData += "{ \"brandid\": " + auto_Car_Brand_parent.Pid + ", \"index\": " + (i - 1) + ", \"levelid\": 2, \"price\": " + View_Model_Pk_Index.Auto_Can_Shu[i - 1].厂商指导价 + ", \"seriesid\": " + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Brand_ID + ", \"specid\": " + View_Model_Pk_Index.Auto_Can_Shu[i - 1].Car_ID + " },";
                }
                else
                {
                    // An empty slot gets Linkage objects without preset values, and its data entry
                    // carries zeros with index 4.
                    carbrandlist += "var obj" + i + " = new Linkage(\"fctbox" + i + "\", \"brbox" + i + "\", \"spbox" + i + "\");var objfloat" + i + " = new Linkage(\"fctbox_kuai" + i + "\", \"brbox_kuai" + i + "\", \"spbox_kuai" + i + "\");";
                    carbrandData += "{ \"brandid\": 0, \"index\": 4, \"levelid\": 0, \"price\": 0, \"seriesid\": 0, \"specid\": 0 },";
                }
            }
            // Pads up to slot 4 with unset Linkage pairs so obj1 to obj4 exist for the wiring
            // below; with 3 rows i takes only the value 4, and with 4 or more rows this loop does
            // not run.
            for (int i = View_Model_Pk_Index.Auto_Can_Shu.Count + 1; i <5; i++)
            {
                carbrandlist += "var obj" + i + " = new Linkage(\"fctbox" + i + "\", \"brbox" + i + "\", \"spbox" + i + "\");var objfloat" + i + " = new Linkage(\"fctbox_kuai" + i + "\", \"brbox_kuai" + i + "\", \"spbox_kuai" + i + "\");";
            }
            // Drops the final comma, so two objects read {...},{...} with nothing after them.
            carbrandData = carbrandData.Substring(0, carbrandData.Length - 1);
            // Chains neighbouring slots through ObjChange on their SelP and SelC selects, passing
            // the next slot's SelA, separately for the obj and objfloat sets; it names only obj1
            // to obj4 and objfloat1 to objfloat4.
            carbrandlist += " ObjChange(obj1.SelP, obj2.SelP, obj2.SelA);ObjChange(obj1.SelC, obj2.SelC, obj2.SelA);ObjChange(obj2.SelP, obj3.SelP, obj3.SelA);ObjChange(obj3.SelP, obj4.SelP, obj4.SelA);ObjChange(obj2.SelC, obj3.SelC, obj3.SelA);ObjChange(obj3.SelC, obj4.SelC, obj4.SelA);         ObjChange(obj3.SelC, obj4.SelC, obj4.SelA);ObjChange(objfloat1.SelP, objfloat2.SelP, objfloat2.SelA);ObjChange(objfloat1.SelC, objfloat2.SelC, objfloat2.SelA);ObjChange(objfloat2.SelP, objfloat3.SelP, objfloat3.SelA);ObjChange(objfloat3.SelP, objfloat4.SelP, objfloat4.SelA);ObjChange(objfloat2.SelC, objfloat3.SelC, objfloat3.SelA);ObjChange(objfloat3.SelC, objfloat4.SelC, objfloat4.SelA);";
            ViewData["js"] = carbrandlist;
            ViewData["brand_config"] = carbrandData;
            #endregion
            return View(View_Model_Pk_Index);
        }

    }
}
