using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    /// <summary>
    /// Reads current template rows from the shared TempCur.xml file.
    /// </summary>
    public interface IRep_template_cur
    {
        /// <summary>
        /// 根据状态取用户当前的模板
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        template_cur get_cur(string state);

        /// <summary>
        /// 模板列表
        /// </summary>
        /// <returns></returns>
        List<template_cur> sele_list();
    }
}
