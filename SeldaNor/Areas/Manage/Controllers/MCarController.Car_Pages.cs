/*
 * Admin pages for a brand tree of Auto_Car_Brand records, read level by level with the first-,
 * second- and third-level queries, and for photos that belong to cars. Each action registers the
 * repository types it needs on the controller's Unity container, resolves the repository, puts the
 * query results into ViewData and returns its view. The edit actions read integer ids from the
 * query string. Car_Brand_admin renders the whole tree as HTML on the server, and the edit links
 * in that HTML open Car_Brand_edit and Car_Model_edit in a dialog, passing those ids.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using Authorization;
using IException;
using System.IO;
using System.Web.UI;
using Unity;
namespace SeldaNor.Areas.Manage.Controllers
{
    [UserAuthorize]
    public partial class MCarController : Controller
    {
        /// <summary>
        /// Each action registers what it uses on this container before resolving. MVC builds a new
        /// controller for every request, so the container and its registrations last for a single
        /// request.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();

        /// <summary>
        /// 车型默认图片
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Car_Only()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            // Resolve asks for the concrete Rep_Auto_Car_Brand rather than the interface. Unity
            // builds that class directly, so the interface mapping registered above is not what
            // selects the type.
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            // The grouped brand list fills the view's brand selector. Select_Car_Model_First_PK
            // and Select_Car_Model load the same list for their own views.
            ViewData["brand"] = db.Sele_brand_group();
            this.Dispose();
            return View();
        }
        /// <summary>
        /// 品牌类型管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Select_Car_Model_First_PK()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = db.Sele_brand_group();
            this.Dispose();
            return View();

        }

        public ActionResult Select_Car_Model()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = db.Sele_brand_group();
            this.Dispose();
            return View();


        }


        public ActionResult Sele_Car_Brand()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            // This page loads Sele_Brand_Check instead of the grouped list that the other
            // selection pages use.
            ViewData["brand"] = db.Sele_Brand_Check();
            this.Dispose();
            return View();
        }

        /// <summary>
        /// 车企修改
        /// </summary>
        /// <param name="entity1"></param>
        /// <returns></returns>
        public ActionResult Car_Factory_edit(Auto_Car_Brand entity1)
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            Auto_Car_Brand entity = new Auto_Car_Brand();
            // Edit is the id of the record to show and Pid is its parent id. Both must be present
            // and numeric: a missing key makes ToString throw, and non-numeric text makes
            // Convert.ToInt32 throw.
            int edit = Convert.ToInt32(Request.QueryString["Edit"].ToString());
            int pid = Convert.ToInt32(Request.QueryString["Pid"].ToString());
            List<SelectListItem> list = new List<SelectListItem>();
            // The parent choices are built from pid, and the view reads them under the key Pid.
            list = db.Sele_Brand_first_Selected(pid);

            ViewData["Pid"] = list;
            entity = db.Sele_Brand_byID(edit);
            this.Dispose();
            return View(entity);
        }

        public ActionResult Car_Model_edit()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            Auto_Car_Brand entity = new Auto_Car_Brand();
            int edit = Convert.ToInt32(Request.QueryString["Edit"].ToString());
            int pid = Convert.ToInt32(Request.QueryString["Pid"].ToString());
            // Model edits build their parent choices from the grouped query, using the Pid that
            // Car_Brand_admin puts into each third-level edit link.
            ViewData["Pid"] = db.Sele_brand_group_selected(pid);
            entity = db.Sele_Brand_byID(edit);
            this.Dispose();
            return View(entity);

        }

        /// <summary>
        /// 汽车品牌管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Brand_admin()
        {
            // The brand tree is rendered to strings here rather than in the view. Writer receives
            // the nested brand list and Writer1 the letter index, and both strings are stored in
            // ViewData for the view to output.
            StringWriter tw = new StringWriter();
            HtmlTextWriter Writer = new HtmlTextWriter(tw);

            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Cai_Ji_Brand, Rep_Cai_Ji_Brand>();
            IRep_Cai_Ji_Brand caiji_brand_rep = my_container.Resolve<Rep_Cai_Ji_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            List<Auto_Car_Brand> FirstBrand = db.Sele_Brand_First_All();
            // The newest collection record supplies the last-run time. When no record exists, a
            // fixed placeholder text is shown instead.
            Cai_Ji_Brand cb1 = caiji_brand_rep.Get_Last_Entity();
            if (cb1 != null)
            {
                ViewData["last_time"] = cb1.Create_Time;

            }
            else
            {
                ViewData["last_time"] = "暂无";
            }
            // Each first-level brand gets one block: a title bar holding a back-to-top link and an
            // anchor named by Brand_Pin_Yin, then a left column with the logo, name and edit link,
            // and a right column with the children.
            foreach (Auto_Car_Brand AB1 in FirstBrand)
            {
                // AddAttribute queues attributes for the next RenderBeginTag only. Every attribute
                // call must therefore come directly before the tag it belongs to.
                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                Writer.RenderBeginTag(HtmlTextWriterTag.Span);
                Writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
                Writer.RenderBeginTag(HtmlTextWriterTag.A);
                Writer.WriteEncodedText("返回顶部↑");
                Writer.RenderEndTag();
                Writer.RenderEndTag();
                // This named anchor is the jump target for the index links built further down. A
                // link "#X" lands here only when a Sele_Orderby_Zimu value equals this
                // Brand_Pin_Yin.
                Writer.AddAttribute(HtmlTextWriterAttribute.Name, AB1.Brand_Pin_Yin);
                Writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                Writer.RenderBeginTag(HtmlTextWriterTag.A);
                Writer.WriteEncodedText(AB1.Brand_Pin_Yin);
                Writer.RenderEndTag();
                // RenderEndTag always closes the most recently opened tag, so begin and end calls
                // must stay balanced. This call closes the listtitle div.
                Writer.RenderEndTag();

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "clear");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                Writer.RenderEndTag();
                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "big");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "left");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "car_brand_img");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                Writer.AddAttribute(HtmlTextWriterAttribute.Src, AB1.Brand_Logo_Pic);
                Writer.AddAttribute(HtmlTextWriterAttribute.Alt, AB1.Brand_Name);
                Writer.RenderBeginTag(HtmlTextWriterTag.Img);
                Writer.RenderEndTag();
                Writer.RenderEndTag();

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "car_brand_name");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                Writer.WriteEncodedText(AB1.Brand_Name);
                Writer.RenderEndTag();

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top12");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                // The edit link opens Car_Brand_edit in a dialog with Edit set to this brand's id,
                // which that action reads back from the query string.
                Writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "$.dialog({ content: 'url:../MCar/Car_Brand_edit?Edit=" + AB1.Brand_ID + "', lock: true, width: 650, height: 250, max: false, min: false, title: '汽车品牌修改' });");
                Writer.RenderBeginTag(HtmlTextWriterTag.A);
                Writer.WriteEncodedText("修改");
                Writer.RenderEndTag();


                Writer.RenderEndTag();
                Writer.RenderEndTag();

                Writer.AddAttribute(HtmlTextWriterAttribute.Class, "right");
                Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                // One query runs for each first-level brand, and further down one more for each
                // second-level entry. The number of database calls therefore grows with the number
                // of brand entries.
                List<Auto_Car_Brand> SeConde = db.Sele_Brand_Seconde_byID(AB1.Brand_ID);

                foreach (Auto_Car_Brand AB2 in SeConde)
                {

                    Writer.AddAttribute(HtmlTextWriterAttribute.Class, "car_name");
                    Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    Writer.WriteEncodedText(AB2.Brand_Name);
                    Writer.RenderEndTag();

                    Writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                    Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    // These are the third-level entries under the current second-level entry. Each
                    // one becomes a name link followed by an edit link.
                    List<Auto_Car_Brand> ThirdList = db.Sele_Brand_Third_byID(AB2.Brand_ID);
                    foreach (Auto_Car_Brand AB3 in ThirdList)
                    {

                        Writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                        Writer.RenderBeginTag(HtmlTextWriterTag.Div);

                        Writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                        Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        Writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                        Writer.AddAttribute(HtmlTextWriterAttribute.Title, AB3.Brand_Name);

                        Writer.RenderBeginTag(HtmlTextWriterTag.A);
                        Writer.WriteEncodedText(AB3.Brand_Name);
                        Writer.RenderEndTag();
                        Writer.RenderEndTag();

                        Writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                        Writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        // The model edit link passes both this entry's own id and its Pid, because
                        // Car_Model_edit requires both values.
                        Writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "$.dialog({ content: 'url:../MCar/Car_Model_edit?Edit=" + AB3.Brand_ID + "&Pid=" + AB3.Pid + "', lock: true, width: 650, height: 400, max: false, min: false, title: '车型修改' });");
                        Writer.RenderBeginTag(HtmlTextWriterTag.A);
                        Writer.WriteEncodedText("修改");
                        Writer.RenderEndTag();
                        Writer.RenderEndTag();
                        Writer.RenderEndTag();

                    }
                    // Closes the grade_js_top36 div opened for this second-level entry.
                    Writer.RenderEndTag();
                }
                // These two calls close the right column and then the big div of the current
                // first-level brand.
                Writer.RenderEndTag();
                Writer.RenderEndTag();

            }
            // The letter index gets one anchor per value, each linking to "#" plus that value.
            List<string> ZimuList = db.Sele_Orderby_Zimu();
            StringWriter tw1 = new StringWriter();
            HtmlTextWriter Writer1 = new HtmlTextWriter(tw1);
            foreach (string s in ZimuList)
            {
                Writer1.AddAttribute(HtmlTextWriterAttribute.Href, "#" + s);
                Writer1.RenderBeginTag(HtmlTextWriterTag.A);

                Writer1.WriteEncodedText(s);
                Writer1.RenderEndTag();
            }

            // Brand_count is called with 0 and with 2, and the two results are stored below as
            // second_count and third_count.
            int count = db.Brand_count(0);
            int count2 = db.Brand_count(2);




            ViewData["second_count"] = count;

            ViewData["third_count"] = count2;
            // InnerWriter is the StringWriter each HtmlTextWriter was built on, so ToString
            // returns all the HTML written to it so far.
            ViewData["suoyin"] = Writer1.InnerWriter.ToString();
            ViewData["brand"] = Writer.InnerWriter.ToString();
            return View();

        }

        /// <summary>
        /// 车型管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_admin()
        {

            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Can_Shu db = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Car_Brand db2 = my_container.Resolve<Rep_Auto_Car_Brand>();
            List<SelectListItem> pp = new List<SelectListItem>();

            List<SelectListItem> pp1 = new List<SelectListItem>();
            pp = db2.Sele_Brand_first();
            ViewData["Pid"] = pp;

            // The count is held as a double so that the division below is floating-point and not
            // integer division.
            double count = db.Sele_All_Car_Count();

            // Page count assumes 15 cars per page and rounds up to a whole number, for
            // example 44 cars gives 2.93, shown as 3, and 31 gives 2.07, also shown as 3.
            int count_xx = Convert.ToInt32(Math.Ceiling(count / 15));




            ViewData["allcount"] = count_xx;

            this.Dispose();
            return View();

        }
        /// <summary>
        /// 汽车品牌修改
        /// </summary>
        /// <param name="entity1"></param>
        /// <returns></returns>
        public ActionResult Car_Brand_edit(Auto_Car_Brand entity1)
        {

            // Edit must be present and numeric. The brand with that id is passed to the view as
            // its model.
            int brand_id = Convert.ToInt32(Request.QueryString["Edit"].ToString());
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            Auto_Car_Brand entity = new Auto_Car_Brand();
            entity = db.Sele_Brand_byID(brand_id);
            this.Dispose();

            return View(entity);
        }

        /// <summary>
        /// 品牌展示界面
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Brand_Show()
        {
            return View();
        }

        public ActionResult Select_Car_Model_First()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            // A series' parent is a maker (grouped by brand), a maker's a first-level brand.
            ViewData["brand"] = db.Sele_brand_group();
            ViewData["Pid"] = db.Sele_Brand_first();
            this.Dispose();
            return View();

        }

        /// <summary>
        /// 品牌车型添加
        /// </summary>
        /// <param name="entity1"></param>
        /// <returns></returns>
        public ActionResult Car_Brand_model_first(Auto_Car_Brand entity1)
        {

            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            Auto_Car_Brand entity = new Auto_Car_Brand();
            // The posted entity is stored as it arrived, except that both prices are set to 0 and
            // Brand_Grade to "0" before the insert, replacing any values that were posted.
            entity = entity1;
            entity.Max_Price = 0;
            entity.Min_Price = 0;
            entity.Brand_Grade = "0";
            db.Add(entity);
            TempData["caozuo"] = "添加成功！！";

            // TempData carries the success message back to the add form (no Car_Model_add action exists).
            return Redirect("Select_Car_Model_First");
        }


        /// <summary>
        /// 图片管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Photo_Admin()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            my_container.RegisterType<IRep_Cai_Ji_Photo, Rep_Cai_Ji_Photo>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Cai_Ji_Photo caiji_photo_rep = my_container.Resolve<Rep_Cai_Ji_Photo>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Photo db2 = my_container.Resolve<Rep_Auto_Photo>();
            IRep_Auto_Sys_Config db3 = my_container.Resolve<Rep_Auto_Sys_Config>();
            // AC.Auto_photo_Check is read below, so Sele_Config must return a config row.
            Auto_Sys_Config AC = db3.Sele_Config();
            List<SelectListItem> pp = new List<SelectListItem>();
            pp = db.Sele_Brand_first();
            ViewData["Pid"] = pp;
            Cai_Ji_Photo cp1 = caiji_photo_rep.Get_Last_entity();
            if (cp1 != null)
            {
                // This is the time of the newest photo collection record. When there is none, the
                // same placeholder text as the brand page is shown.
                ViewData["last_time"] = cp1.Create_Time.ToString();
            }
            else
            {
                ViewData["last_time"] = "暂无";
            }
            // The flag is passed to the view as the string "true" or "false". It defaults to
            // "true" and becomes "false" only when the config flag is off.
            ViewData["Auto_photo_Check"] = "true";
            if (!AC.Auto_photo_Check)
            {
                ViewData["Auto_photo_Check"] = "false";
            }



            // Total number of photos, shown on the admin page.
            ViewData["photo_NO"] = db2.Sele_Photo_Count();
            this.Dispose();

            return View();
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Photo_Add()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            List<SelectListItem> pp = new List<SelectListItem>();
            pp = db.Sele_Brand_first();

            ViewData["Pid"] = pp;

            return View();
        }

        /// <summary>
        /// 图片修改
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Photo_Edit()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand db = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Photo db2 = my_container.Resolve<Rep_Auto_Photo>();
            // Photo_ID, Pid and xilie must all be present in the query string as integers, or the
            // conversions throw.
            int photo_id = Convert.ToInt32(Request.QueryString["Photo_ID"].ToString());
            // AP must exist, because its Postion_Type, Car_ID and Photo_Small_Path are read below.
            Auto_Photo AP = db2.Sele_Photo_by_ID(photo_id);//图片对象
            int Pid = Convert.ToInt32(Request.QueryString["Pid"].ToString());//品牌一级ID
            int xilie = Convert.ToInt32(Request.QueryString["xilie"].ToString());
            string Sele_Str = AP.Postion_Type;
            List<SelectListItem> leixing = new List<SelectListItem>();


            // ss holds the stored position values and sss the display labels at the same index, so
            // both arrays must keep the same order and length. For example, a photo whose
            // Postion_Type equals ss[1] gets the item labelled sss[1] marked as selected.
            string[] ss = new string[6];
            string[] sss = new string[6];
            sss[0] = "车身外观";
            sss[1] = "中控台";
            sss[2] = "车厢座椅";
            sss[3] = "其他细节";
            sss[4] = "官方图";
            sss[5] = "活动";
            ss[0] = "waiguan";
            ss[1] = "zhongkong";
            ss[2] = "zuoyi";
            ss[3] = "xijie";
            ss[4] = "guanfang";
            ss[5] = "huodong";
            for (int i = 0; i < ss.Length; i++)
            {
                SelectListItem si = new SelectListItem();
                // The match is an exact, case-sensitive string comparison. When nothing matches,
                // no item is marked selected.
                if (Sele_Str == ss[i])
                {
                    si.Selected = true;
                    si.Text = sss[i];
                    si.Value = ss[i];
                }
                else
                {
                    si.Text = sss[i];
                    si.Value = ss[i];
                }
                leixing.Add(si);

            }


            List<SelectListItem> pp = new List<SelectListItem>();
            pp = db.Sele_Brand_first_Selected(Pid);
            List<SelectListItem> list = new List<SelectListItem>();



            List<SelectListItem> list3 = new List<SelectListItem>();
            // The fourth-level choices for series xilie are built with the photo's Car_ID passed
            // in for the current car.
            list3 = db.Sele_Brand_Forth_Select(xilie, AP.Car_ID);



            ViewData["leixing"] = leixing;

            ViewData["Pid"] = pp;
            // The series selector is built from both Pid and xilie.
            ViewData["xilie"] = db.Sele_Brand_Second_selected_group(Pid, xilie);

            ViewData["brand"] = list3;


            // The view receives the small-image path for the preview.
            ViewData["Photo_Path"] = AP.Photo_Small_Path;


            return View(AP);

        }

        // The time a collection took, for the progress page's SetTimeInfo("用时" + ...).
        private string GetTimeSpan(DateTime begin, DateTime end)
        {
            // TotalHours is truncated to an int and carries any whole days. For example, 1 day 2 h
            // 5 min 9 s gives 26 hours, 5 minutes and 9 seconds, while Minutes and Seconds hold
            // only the remainders.
            TimeSpan ts = end - begin;
            return (int)ts.TotalHours + "小时" + ts.Minutes + "分" + ts.Seconds + "秒";
        }
    }
}
