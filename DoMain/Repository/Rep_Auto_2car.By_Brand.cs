/*
 * Builds one page of second-hand car listings for a brand, with pinned ads merged in and the
 * result ordered by a sort key. Pinned rows are read first, in full: If_Top set, End_Time still in
 * the future and If_ok false. Only the slots left up to count are then filled from the other
 * matching rows, paged and ordered by the chosen key. Each row becomes an Auto_2car whose Tel,
 * Address and Jianzhu hold item names looked up in Auto_Classs, and whose Car_describe holds HTML
 * badge markup. The combined list is finally re-sorted in memory by the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using DoMain.Models;
using DoMain.IRepository;
namespace DoMain.Repository
{
    public partial class Rep_Auto_2car : IRep_Auto_2car
    {
        /// <summary>
        /// The type value picks the order. "mouren" gives newest Create_Date first, "didaogao"
        /// gives Price ascending and "gaodaodi" gives Price descending. "jindaoyuan" gives newest
        /// Che_Pai_Date first, and any other value, null included, gives Che_Pai_Date ascending.
        /// The result can exceed count: if the pinned rows alone reach count, all of them are
        /// returned.
        /// </summary>
        public List<Auto_2car> Sele_2car_By_Brand_ID(string type, int brand_ID, int pageindex, int count)
        {
            int skip = 0;
            if (pageindex != 1)
            {
                // The offset uses a fixed page size of 15, whatever count is; pageindex 3 gives
                // skip = 30, and pageindex 1 leaves it at 0.
                skip = (pageindex - 1) * 15;
            }
            //获取当前时间
            DateTime now_time = DateTime.Now.ToLocalTime();
            // Pinned rows take no skip or take, so the same pinned rows come back on every page.
            // This projection must match each branch's projection in names, order and types,
            // because ixlist is reassigned with those results.
            var ixlist = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_Top == true && m.End_Time > now_time && m.If_ok == false select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).ToList();
            // toplist holds this pinned list while each branch below assigns a new list to ixlist.
            // With count 15 and 3 pinned rows, lastcount is 12. With 20 pinned rows it is -5, the
            // block is skipped and ixlist stays the pinned list.
            var toplist = ixlist;
            //匹配剩余数量
            int lastcount = count - ixlist.Count;
            //当剩余数大于0的时候查找列表
            if (lastcount > 0)
            {
                //按排序类型查找
                if (type == "mouren")
                {
                    // Ordinary ads exclude currently pinned ones, so an ad cannot appear
                    // twice on a page.
                    var ixtemp = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_ok == false && (m.If_Top == false || m.End_Time <= now_time) orderby m.Create_Date descending select m).Skip(skip).Take(lastcount);
                    // Reshapes the paged rows into the same anonymous type as the pinned list, so
                    // the reassignment to ixlist type-checks.
                    ixlist = (from m in ixtemp select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).ToList();

                }
                else if (type == "didaogao")
                {
                    var ixtemp = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_ok == false && (m.If_Top == false || m.End_Time <= now_time) orderby m.Price ascending select m).Skip(skip).Take(lastcount);
                    ixlist = (from m in ixtemp select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).ToList();
                }
                else if (type == "gaodaodi")
                {
                    var ixtemp = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_ok == false && (m.If_Top == false || m.End_Time <= now_time) orderby m.Price descending select m).Skip(skip).Take(lastcount);
                    ixlist = (from m in ixtemp select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).ToList();
                }
                else if (type == "jindaoyuan")
                {
                    var ixtemp = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_ok == false && (m.If_Top == false || m.End_Time <= now_time) orderby m.Che_Pai_Date descending select m).Skip(skip);
                    // Take comes after the projection here, yet it keeps the same rows: the first
                    // lastcount rows after the skip.
                    ixlist = (from m in ixtemp select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).Take(lastcount).ToList();
                }
                else
                {
                    var ixtemp = (from m in objDB.Auto_2cars where m.Brand_ID == brand_ID && m.If_ok == false && (m.If_Top == false || m.End_Time <= now_time) orderby m.Che_Pai_Date select m).Skip(skip).Take(lastcount);
                    ixlist = (from m in ixtemp select new { Html_Path = m.Html_Path, Cover_Pic = m.Cover_Pic, Title = m.Title, Che_Pai_Date = m.Che_Pai_Date, Car_Distance = m.Car_Distance, Tel = m.Tel, Jianzhu = m.Jianzhu, Car_Bian_Su = m.Car_Bian_Su, If_Company = m.If_Company, If_Pics = m.If_Pics, If_attestation = m.If_attestation, Car_Color = m.Car_Color, Address = m.Address, Car_Pai_Liang = m.Car_Pai_Liang, Car_describe = m.Car_describe, If_Post = m.If_Post, If_Top = m.If_Top, Price = m.Price, Create_Date = m.Create_Date }).ToList();
                }
                //合并置顶信息
                foreach (var top in toplist)
                {
                    // Pinned rows are appended after the ordinary ones. Example: count 15, 3
                    // pinned, page 2 skips 15 and takes 12 ordinary rows, then adds the 3 pinned
                    // rows for 15 in total.
                    ixlist.Add(top);
                }
            }

            //配置参数
            List<Auto_2car> backlist = new List<Auto_2car>(ixlist.Count);
            foreach (var item in ixlist)
            {
                Auto_2car model = new Auto_2car();
                int pailiang = item.Car_Pai_Liang;
                int biansu = item.Car_Bian_Su;
                int color = item.Car_Color;
                // Each row makes three lookups by Class_ID. If an ID has no Auto_Class row,
                // FirstOrDefault yields null and reading Item_Name below throws
                // NullReferenceException.
                Auto_Class class1 = objDB.Auto_Classs.Where(c => c.Class_ID == pailiang).FirstOrDefault();
                Auto_Class class2 = objDB.Auto_Classs.Where(c => c.Class_ID == biansu).FirstOrDefault();
                Auto_Class class3 = objDB.Auto_Classs.Where(c => c.Class_ID == color).FirstOrDefault();

                // Tel, Address and Jianzhu receive the Item_Name values for the Car_Pai_Liang,
                // Car_Bian_Su and Car_Color IDs, so their stored values are not carried over.
                model.Tel = class1.Item_Name;
                model.Address = class2.Item_Name;
                model.Jianzhu = class3.Item_Name;
                // Car_describe starts empty and is rebuilt as badge markup below, dropping the
                // stored text.
                model.Car_describe = "";
                model.Car_Bian_Su = item.Car_Bian_Su;
                model.Car_Color = item.Car_Color;
                model.Html_Path = item.Html_Path;
                model.Cover_Pic = item.Cover_Pic;
                model.Title = item.Title;
                model.Che_Pai_Date = item.Che_Pai_Date;
                model.If_Company = item.If_Company;
                model.If_Pics = item.If_Pics;
                model.If_attestation = item.If_attestation;
                model.Car_Pai_Liang = item.Car_Pai_Liang;
                model.If_Post = item.If_Post;
                model.Price = item.Price;
                model.Create_Date = item.Create_Date;

                //匹配图片
                if (string.IsNullOrEmpty(item.Cover_Pic))
                {
                    // A null or empty Cover_Pic falls back to a placeholder image path.
                    model.Cover_Pic = "/Common/images/nopic.gif";
                }

                // The first badge shows the seller kind: shangjia when If_Company is set, geren
                // otherwise. The mpic, shenghe and renzheng badges then follow in that fixed order
                // in both branches. Example: a company row with If_Pics and If_attestation gets
                // shangjia, mpic, renzheng.
                if (item.If_Company)
                {
                    model.Car_describe += "<i class=\"shangjia\" title=\"商家\"></i>";
                    if (item.If_Pics)
                    {
                        model.Car_describe += "<i class=\"mpic\" title=\"多图\"></i>";
                    }
                    if (item.If_Post)
                    {
                        model.Car_describe += "<i class=\"shenghe\" title=\"审核\"></i>";
                    }
                    if (item.If_attestation)
                    {
                        model.Car_describe += "<i class=\"renzheng\" title=\"认证\"></i>";
                    }
                }
                else
                {
                    model.Car_describe += "<i class=\"geren\" title=\"个人\"></i>";
                    if (item.If_Pics)
                    {
                        model.Car_describe += "<i class=\"mpic\" title=\"多图\"></i>";
                    }
                    if (item.If_Post)
                    {
                        model.Car_describe += "<i class=\"shenghe\" title=\"审核\"></i>";
                    }
                    if (item.If_attestation)
                    {
                        model.Car_describe += "<i class=\"renzheng\" title=\"认证\"></i>";
                    }
                }
                backlist.Add(model);
            }
            //按排序类型排序
            if (type == "mouren")
            {
                // This sort reorders every row by the key, so pinned rows do not stay on top; they
                // land where their Create_Date puts them. OrderBy is stable, so on ties ordinary
                // rows stay ahead of the appended pinned ones.
                backlist = backlist.OrderByDescending(c => c.Create_Date).ToList<Auto_2car>();
            }
            else if (type == "didaogao")
            {
                backlist = backlist.OrderBy(c => c.Price).ToList<Auto_2car>();
            }
            else if (type == "gaodaodi")
            {
                backlist = backlist.OrderByDescending(c => c.Price).ToList<Auto_2car>();
            }
            else if (type == "jindaoyuan")
            {
                backlist = backlist.OrderByDescending(c => c.Che_Pai_Date).ToList<Auto_2car>();
            }
            else
            {
                // This matches the query's fallback: an unrecognised type sorts by Che_Pai_Date
                // ascending.
                backlist = backlist.OrderBy(c => c.Che_Pai_Date).ToList<Auto_2car>();
            }
            return backlist;
        }
    }
}
