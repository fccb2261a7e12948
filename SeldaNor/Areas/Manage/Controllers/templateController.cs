/*
 * An admin MVC controller that manages the active site theme's files under ~/template/{theme}/:
 * page templates, shared "common" fragments, tag fragments and CSS. Almost every action first
 * calls objtempcur.get_cur("0") for the theme folder name. Edits then write the file and rename
 * its entry in that folder's XML index (Template.xml, common/Temp_Com.xml, tag/tag.xml,
 * css/css.xml). Adds also reject duplicates and append a "mode" element, and deletes remove both
 * the file and its entry. update_html and set rebuild the shared Razor header, footer, news list
 * and ershou views from the theme and stamp the site_cache app setting. Every user-supplied file
 * name passes through MapInside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Repository;
using System.Xml;
using DoMain.Models;
using System.IO;
using System.Text;
using System.Configuration;
using System.Web.Configuration;
using Authorization;
namespace SeldaNor.Areas.Manage.Controllers
{

    /// <summary>
    /// The filter on the class covers every action below, including the JSON endpoints that write
    /// and delete files.
    /// </summary>
    [UserAuthorize]
    public class templateController : Controller
    {
        /// <summary>
        /// Repository used by nearly every action; get_cur("0") gives the template_cur whose value
        /// is the active theme folder name, and set changes which entry that is.
        /// </summary>
        Rep_template_cur objtempcur = new Rep_template_cur();
        /// <summary>
        /// Lists tag fragments of a theme; setlabel, tag_edit and tag_admin read from it.
        /// </summary>
        Rep_Tag objtag = new Rep_Tag();
        /// <summary>
        /// 模板列表
        /// </summary>
        Rep_template objtemplate = new Rep_template();
        /// <summary>
        /// Supplies the news class list for the setlabel dropdown.
        /// </summary>
        Rep_Auto_News_Class objnewsclass = new Rep_Auto_News_Class();
        /// <summary>
        /// Renders tag code for the label preview; update_html and set use their own local
        /// PageTemplate_s instead of this field.
        /// </summary>
        ttemplate.Tempinc objtemp = new ttemplate.Tempinc();

        /// <summary>
        /// Passes every template_cur entry to the view as ViewData["temp"] so the user can pick a
        /// theme, which set then applies.
        /// </summary>
        public ActionResult Index()
        {
            List<template_cur> tmp = objtempcur.sele_list();
            ViewData["temp"] = tmp;
            return View();
        }

        /// <summary>
        /// Regenerates the four generated views from the active theme, then stamps web.config so
        /// cached pages can be told apart; set repeats the same sequence after switching themes.
        /// </summary>
        public JsonResult update_html()
        {

            template_cur tmp = objtempcur.get_cur("0");
            Server.MapPath("~/common/Process_Bar/Brand_repair.htm");
            ttemplate.PageTemplate_s objtemp = new ttemplate.PageTemplate_s();
            //Header
            string html = "";

            // These five theme names get a single head fragment; any other theme gets a top nav
            // and a navigation fragment joined into one header.
            if (tmp.value == "default" ||
                tmp.value == "sohu" ||
                tmp.value == "tencent" ||
                tmp.value == "wangtong" ||
                tmp.value == "yiche")
            {
                html = objtemp.Convert_common_Tags("temp_head.html");
            }
            else
            {
                html = objtemp.Convert_common_Tags("temp_top_nav.html");
                html += objtemp.Convert_common_Tags("temp_index_daohang.html");
            }
            // Passing false to append overwrites the generated view completely each time, so hand
            // edits to header.cshtml are lost on the next regeneration.
            using (StreamWriter sw = new StreamWriter(Server.MapPath("~/Views/Shared/header.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                sw.Write(html);
            }
            //Footer
            html = objtemp.Convert_common_Tags("temp_footer.html");
            using (StreamWriter s = new StreamWriter(Server.MapPath("~/Views/Shared/footer.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s.Write(html);
            }
            //新闻
            html = objtemp.ConvertTags("temp_news_list.html");
            using (StreamWriter s2 = new StreamWriter(Server.MapPath("~/Views/xinwen/List.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s2.Write(html);
            }
            //ershou
            html = objtemp.ConvertTags("temp_ershou.html");
            using (StreamWriter s3 = new StreamWriter(Server.MapPath("~/Views/ershou/Index.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s3.Write(html);
            }
            // The site_cache key must already exist in appSettings, otherwise the indexer returns
            // null and the assignment throws. Saving web.config ordinarily makes ASP.NET restart
            // the application.
            Configuration configuration = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            configuration.AppSettings.Settings["site_cache"].Value = DateTime.Now.ToLocalTime().ToString();
            configuration.Save();

            // Json on a string serialises it as a JSON string literal, so the client receives
            // quoted text and must parse it again to read info and status. The same holds for
            // every JSON action here.
            return Json("{\"info\":\"更新成功\",\"status\":\"y\"}");
        }

        #region 样式管理
        /// <summary>
        /// 样式添加
        /// </summary>
        /// <returns></returns>

        public ActionResult style_add()
        {
            return View();
        }
        /// <summary>
        /// ValidateInput(false) lets t.html carry raw markup past ASP.NET request validation; each
        /// save and add action that takes template HTML or CSS has it.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult tag_add_entity(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            // The index file must have a root element named tag, and every child must be an
            // element; a comment or text child would fail the XmlElement cast.
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("tag").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                // A match on either the file name or the display name rejects the add. For
                // example, a new url "a.html" named "News" fails if any entry already uses
                // "a.html" or "News".
                if (xe.GetAttribute("url") == t.url || xe.GetAttribute("name") == t.name)
                {
                    return Json("{\"info\":\"添加失败,模板名称或模板路径已存在\",\"status\":\"n\"}");
                }
            }
            // MapInside throws a 400 HttpException if t.url resolves outside the tag folder,
            // before any file is touched.
            string path = MapInside("~/template/" + tmp.value + "/tag/", t.url);
            // FileMode.Create makes the file or truncates an existing one; the StreamWriter that
            // follows also overwrites it.
            FileStream fs = new FileStream(path, FileMode.Create);
            fs.Close();
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(t.html);
                XmlNode root = xmlDoc.DocumentElement;
                XmlElement xe = xmlDoc.CreateElement("mode");
                xe.SetAttribute("url", t.url);
                xe.SetAttribute("name", t.name);
                root.AppendChild(xe);
                // The index is saved while the writer is still open, so the new entry is on disk
                // before the fragment's text is flushed when the using block ends.
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }

        public ActionResult tag_add()
        {
            return View();
        }
        /// <summary>
        /// Same flow as tag_add_entity, but for shared fragments in common/ and indexed in
        /// Temp_Com.xml under a root named template.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult template_common_add_entity(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("template").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("url") == t.url || xe.GetAttribute("name") == t.name)
                {
                    return Json("{\"info\":\"添加失败,模板名称或模板路径已存在\",\"status\":\"n\"}");
                }
            }
            string path = MapInside("~/template/" + tmp.value + "/common/", t.url);
            FileStream fs = new FileStream(path, FileMode.Create);
            fs.Close();
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(t.html);
                XmlNode root = xmlDoc.DocumentElement;
                XmlElement xe = xmlDoc.CreateElement("mode");
                xe.SetAttribute("url", t.url);
                xe.SetAttribute("name", t.name);
                root.AppendChild(xe);
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }

        public ActionResult template_common_add()
        {
            return View();
        }
        /// <summary>
        /// 页面模板文件编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult template_common_edit(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            StringBuilder sb = new StringBuilder();
            // The id arrives without extension; ".html" is appended before the path is checked
            // against the common folder.
            using (StreamReader sr = new StreamReader(MapInside("~/template/" + tmp.value + "/common/", id + ".html")))
            {
                sb.Append(sr.ReadToEnd());
            }
            List<template> list = objtemplate.get_common_list(tmp.value);
            template u = (from c in list
                          where c.url == id + ".html"
                          select c).FirstOrDefault();
            ViewData["template"] = tmp.value;
            u.html = sb.ToString();
            return View(u);
        }
        [ValidateInput(false)]
        public JsonResult template_common_edit_entity(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("template").ChildNodes;
            using (StreamWriter sw = new StreamWriter(MapInside("~/template/" + tmp.value + "/common/", t.url)))
            {
                sw.Write(t.html);

                foreach (XmlNode node in XNlist)
                {
                    XmlElement xe = (XmlElement)node;
                    if (xe.GetAttribute("url") == t.url)
                    {
                        xe.SetAttribute("name", t.name);
                    }
                }
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }

        /// <summary>
        /// Lists the active theme's common fragments for the admin page as ViewData["common"].
        /// </summary>
        public ActionResult template_common_admin()
        {
            template_cur tmp = objtempcur.get_cur("0");
            List<template> list = objtemplate.get_common_list(tmp.value);
            ViewData["common"] = list;
            return View();
        }
        /// <summary>
        /// 标签编辑
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        [ValidateInput(false)]
        public JsonResult tag_edit_entity(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("tag").ChildNodes;
            using (StreamWriter sw = new StreamWriter(MapInside("~/template/" + tmp.value + "/tag/", t.url)))
            {
                sw.Write(t.html);

                foreach (XmlNode node in XNlist)
                {
                    XmlElement xe = (XmlElement)node;
                    if (xe.GetAttribute("url") == t.url)
                    {
                        xe.SetAttribute("name", t.name);
                    }
                }
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }
        [ValidateInput(false)]
        public JsonResult dele_tag(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            System.IO.File.Delete(MapInside("~/template/" + tmp.value + "/tag/", id + ".html"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
            XmlNode root = xmlDoc.DocumentElement;
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("tag").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                // Every ".html" in the stored url is stripped before comparing, so id "news"
                // matches url "news.html".
                if (xe.GetAttribute("url").Replace(".html", "") == id)
                {
                    root.RemoveChild(node);
                    // Stopping after the first removal avoids iterating the live ChildNodes list
                    // after it has shrunk; any later duplicate entries stay.
                    break;
                }

            }
            xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/tag/tag.xml"));
            return Json("{\"info\":\"删除成功\",\"status\":\"y\"}");
        }
        [ValidateInput(false)]
        public JsonResult dele_common_template(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            System.IO.File.Delete(MapInside("~/template/" + tmp.value + "/common/", id + ".html"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
            XmlNode root = xmlDoc.DocumentElement;
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("template").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("url").Replace(".html", "") == id)
                {
                    root.RemoveChild(node);
                    break;
                }

            }
            xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/common/Temp_Com.xml"));
            return Json("{\"info\":\"删除成功\",\"status\":\"y\"}");
        }

        /// <summary>
        /// 缓存页面标签
        /// </summary>
        /// <returns></returns>
        public ActionResult label()
        {
            // Removing the HTML comment markers turns "<!--code-->" into "code", so code stored
            // inside a comment is rendered rather than hidden.
            string code = Server.UrlDecode(Request.Cookies["tag_code"].Value).Replace("<!--", "").Replace("-->", "");
            // Year and month joined by an underscore with no zero padding, so month 3 gives a
            // month part of "3", not "03".
            ViewData["month"] = DateTime.Now.Year + "_" + DateTime.Now.Month;
            string html = objtemp.Hope_HtmlResult(code);
            ViewData["html"] = html;
            ViewData["code"] = code;
            return View();
        }

        /// <summary>
        /// Builds the two dropdowns for placing a tag. A selected placeholder with an empty value
        /// comes first, then one item per tag fragment of the active theme.
        /// </summary>
        public ActionResult setlabel()
        {
            List<SelectListItem> items = new List<SelectListItem>();
            SelectListItem item = new SelectListItem();
            template_cur tmp = objtempcur.get_cur("0");
            List<template> list = objtag.sele_list(tmp.value);
            item.Value = "";
            item.Text = "请选择";
            item.Selected = true;
            items.Add(item);
            foreach (template t in list)
            {
                SelectListItem item2 = new SelectListItem();
                // Values are file names without ".html", the same id form that tag_edit and
                // dele_tag take.
                item2.Value = t.url.Replace(".html", "");
                item2.Text = t.name;
                items.Add(item2);
            }
            ViewData["ddlist_temp"] = items;
            // The news class list comes from the repository with argument 0.
            ViewData["ddlist_class"] = objnewsclass.Sele_News_Class_label_By_ID(0);
            return View();
        }
        [ValidateInput(false)]
        public JsonResult dele_css(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            System.IO.File.Delete(MapInside("~/template/" + tmp.value + "/css/", id + ".css"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));
            XmlNode root = xmlDoc.DocumentElement;
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("css").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("url").Replace(".css", "") == id)
                {
                    root.RemoveChild(node);
                    break;
                }

            }
            xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));
            return Json("{\"info\":\"删除成功\",\"status\":\"y\"}");
        }

        /// <summary>
        /// 页面模板文件编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult tag_edit(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            StringBuilder sb = new StringBuilder();
            using (StreamReader sr = new StreamReader(MapInside("~/template/" + tmp.value + "/tag/", id + ".html")))
            {
                sb.Append(sr.ReadToEnd());
            }
            List<template> list = objtag.sele_list(tmp.value);
            template u = (from c in list
                          where c.url == id + ".html"
                          select c).FirstOrDefault();
            ViewData["template"] = tmp.value;
            u.html = sb.ToString();
            return View(u);
        }


        /// <summary>
        /// Lists the active theme's tag fragments as ViewData["tag"].
        /// </summary>
        public ActionResult tag_admin()
        {
            template_cur tmp = objtempcur.get_cur("0");
            List<template> list = objtag.sele_list(tmp.value);
            ViewData["tag"] = list;
            return View();
        }

        [ValidateInput(false)]
        public JsonResult template_css_update(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("css").ChildNodes;
            using (StreamWriter sw = new StreamWriter(MapInside("~/template/" + tmp.value + "/css/", t.url)))
            {
                sw.Write(t.html);

                foreach (XmlNode node in XNlist)
                {
                    XmlElement xe = (XmlElement)node;
                    if (xe.GetAttribute("url") == t.url)
                    {
                        xe.SetAttribute("name", t.name);
                    }
                }
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }
        [ValidateInput(false)]
        public JsonResult template_css_add(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));
            XmlNodeList XNlist = xmlDoc.SelectSingleNode("css").ChildNodes;
            foreach (XmlNode node in XNlist)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.GetAttribute("url") == t.url || xe.GetAttribute("name") == t.name)
                {
                    return Json("{\"info\":\"添加失败,模板名称或模板路径已存在\",\"status\":\"n\"}");
                }
            }
            string path = MapInside("~/template/" + tmp.value + "/css/", t.url);
            FileStream fs = new FileStream(path, FileMode.Create);
            fs.Close();
            // Here the writer is closed before the index changes, so css.xml is only saved once
            // the file's text is on disk.
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(t.html);
            }
            XmlNode root = xmlDoc.DocumentElement;
            XmlElement xe2 = xmlDoc.CreateElement("mode");
            xe2.SetAttribute("url", t.url);
            xe2.SetAttribute("name", t.name);
            root.AppendChild(xe2);
            xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/css/css.xml"));

            return Json("{\"info\":\"保存成功\",\"status\":\"y\"}");

        }
        /// <summary>
        /// 页面模板文件编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult style_edit(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            StringBuilder sb = new StringBuilder();
            using (StreamReader sr = new StreamReader(MapInside("~/template/" + tmp.value + "/css/", id + ".css")))
            {
                sb.Append(sr.ReadToEnd());
            }
            List<template> list = objtemplate.get_style_list(tmp.value);
            template u = (from c in list
                          where c.url == id + ".css"
                          select c).FirstOrDefault();
            ViewData["template"] = tmp.value;
            u.html = sb.ToString();
            return View(u);
        }

        /// <summary>
        /// Lists the active theme's stylesheets as ViewData["style"].
        /// </summary>
        public ActionResult style_admin()
        {
            template_cur tmp = objtempcur.get_cur("0");
            List<template> list = objtemplate.get_style_list(tmp.value);
            ViewData["style"] = list;
            return View();
        }
        #endregion

        /// <summary>
        /// 配置和模板列表
        /// </summary>
        /// <returns></returns>
        public ActionResult template_admin()
        {
            template_cur tmp = objtempcur.get_cur("0");
            ViewData["list_temp"] = objtemplate.get_list(tmp.value);
            return View();
        }

        /// <summary>
        /// 页面模板文件编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult template_edit(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            StringBuilder sb = new StringBuilder();
            using (StreamReader sr = new StreamReader(MapInside("~/template/" + tmp.value + "/", id + ".html")))
            {
                sb.Append(sr.ReadToEnd());
            }
            List<template> list = objtemplate.get_list(tmp.value);
            template u = (from c in list
                          where c.url == id + ".html"
                          select c).FirstOrDefault();
            ViewData["lujin"] = tmp.value;
            u.html = sb.ToString();
            return View(u);
        }

        [ValidateInput(false)]
        public JsonResult template_update(template t)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            using (StreamWriter sw = new StreamWriter(MapInside("~/template/" + tmp.value + "/", t.url)))
            {
                sw.Write(t.html);
                xmlDoc.Load(Server.MapPath("~/template/" + tmp.value + "/Template.xml"));
                XmlNodeList list = xmlDoc.SelectSingleNode("template").ChildNodes;
                foreach (XmlNode node in list)
                {
                    XmlElement xe = (XmlElement)node;
                    if (xe.GetAttribute("url") == t.url)
                    {
                        xe.SetAttribute("name", t.name);
                    }
                }
                xmlDoc.Save(Server.MapPath("~/template/" + tmp.value + "/Template.xml"));
                return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
            }
        }

        #region 页面模板替换新方法

        /// <summary>
        /// Switches the active theme to id and then repeats update_html's regeneration and
        /// web.config stamp.
        /// </summary>
        public JsonResult set(string id)
        {
            template_cur tmp = objtempcur.get_cur("0");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Server.MapPath("~/template/TempCur.xml"));
            // "/template" selects the root element; the inner loop walks its children, each of
            // which must be an element.
            XmlNodeList XNlist = xmlDoc.SelectNodes("/template");
            foreach (XmlNode node in XNlist)
            {
                foreach (XmlNode node2 in node)
                {
                    XmlElement xe = (XmlElement)node2;
                    // State "0" marks the chosen theme and every other entry gets "1"; an unknown
                    // id leaves no entry at "0".
                    if (xe.GetAttribute("value") == id)
                    {
                        xe.SetAttribute("state", "0");
                    }
                    else
                    {
                        xe.SetAttribute("state", "1");
                    }
                }
            }
            xmlDoc.Save(Server.MapPath("~/template/TempCur.xml"));
            // Removes the current theme that Rep_template_cur.get_cur("0") caches, so later reads pick
            // up the new state values from the XML.
            HttpRuntime.Cache.Remove("Rep_template_cur_get_cur_0");
            Server.MapPath("~/common/Process_Bar/Update_Index.htm");
            ttemplate.PageTemplate_s objtemp = new ttemplate.PageTemplate_s();
            //Header
            string html = "";

            if (tmp.value == "default" ||
                tmp.value == "sohu" ||
                tmp.value == "tencent" ||
                tmp.value == "wangtong" ||
                tmp.value == "yiche")
            {
                html = objtemp.Convert_common_Tags("temp_head.html");
            }
            else
            {
                html = objtemp.Convert_common_Tags("temp_top_nav.html");
                html += objtemp.Convert_common_Tags("temp_index_daohang.html");
            }


            using (StreamWriter sw = new StreamWriter(Server.MapPath("~/Views/Shared/header.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                sw.Write(html);
            }
            //Footer
            html = objtemp.Convert_common_Tags("temp_footer.html");
            using (StreamWriter s = new StreamWriter(Server.MapPath("~/Views/Shared/footer.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s.Write(html);
            }
            //新闻
            html = objtemp.ConvertTags("temp_news_list.html");
            using (StreamWriter s2 = new StreamWriter(Server.MapPath("~/Views/xinwen/List.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s2.Write(html);
            }
            //ershou
            html = objtemp.ConvertTags("temp_ershou.html");
            using (StreamWriter s3 = new StreamWriter(Server.MapPath("~/Views/ershou/Index.cshtml"), false, System.Text.Encoding.GetEncoding("utf-8")))
            {
                s3.Write(html);
            }
            Configuration configuration = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            configuration.AppSettings.Settings["site_cache"].Value = DateTime.Now.ToLocalTime().ToString();
            configuration.Save();


            return Json("{\"info\":\"修改成功\",\"status\":\"y\"}");
        }
        #endregion

        /// <summary>
        /// Resolves name inside folder and refuses anything that lands outside it, such as
        /// "../x.html" or an absolute path; a null name resolves to the folder itself.
        /// </summary>
        private string MapInside(string folder, string name)
        {
            // Resolving the folder to a full path and ending it with exactly one separator stops a
            // sibling such as "css2" from passing the prefix test for "css".
            string baseDir = Path.GetFullPath(Server.MapPath(folder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(baseDir, name ?? ""));
            // The test ignores case, matching Windows file system behaviour. For example, base
            // "...\tag\" with name "a.html" passes, while "..\Template.xml" resolves to
            // "...\Template.xml" and is rejected.
            if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                // The exception yields a 400 response, and none of the callers catch it, so no
                // file is read, written or deleted.
                throw new HttpException(400, "Bad Request");
            }
            return full;
        }
    }
}
