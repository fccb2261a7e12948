/*
 * Builds the data behind the brand, series and model drop-downs and the brand search, all read
 * through objDB. Some methods return raw HTML option markup, some return SelectListItem lists for
 * MVC helpers, and Search_Brand returns a comma-joined ID string. Each method runs its own queries
 * and keeps no state between calls, so they can be called in any order. Where an ID list comes
 * from a stored text field, it is parsed by splitting on commas.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Text;
using System.Web.Mvc;

namespace DoMain.Repository
{
   public partial class Rep_Auto_Car_Brand : IRep_Auto_Car_Brand
    {
        /// <summary>
        /// 搜索车型
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public string Sele_Car_Forth(int Pid)
        {
            // The first option always has an empty value, so choosing it posts no model ID.
            StringBuilder sb = new StringBuilder();
            sb.Append("<option value=\"\"> 请选择车型 </option>");
            // Only rows with If_Make true under brand Pid are listed, newest Year first.
            var order = objDB.Auto_CanShus.Where(c => c.Brand_ID == Pid && c.If_Make == true).OrderByDescending(c => c.Year);
            foreach (var p in order)
            {
                // The option value is the Car_ID, and the visible text is the model name column.
                sb.Append("<option value=" + p.Car_ID + ">" + p.车型名称 + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 搜索热销品牌车型
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public string Sele_Car_Forth_BM(int Pid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<option value=\"\">≡ 请选择车系 ≡</option>");
         
            // Rows from Auto_I_Tg_Cars under Pid are taken by descending Rank, and each row's
            // Brand_ID is then looked up in Auto_Car_Brands for the name.
            var order = objDB.Auto_I_Tg_Cars.Where(c => c.Pid == Pid).OrderByDescending(c => c.Rank);
            Auto_Car_Brand crad_Model;
            foreach (var p in order)
            {
                // This runs one extra query for each ranked row, and the options keep the Rank
                // order of the outer query.
                crad_Model = objDB.Auto_Car_Brands.FirstOrDefault(d => d.Brand_ID == p.Brand_ID);
                sb.Append("<option value=" + crad_Model.Brand_ID + ">" + crad_Model.Brand_Name + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 搜索品牌车型
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public string Sele_Car_Forth_Make(int Pid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<option value=\"\">≡  请选择车型 ≡ </option>");
            // Same query and markup as Sele_Car_Forth; only the placeholder text differs.
            var order = objDB.Auto_CanShus.Where(c => c.Brand_ID == Pid && c.If_Make == true).OrderByDescending(c => c.Year);
            foreach (var p in order)
            {
                sb.Append("<option value=" + p.Car_ID + ">" + p.车型名称 + "</option>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 搜索当前4S店铺 Auto_Car_Brand 品牌 
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Brand_Dealer_Selected(int user_ID)
        {
            // The dealer's company row is found by user ID, and its Brand column holds
            // comma-separated brand IDs.
            Auto_Company_Info auto_Car_Brand = objDB.Auto_Company_Infos.Where(c => c.User_ID == user_ID).FirstOrDefault();
            List<SelectListItem> items = new List<SelectListItem>();
            SelectListItem selectedItem = new SelectListItem();
            selectedItem.Value = "";
            // The placeholder item is marked Selected, so a helper shows it unless the view picks
            // another value.
            selectedItem.Selected = true;
            selectedItem.Text = "= 请选择品牌 =";
            items.Add(selectedItem);
            
            if (auto_Car_Brand != null && auto_Car_Brand.Brand != null && auto_Car_Brand.Brand != "")
            { 
                // Empty pieces from a trailing or doubled comma are skipped below, so "3,,7,"
                // gives items for 3 and 7.
                string[] Brand=auto_Car_Brand.Brand.Split(',');
                for (int i = 0; i < Brand.Length; i++)
                {
                    if (Brand[i] != "")
                    {
                        SelectListItem selectedItem1 = new SelectListItem();
                        selectedItem1.Value = Brand[i];
                        // Each piece must parse as an int, and First requires a matching brand
                        // row; otherwise the call throws.
                        int id = Convert.ToInt32(Brand[i]);
                        var model = objDB.Auto_Car_Brands.First(C => (C.Brand_ID == id));
                        selectedItem1.Text = model.Brand_Name;
                        items.Add(selectedItem1);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// 搜索当前4S店铺 Auto_Car_Brand 车型 选中状态
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string Sele_Car_Dealer_Selected(int user_ID, int Pid)
        {
            // Car holds the dealer's comma-separated brand IDs, and the brands under Pid are
            // loaded in Rank order.
            var auto_Car_Brand = objDB.Auto_Company_Infos.Where(c => c.User_ID == user_ID).Select(c => c.Car).FirstOrDefault();
            var order = objDB.Auto_Car_Brands.Where(c => c.Pid == Pid).OrderBy(c => c.Rank).Select(c => new { c.Brand_Name, c.Brand_ID }).ToList();
            // A missing company row or Car value gives an empty list, so no brand is listed.
            string[] model_ID = Convert.ToString((object)auto_Car_Brand).Split(',');
            StringBuilder sb = new StringBuilder();
           
            sb.Append("<option value=\"\">≡ 请选择车系 ≡</option>");
            foreach (var c in order)
            {
                // The last split piece is never checked, because the stored list is read as ending
                // with a comma: "3,5," splits to "3", "5" and "", and only 3 and 5 are compared.
                for (int i = 0; i < model_ID.Length - 1; i++)
                {
                    int id = Convert.ToInt32(model_ID[i]);
                    if (c.Brand_ID == id)
                    {
                        sb.Append("<option value=" + c.Brand_ID + ">" + c.Brand_Name + "</option>");
                        // Stopping at the first match appends each brand at most once, even if its
                        // ID repeats in the stored list.
                        break;
                    }
                }
            }
            return sb.ToString();
        }
      
        /// <summary>
        /// 搜索当前4S店铺 Auto_CanShu 品牌 选中状态
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Brand_Forth_Selected(int pid, int car_ID)
        {
            // Every model row under brand pid becomes an item in query order, with no placeholder
            // item.
            var auto_Car_Brand = objDB.Auto_CanShus.Where(C => C.Brand_ID == pid);
            List<SelectListItem> items = new List<SelectListItem>();

            foreach (var c in auto_Car_Brand)
            {
                SelectListItem selectedItem = new SelectListItem();
                // Only the row whose Car_ID equals car_ID is marked Selected; when none matches,
                // nothing is preselected.
                if (c.Car_ID == car_ID)
                {
                    selectedItem.Text = c.车型名称;
                    selectedItem.Value = c.Car_ID.ToString();
                    selectedItem.Selected = true;
                }
                else
                {
                    selectedItem.Text = c.车型名称;
                    selectedItem.Value = c.Car_ID.ToString();
                }
                items.Add(selectedItem);
            }
            return items;
        }

        /// <summary>
        /// 搜索当前4S店铺 Auto_CanShu 品牌 非选中状态
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Brand_NO_Forth_Selected(int pid)
        {
            // Same items as Sele_Brand_Forth_Selected, but none is marked Selected.
            var auto_Car_Brand = objDB.Auto_CanShus.Where(C => C.Brand_ID == pid);
            List<SelectListItem> items = new List<SelectListItem>();

            foreach (var c in auto_Car_Brand)
            {
                SelectListItem selectedItem = new SelectListItem();
                selectedItem.Text = c.车型名称;
                selectedItem.Value = c.Car_ID.ToString();
               
                items.Add(selectedItem);
            }
            return items;
        }
        /// <summary>
        /// 搜查品牌车型
        /// </summary>
        /// <param name="Pid"></param>
        /// <param name="price"></param>
        /// <param name="car_Type"></param>
        /// <returns></returns>
        public string Search_Brand(string Pid, string price, string car_Type)
        {
            var modle = new { car_Type };
            StringBuilder sb = new StringBuilder();
            string str = "";
            List<string> brand_ID = new List<string>();
            var Auto_Brand = from c in objDB.Auto_Car_Brands
                             select c;

            // With all three filters empty, the result is an empty string, not "0".
            if (Pid == "" && price == "" && modle.car_Type == "")
            {
                return sb.ToString();
            }
            #region 将车系ID添加到LIST集合中
            if (Pid != "")
            {
                int Pid_ID = Convert.ToInt32(Pid);
                // The Pid and grade filters are chained onto one deferred query, which is
                // enumerated later.
                Auto_Brand = Auto_Brand.Where(ID => ID.Pid == Pid_ID);
            }

            if (modle.car_Type != "")
            {
                Auto_Brand = Auto_Brand.Where(ID => ID.Brand_Grade == modle.car_Type);
            }

            if (price != "")
            {
                var Auto_CanShu = from j in objDB.Auto_CanShus
                                  select j;
                // The price comes as "min l max", e.g. "10l20", which keeps rows with 厂商指导价
                // greater than 10 and at most 20.
                string[] prices = price.Split(new string[] { "l" }, StringSplitOptions.RemoveEmptyEntries);
                double min_Price = Convert.ToInt32(prices[0].ToString());
                double max_Price = Convert.ToInt32(prices[1].ToString());
                Auto_CanShu = Auto_CanShu.Where(ID => ID.厂商指导价 > min_Price).Where(ID => ID.厂商指导价 <= max_Price);

                foreach (var model in Auto_CanShu)
                {
                    // The Brand_ID of each matching price row is gathered into a comma string,
                    // then split and de-duplicated into brand_ID in first-seen order.
                    str += model.Brand_ID + ",";
                }
              
                string[] ID_Will_Modle = str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
               
                for (int i = 0; i < ID_Will_Modle.Length; i++)
                {
                    if (!brand_ID.Contains(ID_Will_Modle[i]))
                    {
                        brand_ID.Add(ID_Will_Modle[i]);
                    }
                }
            }
            #endregion
            #region 搜索品牌车型

            if (Pid != "")
            {
                foreach (var c in Auto_Brand)
                {
					// When a price is given, a brand is kept only if some row in its price range
					// carries its ID.
					if(price != "")
					{
						var brand_price = c.Brand_ID.ToString();
						if (!brand_ID.Contains(brand_price))
						{
							continue;
						}
					}
                    var Auto_Brand2 = from k in objDB.Auto_Car_Brands
                                      select k;
                    // With Pid given, the output lists the child brands whose Pid is each kept
                    // brand's ID, not the kept brands themselves.
                    Auto_Brand2 = Auto_Brand2.Where(ID => ID.Pid == c.Brand_ID);
                    foreach (var Ic in Auto_Brand2)
                    {
                        sb.Append(Ic.Brand_ID + ",");
                    }
                }
            }
            else
            {
                foreach (var v in Auto_Brand)
                {

					if ( price != "")
					{
						var brand_price = v.Brand_ID.ToString(); 
						if (!brand_ID.Contains(brand_price))
						{
							continue;
						}
					}
                    // Without Pid, the kept brands' own IDs are output, each followed by a comma,
                    // e.g. "12,15,".
                    sb.Append(v.Brand_ID + ",");
                        
                }
            }
            // This count applies only the Pid and grade filters, so "0" is appended only when
            // those leave no brands; brands removed by the price check do not trigger it.
            if (Auto_Brand.Count() == 0)
            {
                sb.Append("0");
            }
            #endregion
            return sb.ToString();
        }
        /// <summary>
        /// 获得品牌当前PID值
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public Auto_Car_Brand Sele_Brand_Pid(int brand_ID)
        {
            // Returns the brand whose own ID matches, or null when none does.
            var order = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == brand_ID).FirstOrDefault();
            return order;

        }
        /// <summary>
        /// 获得品牌当前PID值
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public Auto_Car_Brand Sele_Brand_Pid_By_ID(int brand_ID)
        {
            // Unlike Sele_Brand_Pid, this matches on Pid, returning the first row the query yields
            // that has brand_ID as its parent, or null.
            var order = objDB.Auto_Car_Brands.Where(c => c.Pid == brand_ID).FirstOrDefault();
            return order;

        }
        /// <summary>
        /// 查询2手车车型PID
        /// </summary>
        /// <returns></returns>
        public List<string> Sele_Brand_pp_2car()
        {
            // Used cars are grouped by Brand_Pid, and each key is turned into an int and looked up
            // as a Brand_ID.
            var Auto_2car = objDB.Auto_2cars.GroupBy(c=>c.Brand_Pid);
            List<string> Auto_Car_Brands = new List<string>();
            foreach (var s in Auto_2car)
            {
                int brand_id=Convert.ToInt32(s.Key.ToString());
                var Auto_Car_Brand = objDB.Auto_Car_Brands.Where(c => c.Brand_ID ==brand_id ).FirstOrDefault();
                if (Auto_Car_Brand != null)
                {
					// Entries are "ID,Name" strings, and the Contains check keeps each pair only
					// once; keys with no brand row are dropped.
					if(Auto_Car_Brands.Contains(Auto_Car_Brand.Brand_ID+","+Auto_Car_Brand.Brand_Name)==false)
					{
						Auto_Car_Brands.Add(Auto_Car_Brand.Brand_ID + "," + Auto_Car_Brand.Brand_Name);
	
					}
		  
				}
				

			}
			return Auto_Car_Brands;
        }
        
        /// <summary>
        /// 查询2手车车型ID  
        /// </summary>
        /// <returns></returns>
        public List<string> Sele_Brand_pp_2carBrand_ID()
        {
            // All used-car rows are loaded into memory, then their Brand_ID values are collected
            // as distinct strings in first-seen order.
            List<Auto_2car> Auto_2car = objDB.Auto_2cars.ToList();
            List<string> Brand_ID = new List<string>();
            if (Auto_2car.Count > 0)
            {
                for (int i = 0; i < Auto_2car.Count; i++)
                {
                    if (!Brand_ID.Contains(Auto_2car[i].Brand_ID.ToString()))
                    {
                        Brand_ID.Add(Auto_2car[i].Brand_ID.ToString());
                    }
                }
            }
            return Brand_ID;
        }
        /// <summary>
        /// 搜索搜到 热销品牌
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Auto_Car_Brand> Sele_Hot_Brand(int count)
        {
            // Descending Views puts the most-viewed brands of Brand_Type 2 first. Count caps the
            // result, and zero gives an empty list.
            List<Auto_Car_Brand> orders = objDB.Auto_Car_Brands.Where(c => c.Brand_Type == 2).OrderByDescending(c => c.Views).Take(count).ToList();
            return orders;
        }

        /// <summary>
        /// 搜索相同级别车型
        /// </summary>
        /// <param name="grade_ID"></param>
        /// <returns></returns>
        public List<Auto_Car_Brand> Sele_The_Same_Grade(string grade_ID,int count)
        {
            // Only brands of the given grade with a nonzero Factory_Max_Price are listed, most
            // viewed first, capped at count.
            List<Auto_Car_Brand> car_Brand = objDB.Auto_Car_Brands.Where(c => c.Brand_Grade == grade_ID && c.Factory_Max_Price != 0).OrderByDescending(c => c.Views).Take(count).ToList();
            return car_Brand;
        }
    }
}
