/*
 * Builds an HTML img tag for one of three banner images, picked at random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace System.Web.Mvc.Html
{
    public static class Rep_Menu
    {
        /// <summary>
        /// 内部使用，显示二级菜单
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private static string RenderBannerInternal(HttpContext context)
        {
            //基于路径的方式设置banner
            List<string> pics = new List<string>() { "/ads/banner1.gif", "/ads/banner2.gif", "/ads/banner3.gif" };

            // A new Random is seeded from the clock on each call, so calls made very close
            // together can pick the same banner.
            Random rd = new Random();
            // Next(3) returns 0, 1 or 2, so every index is valid.
            int i = rd.Next(pics.Count);
            string picPath = pics[i];

            return string.Format("<img src='{0}' />", picPath);

        }
    }
}
