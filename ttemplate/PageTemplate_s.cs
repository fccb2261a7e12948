/*
 * Renders HTML template files from disk for the skin stored as the current template setting. Each
 * entry point builds a path under BaseDirectory/template/<skin>, falls back to the default skin,
 * returns "" if neither file exists, and otherwise reads it as UTF-8 and runs one fixed pipeline:
 * expand <%template name%> includes, hand each <%tag ...%> block to Tempinc.Hope_HtmlResult, fill
 * {Config.X} placeholders from the site config and blank other {...} placeholders, then delete
 * leftover directive tags. Includes are loaded by GetTemplate, which runs the same pipeline on the
 * included file, so nested includes are expanded before the outer file continues. The patterns
 * live in a static array that the constructor fills.
 */
using System;
using System.Text.RegularExpressions;
using DoMain.Repository;
using DoMain.Models;
using System.Text;
using DoMain.DB_Context;
using System.IO;

namespace ttemplate
{
    public class PageTemplate_s
    {
        /// <summary>
        /// Produces the HTML that replaces each whole &lt;%tag ...%&gt; block in every pipeline.
        /// </summary>
        private Tempinc TempLable = new Tempinc(); //模板类
        public PageTemplate_s()
        {

            // Ignoring case means <%TEMPLATE x%> is treated like <%template x%>.
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline; //正则匹配模式

            // Group 1 is the include name, a run with no whitespace, brackets or braces, which
            // GetTemplate turns into common/<name>.html.
            regex[0] = new System.Text.RegularExpressions.Regex(@"<%template ([^\[\]\{\}\s]+)%>", options); //模板标签模式

            // Lazy, so a block ends at the first %> after <%tag; the whole match, not just group
            // 1, is passed on.
            regex[1] = new System.Text.RegularExpressions.Regex(@"<%tag([\s\S]+?)%>", options); //列表标签模式

            // Group 2 is the name inside the braces. Digits, whitespace, colons, semicolons,
            // quotes, slashes, '=' and parentheses are excluded, so CSS or script braces such as
            // {color:red} are left alone, while {Config.Site_Name} matches because dots are
            // allowed.
            regex[2] = new System.Text.RegularExpressions.Regex(@"({([^\[\]/\{\}=';:()0123456789\s]+)})", options);//标签替换模式

            // Removes a csharp block together with everything between its open and close tags.
            regex[3] = new System.Text.RegularExpressions.Regex(@"<%csharp%>([\s\S]+?)<%/csharp%>", options);//清除不解析模式

            // Patterns 4 to 9 remove only the directive markup itself; text between <%if ...%> and
            // <%/if%> stays in the output whatever the condition says.
            regex[4] = new System.Text.RegularExpressions.Regex(@"<%if ([\s\S]+?)%>", options);//if判断模式

            regex[5] = new System.Text.RegularExpressions.Regex(@"<%else ([\s\S]+?)%>", options);//else判断模式

            regex[6] = new System.Text.RegularExpressions.Regex(@"<%/if%>", options);//提取if判断模式

            regex[7] = new System.Text.RegularExpressions.Regex(@"<%var ([\s\S]+?)%>", options); //提取var模式

            regex[8] = new System.Text.RegularExpressions.Regex(@"<%inherits (?:""?)([\s\S]+?)(?:""?)%>", options);//清除标签模式

            regex[9] = new System.Text.RegularExpressions.Regex(@"<%namespace (?:""?)([\s\S]+?)(?:""?)%>", options);//清除标签模式


        }

        /// <summary>
        /// Static, so every instance shares it and each constructor call rebuilds it; only slots 0
        /// to 9 are filled, which is exactly the range the pipeline reads.
        /// </summary>
        public static Regex[] regex = new Regex[12];
        /// <summary>
        /// 根据模板获取指定模板文件的内容
        /// </summary>
        /// <param name="templateName">模板名称</param>
        /// <returns>模板文件的内容</returns>
        private string GetTemplate(string skinName, string templateName)
        {
            StringBuilder htmlBuilder = new StringBuilder(22000);
            // skinName "blue" and templateName "header" give
            // <base>/template/blue/common/header.html; the default skin's common folder is the
            // fallback.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/" +skinName + @"/common/" + templateName + ".html";

            if (!System.IO.File.Exists(filePath))
            {
                filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/default/common/" + templateName + ".html";
            }
            if (!File.Exists(filePath))
            {
                // A missing include becomes an empty string, so the caller's tag is replaced by
                // just two line breaks.
                return "";
            }

            using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
            {
                //读取文件的源代码
                StringBuilder sr_html = new StringBuilder(7000);
                sr_html.Append(sr.ReadToEnd());
                sr.Close();
                // Running ConvertTags here expands the included file's own includes, tags and
                // placeholders before it is spliced into the caller.
                htmlBuilder.Append(ConvertTags(skinName, sr_html.ToString()));
            }
            return htmlBuilder.ToString();
        }
        /// <summary>
        /// 转换模板文件
        /// </summary>
        /// <returns>转换后的模板文件内容</returns>
        private string ConvertTags(string skinName, string inputStr)
        {
            string outputStr = inputStr;
            Rep_template_cur rep = new Rep_template_cur();
            // The config and the current template record are read again on every call, including
            // each recursive include.
            Auto_Sys_Config m = DbSessionFactory.Get_Config();
            //convert <%template%> tags 转换<%template%>标签

            template_cur model = rep.get_cur("0");

            // The match collection comes from the text as it was at loop start; each Replace swaps
            // every copy of the matched tag, so later identical matches find nothing left to
            // replace.
            foreach (Match match in regex[0].Matches(outputStr))
            {
                outputStr = outputStr.Replace(match.Groups[0].ToString(), "\r\n" + GetTemplate(skinName,match.Groups[1].ToString()) + "\r\n");
            }
            //convert <%tag%>[内容]<%/tag%> tags 转换具体<%tag%>
            foreach (Match match in regex[1].Matches(outputStr))
            {
                outputStr = outputStr.Replace(match.Groups[0].ToString(), TempLable.Hope_HtmlResult(match.Groups[0].ToString()));
            }
            // Runs after the tag blocks so that placeholders produced by Hope_HtmlResult are
            // filled too.
            foreach (Match match in regex[2].Matches(outputStr))
            {
                // This is a case-sensitive substring test, so {config.Site_Name} is cleared rather
                // than filled.
                if (match.Groups[2].ToString().IndexOf("Config.") >= 0)
                {
                    // {Config.tempname} receives model.value, the stored current skin, not the
                    // skinName argument.
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), Get_Config_Value(match.Groups[2].ToString(), m, model.value));
                }
                else
                {
                    // Any other matched placeholder, such as {title}, is deleted.
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                }
            }

            //清空没有使用的标签
            for (int i = 3; i < 10; i++)
            {
                // Last step, so patterns 3 to 9 also clear directives that arrived through
                // includes or tag output.
                foreach (Match match in regex[i].Matches(outputStr))
                {
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                }
            }
            return outputStr;

        }
        public static String Get_Config_Value(String str, Auto_Sys_Config config,string tempname)
        {
            Rep_Auto_Area ad = new Rep_Auto_Area();
            string value = "";
            // Every "Config." is removed before the case-sensitive switch, and a name with no case
            // leaves value as "".
            switch (str.Replace("Config.", ""))
            {
                case "Site_Domain":
                    value = config.Site_Domain;
                    break;
                case "Site_Name":
                    value = config.Site_Name;
                    break;
                case "Site_Title":
                    value = config.Site_Title;
                    break;
                case "tempname":
                    // tempname is not a config field; it comes from the third argument.
                    value = tempname;
                    break;
                case "Site_Key_Words":
                    value = config.Site_Key_Words;
                    break;
                case "Site_Description":
                    value = config.Site_Description;
                    break;
                case "Site_Copy_Right":
                    value = config.Site_Copy_Right;
                    break;
                case "Site_Address":
                    value = config.Site_Address;
                    break;
                case "Site_QQ":
                    value = config.Site_QQ;
                    break;
                case "Site_Tel":
                    value = config.Site_Tel;
                    break;
                case "Site_Bbs_Url":
                    value = config.Site_Bbs_Url;
                    break;
                case "Site_Stat":
                    value = config.Site_Stat;
                    break;
                case "Site_Phone":
                    value = config.Site_Phone;
                    break;
                case "mSite_Domain":
                    value = config.mSite_Domain;
                    break;
                case "QQ_qun":
                    value = config.QQ_qun;
                    break;
                case "QQ_cyh":
                    value = config.QQ_cyh;
                    break;
                case "Site_ershou_Tel":
                    value = config.Site_ershou_Tel;
                    break;
                case "Site_ershou_QQ":
                    value = config.Site_ershou_QQ;
                    break;
                case "Site_Violate_Url":
                    value = config.Site_Violate_Url;
                    break;
                case "area_name":
                    // area_name needs a repository lookup of the area by config.Area_ID and uses
                    // that area's Name.
                    Auto_Area ae = ad.Get_Entity(config.Area_ID); 
                    value = ae.Name;
                    break;
            }
            return value;

        }



        /// <summary>
        /// Public entry for a file directly under the skin folder: filename is used as given,
        /// extension included, with no /common/ segment.
        /// </summary>
        public string ConvertTags(string filename)
        {
            Rep_template_cur rep = new Rep_template_cur();

            Auto_Sys_Config m = DbSessionFactory.Get_Config();
            template_cur model = rep.get_cur("0");
            // get_cur("0").value names the skin folder; if that folder lacks the file, the default
            // skin's copy is used instead.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/" + model.value + @"/" + filename;

            if (!System.IO.File.Exists(filePath))
            {
                filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/default/" + filename;
            }
            if (!File.Exists(filePath))
            {
                return "";
            }
            string inputStr = "";
            using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
            {
                //读取文件的源代码
                inputStr = sr.ReadToEnd();
                sr.Close();

                string outputStr = inputStr;
                //convert <%template%> tags 转换<%template%>标签
                foreach (Match match in regex[0].Matches(outputStr))
                {
                    // Includes are still read from the common folder of the same skin through
                    // GetTemplate, which expands them fully first.
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), "\r\n" + GetTemplate(model.value, match.Groups[1].ToString()) + "\r\n");
                }
                //convert <%tag%>[内容]<%/tag%> tags 转换具体<%tag%>
                foreach (Match match in regex[1].Matches(outputStr))
                {
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), TempLable.Hope_HtmlResult(match.Groups[0].ToString()));
                }
                foreach (Match match in regex[2].Matches(outputStr))
                {
                    if (match.Groups[2].ToString().IndexOf("Config.") >= 0)
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), Get_Config_Value(match.Groups[2].ToString(), m, model.value));
                    }
                    else
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                    }
                }
                //清空没有使用的标签
                for (int i = 3; i < 10; i++)
                {
                    foreach (Match match in regex[i].Matches(outputStr))
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                    }
                }

                return outputStr;
            }

        }
        /// <summary>
        /// Renders a file from the skin's common folder. Its fallback is the default skin's common
        /// folder, as in GetTemplate.
        /// </summary>
        public string Convert_common_Tags(string filename)
        {

            Rep_template_cur rep = new Rep_template_cur();
            Auto_Sys_Config m = DbSessionFactory.Get_Config();
            template_cur model = rep.get_cur("0");
            // Unlike GetTemplate, no .html is appended here, so filename must carry its own
            // extension.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/" + model.value + @"/common/" + filename;

            if (!System.IO.File.Exists(filePath))
            {
                filePath = AppDomain.CurrentDomain.BaseDirectory + @"/template/default/common/" + filename;
            }

            if (!File.Exists(filePath))
            {

                return "";

            }
            string inputStr = "";
            using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
            {
                //读取文件的源代码
                inputStr = sr.ReadToEnd();
                sr.Close();

                string outputStr = inputStr;
                //convert <%template%> tags 转换<%template%>标签
                foreach (Match match in regex[0].Matches(outputStr))
                {
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), "\r\n" + GetTemplate(model.value, match.Groups[1].ToString()) + "\r\n");
                }

                //convert <%tag%>[内容]<%/tag%> tags 转换具体<%tag%>
                foreach (Match match in regex[1].Matches(outputStr))
                {
                    outputStr = outputStr.Replace(match.Groups[0].ToString(), TempLable.Hope_HtmlResult(match.Groups[0].ToString()));
                }
                foreach (Match match in regex[2].Matches(outputStr))
                {
                    if (match.Groups[2].ToString().IndexOf("Config.") >= 0)
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), Get_Config_Value(match.Groups[2].ToString(), m, model.value));
                    }
                    else
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                    }
                }

                //清空没有使用的标签
                for (int i = 3; i < 10; i++)
                {
                    foreach (Match match in regex[i].Matches(outputStr))
                    {
                        outputStr = outputStr.Replace(match.Groups[0].ToString(), "");
                    }
                }

                return outputStr;
            }
        }
    }
}
