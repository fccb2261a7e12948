/*
 * Lists the tag sub-templates of a named template folder by reading template/<str>/tag/tag.xml
 * under the application base directory into a DataSet. Each row of its mode table becomes a
 * template with name and url; html is left unset. Results are cached per folder name.
 */
using System;
using System.Collections.Generic;
using DoMain.IRepository;
using System.Data;
using DoMain.Models;
using System.IO;

namespace DoMain.Repository
{
    public class Rep_Tag : IRep_Tag
    {
        #region 取得子模板
        /// <summary>
        /// 取得子模板
        /// </summary>
        /// <param name="str">传入内容</param>
        /// <returns></returns>
        public List<template> sele_list(string str)
        {
            if (DataCache.Exists("Rep_Tag_sele_list_" + str))
            {
                return (List<template>)DataCache.GetCache("Rep_Tag_sele_list_" + str);
            }
            else
            {
                DataSet ds = new DataSet();
                List<template> list = new List<template>();
                // When the file is missing, an empty list is returned without caching, so a file
                // added later is read on the next call.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/tag/tag.xml"))
                {
                    ds.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "/template/" + str + "/tag/tag.xml");

                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["mode"].Rows)
                        {
                            template tempe = new template();
                            tempe.name = dr["name"].ToString();
                            tempe.url = dr["url"].ToString();

                            list.Add(tempe);

                        }
                    }
                    // Cached under a key that includes str, with six-hour sliding expiry. Edits to
                    // tag.xml are not seen until the entry expires or is removed.
                    DataCache.SetCache("Rep_Tag_sele_list_" + str,list,System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromHours(6));
                    return list;


                }
                else
                {
                    return list;
                }
            }
        }
        #endregion
    }
}
