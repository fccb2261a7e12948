/*
 * Builds a script assignment whose value is a nested JSON-style tree of brands, and also offers
 * simple brand queries, a count and a bulk insert, all through one context. The tree has four
 * levels: top brands with Brand_Type 0, then their children and grandchildren linked by Pid, then
 * each grandchild's Auto_CanShus rows grouped as on-sale or stopped. Each node is queried
 * separately, so the number of queries grows with the size of the tree.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;

namespace DoMain.Repository
{
    public partial class Rep_Auto_Car_Brand : IRep_Auto_Car_Brand
    {
        /// <summary>
        /// One context per repository instance, shared by every method; entities inserted by
        /// AddList stay tracked after saving.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// Each node is written as {"I":id,"N":name} with an optional "List" of children. Every
        /// item gets a trailing comma, and after its loop Remove drops the last character, so
        /// "a,b," becomes "a,b".
        /// </summary>
        public string Make_Pk_Car_Brand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("var listCompare$100= [");

            // Only Brand_Type 0 brands start a tree, ordered by Brand_Pin_Yin, which is also
            // written as the "L" field.
            List<Auto_Car_Brand> olist = objDB.Auto_Car_Brands.Where(c => c.Brand_Type == 0).OrderBy(c => c.Brand_Pin_Yin).ToList();
            foreach (Auto_Car_Brand brand in olist)
            {
                //首写字母列表
                List<Auto_Car_Brand> ofirst_List = objDB.Auto_Car_Brands.Where(c => c.Pid == brand.Brand_ID).OrderBy(c => c.Rank).ToList();
                // A top brand without children is skipped and never appears in the output.
                if (ofirst_List.Count > 0)
                {
                    sb.Append("{\"I\":" + brand.Brand_ID + ",\"N\":\"" + brand.Brand_Name + "\",");
                    sb.Append("\"L\":\"" + brand.Brand_Pin_Yin + "\",\"List\":[");
                    foreach (Auto_Car_Brand first in ofirst_List)
                    {
                        //品牌列表
                        sb.Append("{\"I\":" + first.Brand_ID + ",\"N\":\"" + first.Brand_Name + "\"");
                        // A child without grandchildren gets no List field and is closed by the
                        // later "},".
                        List<Auto_Car_Brand> obrand_List = objDB.Auto_Car_Brands.Where(c => c.Pid == first.Brand_ID).OrderBy(c => c.Rank).ToList();
                        if (obrand_List.Count > 0)
                        {
                            sb.Append(",\"List\":[");
                            foreach (Auto_Car_Brand ochesiBrand in obrand_List)
                            {
                                //厂商列表
                                if (ochesiBrand.IfMake != 0)
                                {//停售车型
                                    // A nonzero IfMake appends "(停售)" to the displayed name.
                                    sb.Append("{\"I\":" + ochesiBrand.Brand_ID + ",\"N\":\"" + ochesiBrand.Brand_Name + "(停售)\"");
                                }
                                else
                                {//未停售
                                    sb.Append("{\"I\":" + ochesiBrand.Brand_ID + ",\"N\":\"" + ochesiBrand.Brand_Name + "\"");
                                }
                                //车厂品牌汽车列表
                                List<Auto_Can_Shu> oshuju_List = objDB.Auto_CanShus.Where(c => c.Brand_ID == ochesiBrand.Brand_ID).OrderByDescending(c => c.Year).ToList();

                                // Cars are read newest Year first, then split in memory by
                                // If_Make, so both groups keep that order.
                                if (oshuju_List.Count > 0)
                                {
                                    List<Auto_Can_Shu> oshuju_List_1 = oshuju_List.Where(c => c.If_Make == true).ToList();
                                    sb.Append(",\"List\":[");
                                    if (oshuju_List_1.Count > 0)//在售车型
                                    {
                                        // The on-sale group always uses I 1 and ends with a comma,
                                        // which the stopped group follows or the else branch
                                        // removes.
                                        sb.Append("{\"I\":1,\"N\":\"在售车型\",");
                                        sb.Append("\"List\":[");
                                        foreach (Auto_Can_Shu shuju in oshuju_List_1)
                                        {
                                            sb.Append("{\"I\":" + shuju.Car_ID + ",\"N\":\"" + shuju.车型名称 + "\"},");
                                        }
                                        sb.Remove(sb.Length - 1, 1);
                                        sb.Append("]},");
                                    }
                                    List<Auto_Can_Shu> oshuju_List_2 = oshuju_List.Where(c => c.If_Make == false).ToList();
                                    if (oshuju_List_2.Count > 0)//停售车型
                                    {
                                        if (oshuju_List_2.Count > 0)//有停售车型
                                        {
                                            // The stopped group uses I 2 and comes last, so it
                                            // takes no trailing comma.
                                            sb.Append("{\"I\":2,\"N\":\"停售车型\",");
                                            sb.Append("\"List\":[");
                                            foreach (Auto_Can_Shu shuju in oshuju_List_2)
                                            {
                                                sb.Append("{\"I\":" + shuju.Car_ID + ",\"N\":\"" + shuju.车型名称 + "\"},");
                                            }
                                            sb.Remove(sb.Length - 1, 1);
                                            sb.Append("]}");                                        
                                        }
                                        
                                    }else{
                                        	// With no stopped cars, this drops the comma left
                                        	// after the on-sale group.
                                        	sb.Remove(sb.Length - 1, 1);
                                    }
                                    sb.Append("]},");
                                }
                                else
                                {//无子级车厂
                                    sb.Append("},");
                                }
                            }
                            sb.Remove(sb.Length - 1, 1);
                            sb.Append("]");
                        }
                        sb.Append("},");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("]},");
                }
            }
            // Drops the last character, which is the comma after the final top brand when at least
            // one was written; the closing "];" ends the script statement.
            sb.Remove(sb.Length - 1, 1);
            sb.Append("];");
            return sb.ToString();
        }
        /// <summary>
        /// Requires an exact pinyin match and Pid 1, and returns an empty list when nothing
        /// matches.
        /// </summary>
        public List<Auto_Car_Brand> Brand_Pin_Yin_PP(string Brand_Pin_Yin)
        {
            List<Auto_Car_Brand> olist = objDB.Auto_Car_Brands.Where(c => c.Brand_Pin_Yin == Brand_Pin_Yin && c.Pid == 1).ToList();
            return olist;
        }

        public int Get_All_Count()
        {
            return objDB.Auto_Car_Brands.Count();
        }

        /// <summary>
        /// Queues every model for insert and saves them all in one SaveChanges call. An empty list
        /// returns false, and any error from saving reaches the caller.
        /// </summary>
        public bool AddList(List<Auto_Car_Brand> list)
        {
            foreach (Auto_Car_Brand model in list)
            {
                objDB.Auto_Car_Brands.Add(model);
                objDB.Entry(model).State=System.Data.Entity.EntityState.Added;
            }
            if(objDB.SaveChanges()>0){
                return true;
            }
            return false;
            
        }

        public List<Auto_Car_Brand> Sele_pid_Brand_Pin_Yin()
        {
            // Uses the same Pid 1 filter as Brand_Pin_Yin_PP, without the pinyin match.
            List<Auto_Car_Brand> olist = objDB.Auto_Car_Brands.Where(c => c.Pid == 1).OrderBy(c=>c.Brand_Pin_Yin).ToList();
            return olist;
        }
    }
}
