/*
 * Builds brand data for several pages from the shared objDB context. Two methods return filtered
 * lists of Auto_Car_Brand sorted by Rank. The others return HTML strings, mostly a select with id
 * and name "Pid" that opens with an empty-valued placeholder option. In those selects, parent
 * brands become optgroups holding child rows (Pid equal to the parent's ID), and a child is shown
 * only if its ID appears in a stored comma-separated list. Each method stands alone, keeps no
 * state between calls and needs no call order.
 */
namespace DoMain.Repository {
    using System.Collections.Generic;
    using System.Linq;
    using DoMain.Models;
    using System.Web.UI;
    using System.Text;
    using System.IO;
    using DoMain.DB_Context;
    using DoMain.IRepository;

    /// <summary>
    /// Rep_Auto_Car_Brand 的摘要说明
    /// </summary>
    public partial class Rep_Auto_Car_Brand : IRep_Auto_Car_Brand {
        public List<Auto_Car_Brand> Sele_Brand_Price(double begin_price, double end_price) {
            // Both price bounds are inclusive, so begin 10 and end 20 keep rows priced exactly 10
            // or 20; if begin is above end the list is empty. Results are sorted by ascending
            // Rank.
            List<Auto_Car_Brand> dt = (from c in objDB.Auto_Car_Brands where c.Brand_Type == 2 && c.IfMake == 0 && c.Factory_Min_Price >= begin_price && c.Factory_Min_Price <= end_price orderby c.Rank select c).ToList();
            return dt;
        }
        /// <summary>
        /// 查询按权重排序
        /// </summary>
        /// <param name="count"></param>
        /// <param name="grade"></param>
        /// <returns></returns>
        public List<Auto_Car_Brand> Sele_Hot_Brand_Orderby_Rank(int count, int grade) {
            // Take runs after the orderby, so it keeps the count rows with the lowest Rank; a
            // count of 0 returns an empty list. grade is matched against Brand_Type.
            List<Auto_Car_Brand> dt = (from c in objDB.Auto_Car_Brands where c.Brand_Type == grade && c.If_Good == 0 orderby c.Rank select c).Take(count).ToList();
            return dt;
        }
        /// <summary>
        /// 企业信息页--所有品牌
        /// </summary>
        public string Sele_Company_Brand(int user_ID) {
            // HtmlTextWriter buffers everything into strwrite, and the result is read back through
            // InnerWriter at the end.
            StringWriter strwrite = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(strwrite);

            Auto_Company_Info dt = objDB.Auto_Company_Infos.FirstOrDefault(c => c.User_ID == user_ID);
            // AddAttribute only queues attributes, and the next RenderBeginTag consumes them, so
            // all three land on the select and must be added before it is opened.
            hr.AddAttribute(HtmlTextWriterAttribute.Id, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Name, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Style, "width:150px; font-size:12px; color:#666;");
            hr.RenderBeginTag(HtmlTextWriterTag.Select);
            // The placeholder's empty value means choosing it posts an empty Pid.
            hr.AddAttribute(HtmlTextWriterAttribute.Value, "");
            hr.RenderBeginTag(HtmlTextWriterTag.Option);
            hr.WriteEncodedText("≡ 请选择品牌 ≡");
            hr.RenderEndTag();

            // Both lists must be non-empty; when either one is missing, only the placeholder
            // option is written. A user with no company record also gets only the placeholder
            // option.
            if(dt != null && dt.Brand != "" && dt.Brand != null && dt.Car != "" && dt.Car != null) {
                // Brand holds parent brand IDs and Car holds child IDs. For example "3,7," splits
                // into "3", "7" and "", and the empty piece is skipped by the check below.
                string[] brandn = dt.Brand.Split(',');
                string[] carn = dt.Car.Split(',');
                for(int i = 0; i < brandn.Length; i++) {
                    if(brandn[i] != "") {
                        // WriteBeginTag writes only "<optgroup" with no closing bracket, so the
                        // label attribute can be appended before TagRightChar closes the tag. The
                        // writer's tag stack does not track this element, so its end tag is
                        // written by hand.
                        hr.WriteBeginTag("optgroup");
                        // Convert.ToInt32 throws FormatException on a non-numeric piece, which
                        // aborts the whole render.
                        int ID = System.Convert.ToInt32(brandn[i]);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.FirstOrDefault(c => c.Brand_ID == ID);
                        hr.WriteAttribute("label", brand.Brand_Name);
                        hr.Write(HtmlTextWriter.TagRightChar);//关闭optgroup
                        // Children are read in database order with no sort, so options follow that
                        // order and not the order of Car.
                        List<Auto_Car_Brand> list = objDB.Auto_Car_Brands.Where(c => c.Pid == ID).ToList();

                        // Each child is checked against every Car entry. The break stops after the
                        // first match, so Car "12,15,12" still gives child 12 only one option.
                        foreach(Auto_Car_Brand dr in list) {
                            for(int j = 0; j < carn.Length; j++) {
                                // The empty-string test runs first, and && stops before Convert
                                // sees an empty piece.
                                if(carn[j] != "" && dr.Brand_ID == System.Convert.ToInt32(carn[j])) {
                                    hr.AddAttribute(HtmlTextWriterAttribute.Value, carn[j]);
                                    hr.RenderBeginTag(HtmlTextWriterTag.Option);
                                    hr.WriteEncodedText(dr.Brand_Name);
                                    hr.RenderEndTag();
                                    break;
                                }
                            }
                        }
                    }
                    hr.WriteEndTag("optgroup");
                }
            }

            // The optgroups were written manually, so the only open tag left on the stack is the
            // select, and this call closes it.
            hr.RenderEndTag();
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 车型管理页--所有品牌
        /// </summary>
        public string Sele_Car_Tg_Brand(int Tg_ID) {
            // Lists a flat set of brands, with no optgroups, taken from the Auto_Car_Tg row that
            // matches Tg_ID.
            StringWriter strwrite = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(strwrite);
            // Brand_ID on this row is a comma-separated string of brand IDs, not a number.
            Auto_Car_Tg u = objDB.Auto_Car_Tgs.FirstOrDefault(c => c.Tg_ID == Tg_ID);
            hr.AddAttribute(HtmlTextWriterAttribute.Id, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Name, "Pid");
            // The select is sized by the w150 class here rather than by an inline style.
            hr.AddAttribute(HtmlTextWriterAttribute.Class, "w150");
            hr.RenderBeginTag(HtmlTextWriterTag.Select);
            hr.AddAttribute(HtmlTextWriterAttribute.Value, "");
            hr.RenderBeginTag(HtmlTextWriterTag.Option);
            hr.WriteEncodedText("≡ 请选择车型 ≡");
            hr.RenderEndTag();

            // A Tg_ID that matches nothing leaves only the placeholder option.
            if(u != null && u.Brand_ID != "" && u.Brand_ID != null) {
                // Options follow the order of the string, and nothing removes duplicates, so "5,5"
                // writes two options for brand 5.
                string[] brandn = u.Brand_ID.Split(',');
                for(int i = 0; i < brandn.Length; i++) {
                    if(brandn[i] != "") {
                        int ID = System.Convert.ToInt32(brandn[i]);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.FirstOrDefault(c => c.Brand_ID == ID);
                        // The option value is the split text itself, so "5" gives value="5".
                        hr.AddAttribute(HtmlTextWriterAttribute.Value, brandn[i]);
                        hr.RenderBeginTag(HtmlTextWriterTag.Option);
                        hr.WriteEncodedText(brand.Brand_Name);
                        hr.RenderEndTag();
                    }
                }
            }

            hr.RenderEndTag();
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 司机与车管理--所有品牌
        /// </summary>
        public string Sele_driver_Brand(int user_ID) {
            // Builds the same grouped select as Sele_Company_Brand from the user's company record,
            // but puts no style attribute on the select.
            StringWriter strwrite = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(strwrite);

            Auto_Company_Info dt = objDB.Auto_Company_Infos.FirstOrDefault(c => c.User_ID == user_ID);
            hr.AddAttribute(HtmlTextWriterAttribute.Id, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Name, "Pid");
            hr.RenderBeginTag(HtmlTextWriterTag.Select);
            hr.AddAttribute(HtmlTextWriterAttribute.Value, "");
            hr.RenderBeginTag(HtmlTextWriterTag.Option);
            hr.WriteEncodedText("≡ 请选择品牌 ≡");
            hr.RenderEndTag();

            if(dt != null && dt.Brand != "" && dt.Brand != null && dt.Car != "" && dt.Car != null) {
                string[] brandn = dt.Brand.Split(',');
                string[] carn = dt.Car.Split(',');
                for(int i = 0; i < brandn.Length; i++) {
                    if(brandn[i] != "") {
                        hr.WriteBeginTag("optgroup");
                        int ID = System.Convert.ToInt32(brandn[i]);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.FirstOrDefault(c => c.Brand_ID == ID);
                        hr.WriteAttribute("label", brand.Brand_Name);
                        hr.Write(HtmlTextWriter.TagRightChar);//关闭optgroup
                        List<Auto_Car_Brand> list = objDB.Auto_Car_Brands.Where(c => c.Pid == ID).ToList();

                        foreach(Auto_Car_Brand dr in list) {
                            for(int j = 0; j < carn.Length; j++) {
                                if(carn[j] != "" && dr.Brand_ID == System.Convert.ToInt32(carn[j])) {
                                    hr.AddAttribute(HtmlTextWriterAttribute.Value, carn[j]);
                                    hr.RenderBeginTag(HtmlTextWriterTag.Option);
                                    hr.WriteEncodedText(dr.Brand_Name);
                                    hr.RenderEndTag();
                                    break;
                                }
                            }
                        }
                    }
                    hr.WriteEndTag("optgroup");
                }
            }

            hr.RenderEndTag();
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 司机与车管理--所有品牌selected true
        /// </summary>
        public string Sele_driver_Brand_selected(int user_ID, int carID) {
            // Builds the same grouped select as Sele_driver_Brand and also preselects the option
            // whose Brand_ID equals carID.
            StringWriter strwrite = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(strwrite);

            Auto_Company_Info dt = objDB.Auto_Company_Infos.FirstOrDefault(c => c.User_ID == user_ID);
            hr.AddAttribute(HtmlTextWriterAttribute.Id, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Name, "Pid");
            hr.RenderBeginTag(HtmlTextWriterTag.Select);
            hr.AddAttribute(HtmlTextWriterAttribute.Value, "");
            hr.RenderBeginTag(HtmlTextWriterTag.Option);
            hr.WriteEncodedText("≡ 请选择品牌 ≡");
            hr.RenderEndTag();

            if(dt != null && dt.Brand != "" && dt.Brand != null && dt.Car != "" && dt.Car != null) {
                string[] brandn = dt.Brand.Split(',');
                string[] carn = dt.Car.Split(',');
                for(int i = 0; i < brandn.Length; i++) {
                    if(brandn[i] != "") {
                        hr.WriteBeginTag("optgroup");
                        int ID = System.Convert.ToInt32(brandn[i]);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.FirstOrDefault(c => c.Brand_ID == ID);
                        hr.WriteAttribute("label", brand.Brand_Name);
                        hr.Write(HtmlTextWriter.TagRightChar);//关闭optgroup
                        List<Auto_Car_Brand> list = objDB.Auto_Car_Brands.Where(c => c.Pid == ID).ToList();

                        foreach(Auto_Car_Brand dr in list) {
                            for(int j = 0; j < carn.Length; j++) {
                                if(carn[j] != "" && dr.Brand_ID == System.Convert.ToInt32(carn[j])) {
                                    // Selected is queued together with Value, so both attach to
                                    // the option rendered next. For example, with Car "12,15" and
                                    // carID 15, option 15 gets selected="true". A carID that
                                    // matches no listed child leaves the placeholder as the
                                    // default.
                                    if(dr.Brand_ID == carID)
                                        hr.AddAttribute(HtmlTextWriterAttribute.Selected, "true");
                                    hr.AddAttribute(HtmlTextWriterAttribute.Value, carn[j]);
                                    hr.RenderBeginTag(HtmlTextWriterTag.Option);
                                    hr.WriteEncodedText(dr.Brand_Name);
                                    hr.RenderEndTag();
                                    break;
                                }
                            }
                        }
                    }
                    hr.WriteEndTag("optgroup");
                }
            }

            hr.RenderEndTag();
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 托管页面--所有品牌
        /// </summary>
        public string Sele_tg_Brand(string strBrand) {
            // Parent brand IDs come straight from strBrand rather than from a stored record, and
            // the allow-list of children comes from Auto_I_Tg_Cars.
            StringWriter sw = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(sw);
            hr.AddAttribute(HtmlTextWriterAttribute.Id, "Pid");
            hr.AddAttribute(HtmlTextWriterAttribute.Name, "Pid");
            hr.RenderBeginTag(HtmlTextWriterTag.Select);
            hr.AddAttribute(HtmlTextWriterAttribute.Value, "");
            hr.RenderBeginTag(HtmlTextWriterTag.Option);
            hr.WriteEncodedText("≡ 请选择品牌 ≡");
            hr.RenderEndTag();

            string[] brandn = strBrand.Split(',');
            for(int i = 0; i < brandn.Length; i++) {
                if(brandn[i] != "") {
                    int brandid = System.Convert.ToInt32(brandn[i].ToString());
                    // Rows whose Pid2 equals this parent's ID, sorted by Rank, serve as the
                    // allow-list for its children here in place of a Car string.
                    List<Auto_I_Tg_Car> listmap = (from c in objDB.Auto_I_Tg_Cars where c.Pid2 == brandid orderby c.Rank select c).ToList();
                    if(brandn[i] != "") {
                        hr.WriteBeginTag("optgroup");
                        int ID = System.Convert.ToInt32(brandn[i]);
                        Auto_Car_Brand brand = objDB.Auto_Car_Brands.FirstOrDefault(c => c.Brand_ID == ID);
                        hr.WriteAttribute("label", brand.Brand_Name);
                        hr.Write(HtmlTextWriter.TagRightChar);//关闭optgroup
                        List<Auto_Car_Brand> list = objDB.Auto_Car_Brands.Where(c => c.Pid == ID).ToList();

                        // A child gets an option when any listmap row has the same Brand_ID. The
                        // value written comes from that row, so it equals the child's own ID.
                        foreach(Auto_Car_Brand dr in list) {
                            for(int j = 0; j < listmap.Count; j++) {
                                if(listmap[j].Brand_ID.ToString() != "") {
                                    if(dr.Brand_ID == System.Convert.ToInt32(listmap[j].Brand_ID.ToString())) {
                                        hr.AddAttribute(HtmlTextWriterAttribute.Value, listmap[j].Brand_ID.ToString());
                                        hr.RenderBeginTag(HtmlTextWriterTag.Option);
                                        hr.WriteEncodedText(dr.Brand_Name);
                                        hr.RenderEndTag();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    hr.WriteEndTag("optgroup");
                }
            }
            hr.RenderEndTag();
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 添加经纪人
        /// </summary>
        /// <returns></returns>
        public string Sele_Brand_Check() {
            // Writes li elements, each holding a checkbox, for every brand with Brand_Type 1. The
            // output has no select or other wrapper.
            StringWriter strwrite = new StringWriter();
            HtmlTextWriter hr = new HtmlTextWriter(strwrite);
            // Rows are sorted by Brand_Pin_Yin first, with Rank used only to break ties, and only
            // ID and name are fetched. The query runs when the foreach enumerates it.
            var dt = (from c in objDB.Auto_Car_Brands where c.Brand_Type == 1 orderby c.Brand_Pin_Yin, c.Rank select new { c.Brand_ID, c.Brand_Name });
            foreach(var dr in dt) {
                hr.RenderBeginTag(HtmlTextWriterTag.Li);
                // These attributes are queued after the li is opened, so they attach to the input
                // rendered next: name is the brand name and value is its Brand_ID.
                hr.AddAttribute(HtmlTextWriterAttribute.Name, dr.Brand_Name);
                hr.AddAttribute(HtmlTextWriterAttribute.Value, dr.Brand_ID.ToString());
                hr.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                hr.RenderBeginTag(HtmlTextWriterTag.Input);
                hr.WriteEncodedText(dr.Brand_Name);
                hr.RenderEndTag();
            }
            return hr.InnerWriter.ToString();
        }
        /// <summary>
        /// 房车车型-第三方
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_Brand_Third_html(int brand_ID) {
            // Builds markup with a StringBuilder and descends two levels below brand_ID. Its
            // children become optgroups and its grandchildren become options, both sorted by Rank.
            // The result has no select and no placeholder, and a brand_ID with no children returns
            // an empty string.
            StringBuilder hr = new StringBuilder();
            var en = (from c in objDB.Auto_Car_Brands where c.Pid == brand_ID orderby c.Rank select new { c.Brand_Name, c.Brand_Pin_Yin, c.Brand_ID }).AsQueryable();
            foreach(var b in en) {
                hr.Append("<optgroup label=" + b.Brand_Name + ">");
                // A separate query runs for each child group, so the number of queries grows with
                // the number of children.
                var dt = (from g in objDB.Auto_Car_Brands where g.Pid == b.Brand_ID orderby g.Rank select new { g.Brand_Name, g.Brand_Pin_Yin, g.Brand_ID }).AsQueryable();
                foreach(var dr in dt) {
                    // Option values are wrapped in single quotes, so brand ID 42 gives value='42'.
                    hr.Append("<option  value='" + dr.Brand_ID + "'>" + dr.Brand_Name + "</option>");
                }
                hr.Append("</optgroup>");
            }
            return hr.ToString();
        }
    }
}
