/*
 * Handles one HTTP endpoint for car brand administration, and it branches on request values rather
 * than on the URL. A "type" value picks one of four actions: a fixed A–Z navigation fragment, a
 * brand-tree HTML lookup, a single image upload, or a photo upload. That photo upload may be an
 * archive, which an external tool extracts before the images are stored with thumbnails and
 * database rows. Separately, a posted "caozuo" value picks an edit of a brand, manufacturer or
 * model record, answered with a small JSON object. Repositories come from a Unity container built
 * on every request, and three static helpers check file types and keep paths inside the upload
 * folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace Serverces
{
    /// <summary>
    /// Implements IHttpHandler directly, so ASP.NET calls ProcessRequest for each request routed
    /// here. IRequiresSessionState gives the handler read-write session access.
    /// </summary>
    public class Car_Brand : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests. The class keeps no
        /// instance fields, and every value lives in locals of ProcessRequest.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the "type" block first and the "caozuo" block second, and the two are not
        /// exclusive: a request carrying both gets both outputs written to the same response.
        /// "type" is read from context.Request, which searches the query string, form, cookies and
        /// server variables, while "caozuo" is read only from the posted form.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            #region  后台注入数据模型
            // A new container per request means the registrations are repeated on every call and
            // no repository instance outlives the request.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            container.RegisterType<IRep_Tools, Rep_Tools>();
            container.RegisterType<IRep_Cai_Ji_Brand, Rep_Cai_Ji_Brand>();
            container.RegisterType<IRep_Cai_Ji_Car, Rep_Cai_Ji_Car>();
            #endregion
            #region  注入接口的数据
            UnityContainerExtensions.Resolve<Rep_Cai_Ji_Car>(container);
            UnityContainerExtensions.Resolve<Rep_Cai_Ji_Brand>(container);
            // The concrete repository classes are resolved by their own type and then held through
            // interface variables.
            IRep_Tools tools = UnityContainerExtensions.Resolve<Rep_Tools>(container);
            IRep_Auto_Can_Shu canshu = UnityContainerExtensions.Resolve<Rep_Auto_Can_Shu>(container);
            IRep_Auto_Car_Brand brand = UnityContainerExtensions.Resolve<Rep_Auto_Car_Brand>(container);
            IRep_Auto_Photo photo = UnityContainerExtensions.Resolve<Rep_Auto_Photo>(container);
            #endregion
            //注入操作数据接口
            #region 左侧树形菜单
            if (context.Request["type"] != null)
            {
                // Returns fixed markup and reads nothing from the database, so the letter list and
                // the brand counts change only when this string is edited.
                if (context.Request["type"].ToString() == "lefttree")
                {
                    StringBuilder sb = new StringBuilder();
                    // Each letter link calls treeHref with the letter's position in the alphabet.
                    // For example, F gives treeHref(6) and Z gives treeHref(26), which matches the
                    // group ids letter1 to letter26 further down. Letters with class "none" carry
                    // no link. Only the A and B groups contain entries, each linking to a
                    // /tree_chexing/mb_N/ path with a count in parentheses.
                    sb.Append("<div class=\"treeSubNavv1\"><ul id=\"tree_letter\"><li><a href=\"#\" onclick=\"treeHref(1);return false;\">A</a></li><li><a href=\"#\" onclick=\"treeHref(2);return false;\">B</a></li><li><a href=\"#\" onclick=\"treeHref(3);return false;\">C</a></li><li><a href=\"#\" onclick=\"treeHref(4);return false;\">D</a></li><li class=\"none\">E</li><li><a href=\"#\" onclick=\"treeHref(6);return false;\">F</a></li><li><a href=\"#\" onclick=\"treeHref(7);return false;\">G</a></li><li><a href=\"#\" onclick=\"treeHref(8);return false;\">H</a></li><li class=\"none\">I</li><li><a href=\"#\" onclick=\"treeHref(10);return false;\">J</a></li><li><a href=\"#\" onclick=\"treeHref(11);return false;\">K</a></li><li><a href=\"#\" onclick=\"treeHref(12);return false;\">L</a></li><li><a href=\"#\" onclick=\"treeHref(13);return false;\">M</a></li><li><a href=\"#\" onclick=\"treeHref(14);return false;\">N</a></li><li><a href=\"#\" onclick=\"treeHref(15);return false;\">O</a></li><li class=\"none\">P</li><li><a href=\"#\" onclick=\"treeHref(17);return false;\">Q</a></li><li><a href=\"#\" onclick=\"treeHref(18);return false;\">R</a></li><li><a href=\"#\" onclick=\"treeHref(19);return false;\">S</a></li><li><a href=\"#\" onclick=\"treeHref(20);return false;\">T</a></li><li class=\"none\">U</li><li class=\"none\">V</li><li><a href=\"#\" onclick=\"treeHref(23);return false;\">W</a></li><li><a href=\"#\" onclick=\"treeHref(24);return false;\">X</a></li><li><a href=\"#\" onclick=\"treeHref(25);return false;\">Y</a></li><li><a href=\"#\" onclick=\"treeHref(26);return false;\">Z</a></li></ul></div><div class=\"treev1\" id=\"treev1\"><ul><li class=\"root\" id=\"letter1\"><b>A</b><ul><li><a href=\"/tree_chexing/mb_9/\" class=\"mainBrand\"><big>奥迪</big> <span>(17)</span></a></li><li><a href=\"/tree_chexing/mb_97/\" class=\"mainBrand\"><big>阿斯顿·马丁</big> <span>(7)</span></a></li><li><a href=\"/tree_chexing/mb_92/\" class=\"mainBrand\"><big>阿尔法·罗米欧</big> <span>(5)</span></a></li></ul></li><li class=\"root\" id=\"letter2\"><b>B</b><ul><li><a href=\"/tree_chexing/mb_26/\" class=\"mainBrand\"><big>本田</big> <span>(11)</span></a></li><li><a href=\"/tree_chexing/mb_127/\" class=\"mainBrand\"><big>别克</big> <span>(8)</span></a></li><li><a href=\"/tree_chexing/mb_15/\" class=\"mainBrand\"><big>比亚迪</big> <span>(14)</span></a></li><li><a href=\"/tree_chexing/mb_3/\" class=\"mainBrand\"><big>宝马</big> <span>(15)</span></a></li><li><a href=\"/tree_chexing/mb_2/\" class=\"mainBrand\"><big>奔驰</big> <span>(25)</span></a></li><li><a href=\"/tree_chexing/mb_5/\" class=\"mainBrand\"><big>标致</big> <span>(17)</span></a></li><li><a href=\"/tree_chexing/mb_82/\" class=\"mainBrand\"><big>保时捷</big> <span>(6)</span></a></li></ul></li><li class=\"root\" id=\"letter3\"><b>C</b><ul></ul></li><li class=\"root\" id=\"letter4\"><b>D</b><ul></ul></li><li class=\"root\" id=\"letter5\"><b>E</b><ul></ul></li><li class=\"root\" id=\"letter6\"><b>F</b><ul></ul></li><li class=\"root\" id=\"letter7\"><b>G</b><ul></ul></li><li class=\"root\" id=\"letter8\"><b>H</b><ul></ul></li><li class=\"root\" id=\"letter9\"><b>I</b><ul></ul></li><li class=\"root\" id=\"letter10\"><b>J</b><ul></ul></li><li class=\"root\" id=\"letter11\"><b>K</b><ul></ul></li><li class=\"root\" id=\"letter12\"><b>L</b><ul></ul></li><li class=\"root\" id=\"letter13\"><b>M</b><ul></ul></li><li class=\"root\" id=\"letter14\"><b>N</b><ul></ul></li><li class=\"root\" id=\"letter15\"><b>O</b><ul></ul></li><li class=\"root\" id=\"letter16\"><b>P</b><ul></ul></li><li class=\"root\" id=\"letter17\"><b>Q</b><ul></ul></li><li class=\"root\" id=\"letter18\"><b>R</b><ul></ul></li><li class=\"root\" id=\"letter19\"><b>S</b><ul></ul></li><li class=\"root\" id=\"letter20\"><b>T</b><ul></ul></li><li class=\"root\" id=\"letter21\"><b>U</b><ul></ul></li><li class=\"root\" id=\"letter22\"><b>V</b><ul></ul></li><li class=\"root\" id=\"letter23\"><b>W</b><ul></ul></li><li class=\"root\" id=\"letter24\"><b>X</b><ul></ul></li><li class=\"root\" id=\"letter25\"><b>Y</b><ul></ul></li><li class=\"root\" id=\"letter26\"><b>Z</b><ul></ul></li></ul></div>");
                    context.Response.Write(sb.ToString());
                }
            #endregion
                #region  根据品牌相应的查询品牌接口并完成树形下拉选项
                else if (context.Request["type"].ToString() == "Sele_third_brand")
                {
                    // A missing Brand_ID makes ToString throw, and a non-numeric one makes
                    // Convert.ToInt32 throw, so the repository is reached only with a parsed
                    // integer. The four tree lookups share this parsing and differ only in which
                    // repository method builds the HTML that is written back verbatim.
                    int Brand_ID = Convert.ToInt32(context.Request["Brand_ID"].ToString());
                    context.Response.Write(brand.Sele_Brand_Third_html(Brand_ID));
                }
                else if (context.Request["type"].ToString() == "Sele_third_brand_zc")
                {
                    int Brand_ID = Convert.ToInt32(context.Request["Brand_ID"].ToString());
                    context.Response.Write(brand.Sele_Brand_Third_html_zc(Brand_ID));
                }
                else if (context.Request["type"].ToString() == "Sele_First_No_Select")
                {
                    int Brand_ID = Convert.ToInt32(context.Request["Brand_ID"].ToString());
                    context.Response.Write(brand.Sele_Brand_Third_html_No_Select(Brand_ID));
                }
                else if (context.Request["type"].ToString() == "Sele_Brand_Forth")
                {
                    int Brand_ID = Convert.ToInt32(context.Request["Brand_ID"].ToString());
                    context.Response.Write(brand.Sele_Brand_Forth_No_Select(Brand_ID));
                }
                #endregion
                #region  上传图片
                else if (context.Request["type"].ToString() == "Url5")
                {
                    // Only the first file of the multipart request is processed; any further files
                    // are ignored.
                    HttpPostedFile file = context.Request.Files[0];
                    string extension = Path.GetExtension(file.FileName);
                    // The check uses the extension of the client-supplied file name, ignores case,
                    // and runs before anything is written to disk. A rejected file ends the
                    // request with status 400 through the thrown HttpException.
                    if (!IsImageExtension(extension))
                    {
                        throw new HttpException(400, "Invalid file type");
                    }
                    // The name joins year, month, day, minute and second without padding or
                    // separators, then adds a 32-hex-digit GUID in "N" format. Uniqueness
                    // therefore rests on the GUID rather than the timestamp, and the hour is not
                    // part of the name.
                    string filename = "~/uploadfile/CarBrand/Car_Pic/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + Guid.NewGuid().ToString("N") + extension;
                    // MapPath turns the app-relative "~/" path into a physical path under the
                    // application root.
                    string fileurl = context.Server.MapPath(filename);
                    file.SaveAs(fileurl);
                    // Removing "~" turns the app-relative path into a root-relative URL such as
                    // /uploadfile/CarBrand/Car_Pic/name.jpg.
                    context.Response.Write(filename.Replace("~", ""));
                }
                else if (context.Request["type"].ToString() == "Url4")
                {
                    // Same folder, naming scheme, type check and response as the Url5 branch.
                    HttpPostedFile file = context.Request.Files[0];
                    string extension = Path.GetExtension(file.FileName);
                    if (!IsImageExtension(extension))
                    {
                        throw new HttpException(400, "Invalid file type");
                    }
                    string filename = "~/uploadfile/CarBrand/Car_Pic/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + Guid.NewGuid().ToString("N") + extension;
                    string fileurl = context.Server.MapPath(filename);
                    file.SaveAs(fileurl);
                    context.Response.Write(filename.Replace("~", ""));
                }
                #endregion
                #region CarWebMgr  上传快速添加WEBSETUP项目中汽车车型图片
                else if (context.Request["type"].ToString() == "Add_Pic")
                {
                    //上传文件
                    HttpPostedFile file = context.Request.Files[0];
                    //传入图片名等
                    int Pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    // Pid, xilie and the brand value are parsed as integers, so those three path
                    // segments can only hold digits and an optional minus sign. leixing is the
                    // only free-text segment of the target folder.
                    int xilie = Convert.ToInt32(context.Request["xilie"].ToString());
                    int brandId = Convert.ToInt32(context.Request["brand"].ToString());
                    // Trim removes only surrounding whitespace; the value is still checked against
                    // the brand folder below before it becomes a directory name.
                    string leixing = context.Request["leixing"].ToString().Trim();
                    // photoname is stored on every Auto_Photo row this request creates, including
                    // each image taken from an archive.
                    string photoname = context.Request["photoname"].ToString();
                    //运用传入的参数存储一个路径目录
                    string url = "~/uploadfile/CarPhoto/";
                    // GetFullPath resolves "." and ".." segments, so the comparison below sees
                    // where leixing really lands rather than its raw text.
                    string brandDir = Path.GetFullPath(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId));
                    string leixingDir = Path.GetFullPath(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing));
                    // Rejects a leixing that resolves outside the brand folder; a value such as
                    // ../x lands beside the brand folder and fails. An empty leixing resolves to
                    // the brand folder itself and passes, because both paths get the same trailing
                    // separator.
                    if (!IsWithinFolder(brandDir, leixingDir))
                    {
                        throw new HttpException(400, "Invalid leixing");
                    }
                    //判断层级目录如果不存在则创建
                    if (!Directory.Exists(context.Server.MapPath(url + Pid)))
                    {
                        //创建层级目录
                        Directory.CreateDirectory(context.Server.MapPath(url + Pid));
                        // The nested checks find the highest missing level and create it and every
                        // level below it, down to leixing. Directory.CreateDirectory also creates
                        // missing parents and leaves existing directories untouched, so none of
                        // these calls fails on a level that already exists.
                        Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie));
                        Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId));
                        Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing));
                    }
                    else
                    {
                        // Reached when the Pid folder exists, so the search moves one level down
                        // to xilie.
                        if (!Directory.Exists(context.Server.MapPath(url + Pid + "/" + xilie)))
                        {
                            //创建层级目录
                            Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie));
                            Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId));
                            Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing));
                        }
                        else
                        {
                            // The Pid and xilie folders exist; the brand folder and the leixing
                            // folder inside it are created if the brand level is missing.
                            if (!Directory.Exists(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId)))
                            {
                                //创建层级目录
                                Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId));
                                Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing));
                            }
                            else
                            {
                                // Every upper level exists, so only the leixing folder may still
                                // need creating.
                                if (!Directory.Exists(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing)))
                                {
                                    //创建层级目录
                                    Directory.CreateDirectory(context.Server.MapPath(url + Pid + "/" + xilie + "/" + brandId + "/" + leixing));
                                }
                            }
                        }

                    }
                    //获取文件后缀
                    string extension = Path.GetExtension(file.FileName);
                    //重新规定文件地址
                    string filename = "~/uploadfile/CarPhoto/" + Pid + "/" + xilie + "/" + brandId + "/" + leixing + "/";
                    // This comparison is case-sensitive, so ".ZIP" or ".RAR" skips the archive
                    // path and then fails the image check in the other branch with status 400.
                    // Only these two exact extensions are sent to the extraction tool.
                    if (extension == ".rar" || extension == ".zip")
                    {
                        #region   以压缩包上传文件
                        //将压缩包文件暂时存储
                        string yasuofile = "~/uploadfile/CarPhoto/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + extension;
                        // The archive is saved first, directly under ~/uploadfile/CarPhoto/, with
                        // a timestamp name that includes milliseconds, so it can be handed to the
                        // extractor by physical path.
                        file.SaveAs(context.Server.MapPath(yasuofile));

                        #region  解压文件
                        //解压文件
                        //获取解压工具
                        string wingt = context.Server.MapPath("~/Common/winrar/WinRAR.exe");
                        //创建解压进程
                        Process process = new Process();
                        // The extractor is an executable kept under ~/Common/winrar/ and run as a
                        // child process of the web server, under the identity the application runs
                        // with.
                        process.StartInfo.FileName = wingt;
                        //后文件完成解压
                        string savefiledan = "~/uploadfile/CarPhoto/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                        FileInfo info = new FileInfo(context.Server.MapPath(savefiledan));
                        Directory.CreateDirectory(context.Server.MapPath(savefiledan));
                        // The WinRAR switches x, -inul, -y and -o+ request extraction, no
                        // messages, yes to any prompt, and overwriting. Both physical paths are
                        // wrapped in quotes so spaces in them survive as single arguments.
                        process.StartInfo.Arguments = "x -inul -y -o+ \"" + context.Server.MapPath(yasuofile) + "\" \"" + context.Server.MapPath(savefiledan) + "\"";
                        process.Start();
                        // Control stays here until the extractor has exited, so the folder is
                        // complete before it is listed below.
                        while (!process.HasExited)
                        {

                        }
                        process.WaitForExit();
                        #endregion
                        #region   计算图片地址
                        //获取图片集合
                        string[] files = Directory.GetFiles(context.Server.MapPath(savefiledan)).Where(f => IsImageExtension(Path.GetExtension(f))).ToArray();
                        // The two arrays stay index-aligned: entry i of each describes the same
                        // image, and the row-building loop below relies on that.
                        string[] fileurlbig = new string[files.Length];
                        string[] fileurlsmall = new string[files.Length];
                        //根据循环截取后缀
                        for (int i = 0; i < files.Length; i++)
                        {
                            // Each image keeps its own extension, so one archive can produce a mix
                            // of file types in the target folder.
                            string Mearin = Path.GetExtension(files[i]);
                            // The target name repeats the timestamp with milliseconds and appends
                            // the loop index before the extension. Images handled within the same
                            // millisecond therefore still differ: index 0 gives the stamp followed
                            // by 0.jpg, index 1 the stamp followed by 1.png. File.Copy without an
                            // overwrite flag throws if the name already exists.
                            string fileurl = filename + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + i + Mearin;
                            //将文件数据一一添加到自定义的文件夹
                            File.Copy(files[i], context.Server.MapPath(fileurl));
                            //获取缩略图名称
                            string imagefileurl = fileurl.Replace(Mearin, "") + "_small" + Mearin;
                            //生成图片缩略图
                            tools.ThumbnailImage(context.Server.MapPath(fileurl), context.Server.MapPath(imagefileurl), 120, 90);
                            // The thumbnail path drops the extension text and appends "_small"
                            // plus the extension, so .../name.jpg becomes .../name_small.jpg. It
                            // is passed to tools.ThumbnailImage with 120 and 90. Both stored paths
                            // still carry "~" at this point.
                            fileurlsmall[i] = imagefileurl;
                            fileurlbig[i] = fileurl;
                        }
                        #endregion
                        //删除文件夹
                        Directory.Delete(context.Server.MapPath(savefiledan), true);
                        //删除暂存压缩包
                        File.Delete(context.Server.MapPath(yasuofile));

                        #region   添加压缩包文件地址
                        //创建图片集合
                        List<Auto_Photo> lists = new List<Auto_Photo>();
                        // One Auto_Photo is built per copied image. The extraction folder and the
                        // archive have already been deleted, so only the copies in the leixing
                        // folder and their thumbnails remain.
                        for (int i = 0; i < fileurlbig.Length; i++)
                        {
                            Auto_Photo models = new Auto_Photo();
                            models.Create_Time = DateTime.Now.ToLocalTime();
                            // Car_ID takes the "brand" request value and Pid takes "xilie". The
                            // request's own Pid value only names the top folder level and is not
                            // stored on the row.
                            models.Car_ID = brandId;
                            models.Photo_Name = photoname;
                            models.Pid = xilie;
                            // Postion_Type keeps the leixing text, which matches the name of the
                            // folder the file sits in.
                            models.Postion_Type = leixing;
                            // Removing "~" stores root-relative URLs such as
                            // /uploadfile/CarPhoto/1/2/3/front/name.jpg, the same form
                            // IsUploadedFile later maps back to disk.
                            models.Photo_Big_Path = fileurlbig[i].ToString().Replace("~", "");
                            models.Photo_Small_Path = fileurlsmall[i].ToString().Replace("~", "");
                            lists.Add(models);
                        }
                        // All rows go to the repository in a single Add_local call, after every
                        // file has been copied and thumbnailed.
                        photo.Add_local(lists);
                        #endregion
                        #endregion
                    }
                    else
                    {
                        #region  不是包单张添加文件
                        //不是压缩包文件则直接添加
                        string fileurl = filename;
                        // Files that are not archives must still have an image extension. This
                        // check runs after the target folders were created above.
                        if (!IsImageExtension(extension))
                        {
                            throw new HttpException(400, "Invalid file type");
                        }
                        // filename is reassigned from the folder path to the full file path, while
                        // fileurl keeps the folder. The name is the timestamp with milliseconds
                        // plus the original extension.
                        filename = fileurl + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + extension;
                        // SaveAs writes straight into the leixing folder; single images get no
                        // temporary copy.
                        file.SaveAs(context.Server.MapPath(filename));
                        //获取缩略图名称
                        string imagefileurl = filename.Replace(extension, "") + "_small" + extension;
                        //生成图片缩略图
                        tools.ThumbnailImage(context.Server.MapPath(filename), context.Server.MapPath(imagefileurl), 120, 90);
                        //创建图片集合
                        Auto_Photo models = new Auto_Photo();
                        // The fields are filled the same way as in the archive branch, so both
                        // paths produce rows of the same shape. The list holds one row because
                        // Add_local takes a list.
                        models.Create_Time = DateTime.Now.ToLocalTime();
                        models.Photo_Name = photoname;
                        models.Photo_Big_Path = filename.Replace("~", "");
                        models.Photo_Small_Path = imagefileurl.Replace("~", "");
                        models.Pid = xilie;
                        models.Postion_Type = leixing;
                        models.Car_ID = brandId;
                        List<Auto_Photo> lists = new List<Auto_Photo>();
                        //添加数据
                        lists.Add(models);
                        photo.Add_local(lists);
                        #endregion
                    }
                }
                #endregion
            }

            #region  添加车系车型内容


            // Read from the form only. A request whose "type" came in the query string can still
            // carry "caozuo" in its body and reach this block too.
            if (context.Request.Form["caozuo"] != null)
            {
                // The fresh instance is replaced by the stored record in each edit branch. For an
                // unrecognised caozuo value, nothing is written to the response.
                Auto_Car_Brand model = new Auto_Car_Brand();
                //修改一个品牌内容
                if (context.Request.Form["caozuo"].ToString() == "Car_Brand_edit")
                {
                    // Edits start from the stored record, so fields not assigned here keep their
                    // stored values. Every form field read with ToString must be present, or a
                    // NullReferenceException ends the request before Update.
                    model = brand.Sele_Brand_byID(Convert.ToInt32(context.Request.Form["Brand_ID"].ToString()));
                    model.Brand_Name = context.Request.Form["Brand_Name"].ToString();
                    model.Chan_Di = Convert.ToInt32(context.Request.Form["Chan_Di"].ToString());
                    model.Url = context.Request.Form["Url"].ToString();
                    model.Brand_Logo_Pic = context.Request.Form["Brand_Logo_Pic"].ToString();
                    model.Brand_About = context.Request.Form["Brand_About"].ToString();
                    model.Brand_BBS = context.Request.Form["Brand_BBS"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.If_Good = Convert.ToInt32(context.Request.Form["If_Good"].ToString());
                    // A brand edit always sets Pid to 1, Brand_Type to 0, both prices to 0 and
                    // Create_Time to now, whatever was stored before.
                    model.Pid = 1;
                    model.Brand_Type = 0;
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    model.Max_Price = 0;
                    model.Min_Price = 0;
                    // A second lookup of the same ID supplies the previous logo path to compare
                    // with the submitted one.
                    Auto_Car_Brand b = brand.Sele_Brand_byID(model.Brand_ID);
                    // The old logo file is removed only when all of these hold: it was non-empty,
                    // it differs from the submitted path, it exists on disk, and it resolves under
                    // ~/uploadfile/. A logo stored anywhere else is left in place.
                    if (b.Brand_Logo_Pic.Length != 0)
                    {
                        if (model.Brand_Logo_Pic != b.Brand_Logo_Pic)
                        {
                            if (File.Exists(context.Server.MapPath(b.Brand_Logo_Pic)) && IsUploadedFile(context, b.Brand_Logo_Pic))
                            {
                                // The file is deleted before Update runs, whatever the update's
                                // result turns out to be.
                                File.Delete(context.Server.MapPath(b.Brand_Logo_Pic));
                            }
                        }
                    }
                    // A return value above zero counts as success. The client receives a JSON
                    // object with an info message and a status of "y" or "n".
                    if (brand.Update(model) > 0)
                    {
                        context.Response.Write("{\"info\":\"品牌修改成功！！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"品牌修改失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request.Form["caozuo"].ToString() == "Car_Factory_edit")
                {
                    // A manufacturer edit sets Brand_Type to 1 and takes Pid from the form, so the
                    // parent can change. Chan_Di, Brand_About and If_Good keep their stored
                    // values, and no old logo file is removed when the path changes.
                    model = brand.Sele_Brand_byID(Convert.ToInt32(context.Request.Form["Brand_ID"].ToString()));
                    model.Brand_Name = context.Request.Form["Brand_Name"].ToString();
                    model.Serverce_Tel = context.Request.Form["Serverce_Tel"].ToString();
                    model.Url = context.Request.Form["Url"].ToString();
                    model.Brand_Logo_Pic = context.Request.Form["Brand_Logo_Pic"].ToString();
                    model.Brand_Type = 1;
                    model.Brand_BBS = context.Request.Form["Brand_BBS"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.Pid = Convert.ToInt32(context.Request.Form["Pid"].ToString());
                    model.Max_Price = 0;
                    model.Min_Price = 0;
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    if (brand.Update(model) > 0)
                    {
                        context.Response.Write("{\"info\":\"厂商修改成功！！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"厂商修改失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request.Form["caozuo"].ToString() == "Car_Model_edit")
                {
                    // A model edit sets Brand_Type to 2 and keeps the stored Pid, since this
                    // branch never assigns Pid.
                    model = brand.Sele_Brand_byID(Convert.ToInt32(context.Request.Form["Brand_ID"].ToString()));
                    model.Brand_Name = context.Request.Form["Brand_Name"].ToString();
                    model.Brand_Grade = context.Request.Form["Brand_Grade"].ToString();
                    model.IfMake = Convert.ToInt32(context.Request.Form["IfMake"].ToString());
                    // User_ID and Brand_BBS_Js are read from context.Request rather than Form, so
                    // query string or cookie values also count. A missing User_ID becomes 0,
                    // because Convert.ToInt32 of a null string returns 0, while a missing
                    // Brand_BBS_Js throws on ToString.
                    model.User_ID = Convert.ToInt32(context.Request["User_ID"]);
                    model.Url1 = context.Request.Form["Url1"].ToString();
                    model.Url2 = context.Request.Form["Url2"].ToString();
                    model.Url3 = context.Request.Form["Url3"].ToString();
                    model.Views = Convert.ToInt32(context.Request.Form["Views"].ToString());
                    model.Url4 = context.Request.Form["Url4"].ToString();
                    model.Url5 = context.Request.Form["Url5"].ToString();
                    model.Brand_BBS_Js = context.Request["Brand_BBS_Js"].ToString();
                    model.Brand_BBS = context.Request.Form["Brand_BBS"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.If_Good = Convert.ToInt32(context.Request.Form["If_Good"].ToString());
                    model.Brand_Type = 2;
                    model.Max_Price = 0;
                    model.Min_Price = 0;
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    // Only Url1 to Url3 are compared with the stored values for cleanup; Url4 and
                    // Url5 are overwritten without touching their old files.
                    Auto_Car_Brand bw = brand.Sele_Brand_byID(model.Brand_ID);
                    // Each of the three checks deletes the old file when its path is non-empty,
                    // has changed, and resolves under ~/uploadfile/. File.Delete does not throw
                    // for a missing file, so no existence check comes first here.
                    if (bw.Url1 != null && bw.Url1 != "")
                    {
                        if (model.Url1 != bw.Url1 && IsUploadedFile(context, bw.Url1))
                        {
                            File.Delete(context.Server.MapPath(bw.Url1));
                        }
                    }
                    if (bw.Url2 != null && bw.Url2 != "")
                    {
                        if (model.Url2 != bw.Url2 && IsUploadedFile(context, bw.Url2))
                        {
                            File.Delete(context.Server.MapPath(bw.Url2));
                        }
                    }
                    if (bw.Url3 != null && bw.Url3 != "")
                    {
                        if (model.Url3 != bw.Url3 && IsUploadedFile(context, bw.Url3))
                        {
                            File.Delete(context.Server.MapPath(bw.Url3));
                        }
                    }
                    // Same success test and JSON response shape as the brand and manufacturer
                    // edits.
                    if (brand.Update(model) > 0)
                    {
                        #region 创建采集模型
                        Cai_Ji_Brand caijimodel = new Cai_Ji_Brand();
                        caijimodel.Brand_ID = model.Brand_ID;
                        caijimodel.Cai_Type = "update";
                        caijimodel.Create_Time = DateTime.Now.ToLocalTime();
                        #endregion
                        context.Response.Write("{\"info\":\"车型修改成功！！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"车型修改失败\",\"status\":\"n\"}");
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Both paths get a trailing separator before comparing, which keeps sibling folders that
        /// share a prefix apart. Base C:\a\b becomes C:\a\b\; path C:\a\bc becomes C:\a\bc\ and
        /// fails, while C:\a\b\c becomes C:\a\b\c\ and passes. Equal paths pass. Case is ignored.
        /// Callers pass paths already run through GetFullPath, so ".." is resolved before this
        /// check.
        /// </summary>
        private static bool IsWithinFolder(string baseDir, string path)
        {
            string root = baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null is turned into an empty string and fails. Case is ignored, so ".JPG" passes. The
        /// leading dot is required, matching what Path.GetExtension returns.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            string ext = (extension ?? "").ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif" || ext == ".bmp";
        }

        /// <summary>
        /// Maps a stored URL such as /uploadfile/CarBrand/Car_Pic/name.png to a full physical path
        /// and accepts it only if it lies under the application's uploadfile folder. Every deletion
        /// of an old image in the edit branches depends on this test.
        /// </summary>
        private static bool IsUploadedFile(HttpContext context, string url)
        {
            string root = Path.GetFullPath(context.Server.MapPath("~/uploadfile/"));
            return IsWithinFolder(root, Path.GetFullPath(context.Server.MapPath(url)));
        }




    }
}
