/*
 * Loads lists of name/url pairs from per-template XML files under the application's template
 * folder, keeping the results in DataCache. Each method builds a cache key from a fixed prefix
 * plus "_" plus its argument and returns the cached list on a hit. On a miss it reads the XML and
 * maps each row of its "mode" table to a template item. Only lists read from an existing file are
 * cached; a missing file returns a fresh empty list, so the disk is checked again on the next
 * call.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Data;
using System.IO;
using DoMain.IRepository;

namespace DoMain.Repository
{
    public class Rep_template:IRep_template
    {
        public List<template> get_list(string value)
        {
            // The key includes the template name, so each template folder is cached separately;
            // for a value such as "blue" the key is "Rep_template_get_list_blue".
            if (DataCache.Exists("Rep_template_get_list"+"_"+value))
            {
                //从缓存中读取数据
                return (List<template>)DataCache.GetCache("Rep_template_get_list"+"_"+value);
            }

            List<template> list = new List<template>();
            DataSet xmlDs = new DataSet();
            // The path is BaseDirectory + "/template/" + value + "/Template.xml", so value selects
            // a subfolder of template.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/" + value + "/Template.xml"))
            {
                xmlDs.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/" + value + "/Template.xml");
                if (xmlDs.Tables.Count > 0)
                {
                    // The XML must yield a table named "mode" with "name" and "url" columns; every
                    // row becomes one item, in file order.
                    foreach (DataRow dr in xmlDs.Tables["mode"].Rows)
                    {
                        template item = new template();
                        item.name = dr["name"].ToString();
                        item.url = dr["url"].ToString();
                        list.Add(item);
                    }
                }
                // Passes DateTime.MaxValue and a six-hour TimeSpan to the cache. An existing file
                // that yields no tables still caches an empty list here.
                DataCache.SetCache("Rep_template_get_list" + "_" + value, list, DateTime.MaxValue, TimeSpan.FromHours(6));
                return list;

            }
            // A missing file is not cached, so a file added later is picked up on the next call.
            return list;
        }

        public List<template> get_style_list(string str)
        {
            if (DataCache.Exists("Rep_template_get_style_list" + "_" + str))
            {
                //从缓存中读取数据
                return (List<template>)DataCache.GetCache("Rep_template_get_style_list" + "_" + str);
            }
            DataSet xmlDs = new DataSet();
            List<template> list = new List<template>();
            // Same steps as get_list, but reads css/css.xml inside the template folder and uses
            // its own key prefix, so the two lists never collide in the cache.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/css/css.xml"))
            {
                xmlDs.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/css/css.xml");
                if (xmlDs.Tables.Count > 0)
                {
                    foreach (DataRow dr in xmlDs.Tables["mode"].Rows)
                    {
                        template item = new template();
                        item.name = dr["name"].ToString();
                        item.url = dr["url"].ToString();
                        list.Add(item);
                    }
                }
                DataCache.SetCache("Rep_template_get_style_list" + "_" + str, list, DateTime.MaxValue, TimeSpan.FromHours(6));
                return list;

            }
            return list;
        }

        /// <summary>
        /// 读取公共配置-根据模板取样式列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public List<template> get_common_list(string str)
        {
            if (DataCache.Exists("Rep_template_get_common_list" + "_" + str))
            {
                //从缓存中读取数据
                return (List<template>)DataCache.GetCache("Rep_template_get_common_list" + "_" + str);
            }
            DataSet xmlDs = new DataSet();
            List<template> list = new List<template>();
            // Reads common/Temp_Com.xml inside the template folder, under a third key prefix.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/common/Temp_Com.xml"))
            {
                xmlDs.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/common/Temp_Com.xml");
                if (xmlDs.Tables.Count > 0)
                {
                    foreach (DataRow dr in xmlDs.Tables["mode"].Rows)
                    {
                        template item = new template();
                        item.name = dr["name"].ToString();
                        item.url = dr["url"].ToString();
                        list.Add(item);
                    }
                }
                DataCache.SetCache("Rep_template_get_common_list" + "_" + str, list, DateTime.MaxValue, TimeSpan.FromHours(6));
                return list;

            }
            return list;
        }
    }
}
