/*
 * Reads TempCur.xml at the root of the template folder, where each "mode" row gives a name, state
 * and value. get_cur returns the first row whose state equals the argument and caches that single
 * result per state, while sele_list returns every row and always reads the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.IRepository;
using System.Data;
using System.Web.Mvc;
using System.IO;

namespace DoMain.Repository
{
    public class Rep_template_cur:IRep_template_cur
    {
        /// <summary>
        /// 根据状态取用户当前的模板
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public template_cur get_cur(string state)
        {

            string key = "Rep_template_cur_get_cur";
            // One cache entry per state: state "1" gives the key "Rep_template_cur_get_cur_1".
            key += "_" + state;
            if (DataCache.Exists(key))
            {
                //从缓存中读取数据
                return (template_cur)DataCache.GetCache(key);

            }

            List<template_cur> list = new List<template_cur>();
            DataSet xmlDs = new DataSet();
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/TempCur.xml"))
            {
                xmlDs.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/TempCur.xml");
                if (xmlDs.Tables.Count > 0)
                {
                    foreach (DataRow dr in xmlDs.Tables["mode"].Rows)
                    {
                        template_cur item = new template_cur();
                        item.name = dr["name"].ToString();
                        item.state = dr["state"].ToString();
                        item.value = dr["value"].ToString();
                        list.Add(item);
                    }
                }
                // All rows are parsed first and then filtered with exact string equality; with
                // duplicate states the first row in file order wins, and with no match cur is
                // null.
                template_cur cur = list.Where(c => c.state == state).FirstOrDefault();
                // This runs even when cur is null, so a null result is handed to the cache too.
                DataCache.SetCache(key, cur, DateTime.MaxValue, TimeSpan.FromHours(6));
                return cur;

            }


            // A missing TempCur.xml gives null without touching the cache.
            return null;

        }

        /// <summary>
        /// 模板列表
        /// </summary>
        /// <returns></returns>
        public List<template_cur> sele_list()
        {
            // There is no caching here, so each call reflects the file as it is now; a missing
            // file gives an empty list.
            List<template_cur> list = new List<template_cur>();
            DataSet xmlDs = new DataSet();
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/TempCur.xml"))
            {
                xmlDs.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/TempCur.xml");
                if (xmlDs.Tables.Count > 0)
                {
                    foreach (DataRow dr in xmlDs.Tables["mode"].Rows)
                    {
                        template_cur item = new template_cur();
                        item.name = dr["name"].ToString();
                        item.state = dr["state"].ToString();
                        item.value = dr["value"].ToString();
                        list.Add(item);
                    }
                }
                return list;

            }


            return list;
        }
    }
}
