/*
 * Builds the admin pages for system settings and map labels from the single stored configuration
 * record. SysConfig registers repository mappings on the shared myContainer, resolves them, and
 * reads the configured area id. It walks up from that area to its city and province to fill three
 * location dropdowns with the current choice marked. For each boolean setting on Auto_Sys_Config
 * it then builds a two-item dropdown in ViewData and passes the config record to the view.
 * Map_Labels reads the stored map coordinates into ViewData.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Unity;

using DoMain.IRepository;
using DoMain.Repository;
using Authorization;
using DoMain.Models;


namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <returns></returns>
        public ActionResult SysConfig() 
        {
            // Each request registers the interface-to-class mappings on myContainer before
            // resolving. Registering the same interface again replaces its mapping, so repeated
            // calls across requests keep one mapping per interface.
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            

            // Every repository below is built through the mappings just registered, so these lines
            // must come after the RegisterType calls.
            IRep_Auto_Province db_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Sys_Config db_Config = myContainer.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area db_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City db_City = myContainer.Resolve<IRep_Auto_City>();

            // Only the area id is stored. The city and province are derived by walking up the
            // hierarchy: the area id gives its city id, and that city id gives its province id. If
            // the stored area id matches no area, the derived ids depend on how these repositories
            // handle an unknown id.
            string areaid = db_Config.Sele_Area_Config();
            string cityid = db_Area.Sele_city_ID(areaid);
            string provinceid = db_City.Sele_Province_ID(cityid);
            //区域
            SelectList list_Area = new SelectList(db_Area.Sele_Area(cityid), "Area_ID", "Name");
            // The SelectList items are copied into new SelectListItems so Selected can be set from
            // areaid. The match is an exact string comparison of Value with areaid. A formatting
            // difference such as "012" against "12" leaves no item selected, and the view then
            // shows its default.
            List<SelectListItem> lst_Area_check = new List<SelectListItem>();
            foreach (SelectListItem item in list_Area)
            {
                SelectListItem item_area = new SelectListItem();
                item_area.Text = item.Text;
                item_area.Value = item.Value;
                if (item_area.Value == areaid)
                {
                    item_area.Selected = true;
                }
                lst_Area_check.Add(item_area);
            }
            //城市
            SelectList list_City = new SelectList(db_City.Sele_City(provinceid), "City_ID", "Name");
            List<SelectListItem> lst_City_check = new List<SelectListItem>();
            foreach (SelectListItem item in list_City)
            {
                SelectListItem item_area = new SelectListItem();
                item_area.Text = item.Text;
                item_area.Value = item.Value;
                if (item_area.Value == cityid)
                {
                    item_area.Selected = true;
                }
                lst_City_check.Add(item_area);
            }
            //省份
            SelectList list_Province = new SelectList(db_Province.Select_List(), "Province_ID", "Name");
            List<SelectListItem> lst_Province_check = new List<SelectListItem>();
            foreach (SelectListItem item in list_Province)
            {
                SelectListItem item_area = new SelectListItem();
                item_area.Text = item.Text;
                item_area.Value = item.Value;
                if (item_area.Value == provinceid)
                {
                    item_area.Selected = true;
                }
                lst_Province_check.Add(item_area);
            }

            // The views must read these exact keys: "Area", "City" and "Province".
            ViewData["Area"] = lst_Area_check;
            ViewData["City"] = lst_City_check;           
            ViewData["Province"] = lst_Province_check;

           

            // The config record is read a second time, separately from Sele_Area_Config above.
            // Each boolean on it drives one dropdown below, and a null result would throw at the
            // first property access.
            Auto_Sys_Config model = db_Config.Sele_Config();

            // Every toggle list below follows the same pattern. The current state comes first and
            // is selected, and the other state follows unselected. The values keep a fixed meaning
            // whatever the order: "0" is on and "1" is off. With Business_Check true the list is
            // ["0" 开启 (on), selected; "1" 关闭 (off)]. With it false the list is ["1" 关闭, selected;
            // "0" 开启].
            List<SelectListItem> lst_Business = new List<SelectListItem>();

            if (model.Business_Check)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_Business.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_Business.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_Business.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_Business.Add(item_close);
            }

            // The ViewData key equals the model property name, so the view can bind the dropdown
            // to that field.
            ViewData["Business_Check"] = lst_Business;



            // The same on-first or off-first pattern is applied to Vister_2car_Check, with "0" for
            // on and "1" for off.
            List<SelectListItem> lst_Vister_2car= new List<SelectListItem>();

            if (model.Vister_2car_Check)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_Vister_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_Vister_2car.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_Vister_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_Vister_2car.Add(item_close);
            }

            ViewData["Vister_2car_Check"] = lst_Vister_2car;

            // The labels here are 是/否 (yes/no) instead of on/off. The encoding is unchanged: "0"
            // means true and "1" means false.
            List<SelectListItem> lst_Person_2car= new List<SelectListItem>();

            if (model.Person_2car_Check)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "是";
                lst_Person_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "否";
                lst_Person_2car.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "否";
                lst_Person_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "是";
                lst_Person_2car.Add(item_close);
            }

            ViewData["Person_2car_Check"] = lst_Person_2car;


            // Company_2car_Check uses the same pattern and the same 0/1 encoding.
            List<SelectListItem> lst_Company_2car = new List<SelectListItem>();

            if (model.Company_2car_Check)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_Company_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_Company_2car.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_Company_2car.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_Company_2car.Add(item_close);
            }
            // Stored under the property name, like the other toggle lists.
            ViewData["Company_2car_Check"] = lst_Company_2car;


            // The If_Domain toggle uses the same pattern, where "0" means the flag is true.
            List<SelectListItem> lst_If_Domain= new List<SelectListItem>();

            if (model.If_Domain)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_If_Domain.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_If_Domain.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_If_Domain.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_If_Domain.Add(item_close);
            }

            ViewData["If_Domain"] = lst_If_Domain;


            // Is_Shui_Yin uses the same toggle pattern. Its ViewData key is the property name
            // "Is_Shui_Yin", not the local variable name.
            List<SelectListItem> lst_ISS_Yin = new List<SelectListItem>();

            if (model.Is_Shui_Yin)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_ISS_Yin.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_ISS_Yin.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_ISS_Yin.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_ISS_Yin.Add(item_close);
            }

            ViewData["Is_Shui_Yin"] = lst_ISS_Yin;


            // The two options here are kinds rather than on/off. "0" is 文字水印 (text watermark) and
            // "1" is 图片水印 (image watermark). A true Shui_Yin_Type_Wen puts the text option first
            // and selects it.
            List<SelectListItem> lst_Shui_Type = new List<SelectListItem>();

            if (model.Shui_Yin_Type_Wen)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "文字水印";
                lst_Shui_Type.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "图片水印";
                lst_Shui_Type.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "图片水印";
                lst_Shui_Type.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "文字水印";
                lst_Shui_Type.Add(item_close);
            }

            ViewData["Shui_Yin_Type_Wen"] = lst_Shui_Type;


            // Is_400 uses the same toggle encoding.
            List<SelectListItem> lst_is_400 = new List<SelectListItem>();

            if (model.Is_400)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_is_400.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_is_400.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_is_400.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_is_400.Add(item_close);
            }

            // The key is lowercase "is_400" while the property is Is_400. The view has to use this
            // exact spelling, because ViewData keys are matched by string.
            ViewData["is_400"] = lst_is_400;


            // Auto_photo_Check uses the same toggle pattern, and the list is stored under the
            // property name.
            List<SelectListItem> lst_ISS_Photo = new List<SelectListItem>();

            if (model.Auto_photo_Check)
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "0";
                item_open.Text = "开启";
                lst_ISS_Photo.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "1";
                item_close.Text = "关闭";
                lst_ISS_Photo.Add(item_close);
            }
            else
            {
                SelectListItem item_open = new SelectListItem();
                item_open.Selected = true;
                item_open.Value = "1";
                item_open.Text = "关闭";
                lst_ISS_Photo.Add(item_open);

                SelectListItem item_close = new SelectListItem();
                item_close.Selected = false;
                item_close.Value = "0";
                item_close.Text = "开启";
                lst_ISS_Photo.Add(item_close);
            }

            ViewData["Auto_photo_Check"] = lst_ISS_Photo;


            this.Dispose();
            // The config record is the view model, so its other fields render straight from it,
            // while the dropdown lists come from ViewData.
            return View(model);
        }

        /// <summary>
        /// 地图标签
        /// </summary>
        /// <returns></returns>
        public ActionResult Map_Labels()
        {
            // Only the config repository is needed here, so only its mapping is registered.
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            // This resolves the concrete Rep_Auto_Sys_Config rather than the interface. Unity can
            // build a concrete class without a registration, so the mapping above does not decide
            // which type is created here.
            IRep_Auto_Sys_Config db_Config = myContainer.Resolve<Rep_Auto_Sys_Config>();

            // Map_x and Map_y are passed to the view as ViewData "x" and "y". The view gets no
            // model, so these two entries are all it receives from this action.
            Auto_Sys_Config model = db_Config.Sele_Config();
            ViewData["x"] = model.Map_x;
            ViewData["y"] = model.Map_y;
            this.Dispose();
            return View();
        }
    }
}
