/*
 * Declares one lookup that maps a string to a list of template items.
 */
using System.Collections.Generic;
using DoMain.Models;


namespace DoMain.IRepository
{
    /// <summary>
    /// 标签
    /// </summary>
    public interface IRep_Tag
    {
        List<template> sele_list(string str);
    }
}
