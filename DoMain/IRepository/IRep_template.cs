using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    /// <summary>
    /// Each method takes a template folder name and returns name and url rows read from an XML
    /// file.
    /// </summary>
    public interface IRep_template
    {
        /// <summary>
        /// 取模板列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        List<template> get_list(string value);
        /// <summary>
        /// 根据模板取样式列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        List<template> get_style_list(string str);
        /// <summary>
        /// 读取公共配置-根据模板取样式列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        List<template> get_common_list(string str);
    }
}
