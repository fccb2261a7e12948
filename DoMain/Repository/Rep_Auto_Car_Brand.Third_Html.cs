/*
 * Builds HTML fragments of select-list options from the Auto_Car_Brands parent/child tree and from
 * Auto_CanShus. Most methods query the children of the given brand_ID by Pid, write each child as
 * an optgroup, and then query that child's own children as the options inside it. The two index
 * variants read config record 1 to prefix each option value with a site URL, while the others
 * write bare IDs. The two No_Select variants put a selected placeholder option first.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace DoMain.Repository
{
    public partial class Rep_Auto_Car_Brand : IRep_Auto_Car_Brand
    {
        /// <summary>
        /// html增强版 首页
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Third_html_index(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            // Config record 1 supplies the domain. If that row is absent, the Site_Domain read
            // below throws. new Uri also throws unless Site_Domain is an absolute URI.
            Auto_Sys_Config Sys_Configmodel = objDB.Auto_Sys_Configs.Find(1);
            string 域名 = "";
            Uri u = new Uri(Sys_Configmodel.Site_Domain);
            if (Sys_Configmodel.If_Domain)
            {
                域名 = u.Host.Replace("www", "http://car") + "/";
            }
            else
            {

                // Without subdomains, the full Site_Domain, scheme included, is followed by the
                // "/car/" path.
                域名 = Sys_Configmodel.Site_Domain + "/car/"; ;
            }

            // Rows with IfMake 2 are excluded at both levels. Siblings are ordered by Rank. The
            // query is deferred and runs when the foreach enumerates it.
            var brader = (from y in objDB.Auto_Car_Brands where (y.Pid == brand_ID && y.IfMake != 2) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

            var ss = brader.Select(c => new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID });
            foreach (var b in ss)
            {
                sb.Append("<optgroup label=" + b.Brand_Name + ">");
                // This inner query runs once per group, so N groups cost N+1 database queries. A
                // group with no children still writes an empty optgroup.
                var bsss = (from y in objDB.Auto_Car_Brands where (y.Pid == b.Brand_ID && y.IfMake != 2) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

                var bsq = bsss.Select(g => new { g.Brand_Name, g.Brand_Pin_Yin, g.Brand_ID });
                foreach (var a in bsq)
                {
                    // Each value is the prefix plus the child's Brand_ID. For example, the "/car/"
                    // prefix and ID 57 give a value ending "/car/57".
                    sb.Append("<option  value='" + 域名 + a.Brand_ID + "'>" + a.Brand_Name + "</option>");
                }
                sb.Append("</optgroup>");
            }

            return sb.ToString();

        }
        /// <summary>
        /// html增强版 二手车首页
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Third_html_index_2s(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            Auto_Sys_Config Sys_Configmodel = objDB.Auto_Sys_Configs.Find(1);
            string 域名 = "";
            Uri u = new Uri(Sys_Configmodel.Site_Domain);
            if (Sys_Configmodel.If_Domain)
            {
                // Uses the same host substitution as the index method, with the "ershou" subdomain
                // and a "/list/" path.
                域名 = u.Host.Replace("www", "http://ershou") + "/list/";
            }
            else
            {

                域名 = Sys_Configmodel.Site_Domain + "/ershou/list/"; ;
            }

            // Unlike the index method, no IfMake filter is applied at either level.
            var brader = (from y in objDB.Auto_Car_Brands where (y.Pid == brand_ID) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

            var ss = brader.Select(c => new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID });
            foreach (var b in ss)
            {
                sb.Append("<optgroup label=" + b.Brand_Name + ">");
                var bsss = (from y in objDB.Auto_Car_Brands where (y.Pid == b.Brand_ID) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID, y.Pid });

                var bsq = bsss.Select(g => new { g.Brand_Name, g.Brand_Pin_Yin, g.Brand_ID, g.Pid });
                foreach (var a in bsq)
                {
                    // The value packs Pid and Brand_ID followed by seven zeros. For example, Pid
                    // 12 and ID 57 give the prefix plus "12_57_0_0_0_0_0_0_0". Pid here always
                    // equals the enclosing group's Brand_ID.
                    sb.Append("<option  value='" + 域名 + a.Pid + "_" + a.Brand_ID + "_0_0_0_0_0_0_0'>" + a.Brand_Name + "</option>");
                }
                sb.Append("</optgroup>");
            }

            return sb.ToString();

        }
        /// <summary>
        /// html增强版 注册
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Third_html_zc(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            // Only first-level rows with IfMake 0 become groups. Their children are not filtered,
            // and option values are bare Brand_IDs.
            var brader = (from y in objDB.Auto_Car_Brands where (y.Pid == brand_ID && y.IfMake == 0) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

            var ss = brader.Select(c => new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID });
            foreach (var b in ss)
            {
                sb.Append("<optgroup label=" + b.Brand_Name + ">");
                var bsss = (from y in objDB.Auto_Car_Brands where (y.Pid == b.Brand_ID) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

                var bsq = bsss.Select(g => new { g.Brand_Name, g.Brand_Pin_Yin, g.Brand_ID });
                foreach (var a in bsq)
                {
                    sb.Append("<option  value='" + a.Brand_ID + "'>" + a.Brand_Name + "</option>");
                }
                sb.Append("</optgroup>");
            }

            return sb.ToString();

        }

        /// <summary>
        /// html增强版 二手车无选择的情况下
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Third_html_No_Select(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();
            // The empty-valued placeholder is written first and marked selected, so nothing real
            // is preselected.
            sb.Append("<option value=\"\" selected=\"selected\">= 请选择系列 =</option>");


            // Same two-level walk with no IfMake filter and bare ID values.
            var brader = (from y in objDB.Auto_Car_Brands where (y.Pid == brand_ID) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });
            var ss = brader.Select(c => new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID });
            foreach (var b in ss)
            {
                sb.Append("<optgroup label=" + b.Brand_Name + ">");
                var bsss = (from y in objDB.Auto_Car_Brands where (y.Pid == b.Brand_ID) orderby y.Rank select new { y.Brand_Name, y.Brand_Pin_Yin, y.Brand_ID });

                var bsq = bsss.Select(g => new { g.Brand_Name, g.Brand_Pin_Yin, g.Brand_ID });
                foreach (var a in bsq)
                {
                    sb.Append("<option   value='" + a.Brand_ID + "'>" + a.Brand_Name + "</option>");
                }
                sb.Append("</optgroup>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// html增强版 二手车四级分类
        /// 根据前型号分类显示跳转型号
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Forth_No_Select(int brand_ID)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<option value=\"\" selected=\"selected\">= 请选择车型 =</option>");

            // Lists only rows with If_Make true for this brand, newest Year first. This is a flat
            // list with no optgroups.
            var ss = objDB.Auto_CanShus.Where(c => c.If_Make == true && c.Brand_ID == brand_ID).OrderByDescending(c => c.Year).Select(c => new { c.车型名称,c.Car_ID});

            foreach (var b in ss)
            {
                // 车型名称 fills both the title and the visible text, and Car_ID is the value.
                sb.Append("<option title='" + b.车型名称 + "'  value=" + b.Car_ID + ">" + b.车型名称 + "</option>");
            }
            return sb.ToString();

        }



    }
}
