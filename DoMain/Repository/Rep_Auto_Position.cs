/*
 * Reads and writes ad position records through one Soltato_DB context created with the repository,
 * and builds the admin-screen pieces around them: dropdown item lists, a hand-built JSON listing
 * with a page count, and checkbox HTML lists. Add, Update and Dele each save at once and report
 * success when SaveChanges affects at least one row. Among the SelectListItem helpers only the
 * template list reads the database; the others build fixed two-option choices with one item
 * preselected. Because the context lives as long as the repository, entities loaded by one call
 * stay tracked for later calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;
using System.Web.Mvc;
using System.Data;
using System.Data.Entity;
namespace DoMain.Repository
{
    public class Rep_Auto_Position : IRep_Auto_Position
    {        
        /// <summary>
        /// Shared by every method of this instance, so tracked entities and pending state carry
        /// over between calls.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        //add 2014年4月28日14:46:32
        public bool Add(Auto_Position p)
        {
            // Add already marks the entity Added, and setting the state again keeps it Added;
            // SaveChanges returns the affected row count, so anything above zero means the insert
            // went through.
            objDB.Auto_Positions.Add(p);
            objDB.Entry(p).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 绑定模板页面类
        /// </summary>
        /// <param name="template_ID">NewsList广告中模板类</param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Postition_Selected_By_ID(int template_ID)
        {
            // Lists every template record, not just the matching one; the item whose Template_ID
            // equals template_ID is preselected, and if none matches the list comes back with
            // nothing selected.
            List<SelectListItem> li = new List<SelectListItem>();
            IQueryable<Auto_Template_Special> p = objDB.Auto_Template_Specials;
            foreach (var item in p)
            {
                if (item.Template_ID == template_ID)
                {
                    SelectListItem i = new SelectListItem();
                    i.Selected = true;
                    i.Text = item.Template_Name;
                    i.Value = item.Template_ID.ToString();
                    li.Add(i);
                }
                else
                {
                    SelectListItem i = new SelectListItem();
                    i.Text = item.Template_Name;
                    i.Value = item.Template_ID.ToString();
                    li.Add(i);                    
                }          
            }
            return li;
        }
        //修改2014年4月28日14:46:26
        public bool Update(Auto_Position p)
        {
            // Loads the stored row by key and copies only Is_Position, Position_Name and
            // Position_NO onto it, so every other column keeps its stored value.
            Auto_Position model = objDB.Auto_Positions.Where(ID => ID.Position_ID == p.Position_ID).FirstOrDefault();
            model.Is_Position=p.Is_Position;
            model.Position_Name=p.Position_Name;
            model.Position_NO=p.Position_NO;
            objDB.Auto_Positions.Add(model);
            // After Add has marked the tracked entity Added, setting Modified turns the save into
            // an UPDATE of all its columns rather than an INSERT.
            objDB.Entry(model).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        //dele add 2014年4月28日14:46:22
        public bool Dele(int Position_ID)
        {
            // Deletes without loading the row: a new entity carrying only the key is attached and
            // marked Deleted, so SaveChanges issues a DELETE by Position_ID.
            Auto_Position model = new Auto_Position();
            model.Position_ID = Position_ID;
            objDB.Auto_Positions.Add(model);
            objDB.Entry(model).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 普天下查询所有的显示广告位置的合集
        /// </summary>
        /// <returns></returns>
        public string Sele_Position_Admin()
        {
            // Builds JSON text by string concatenation rather than a serializer; every record
            // carries the total count, a fixed NO of 0 and the page count for pages of 15.
            var listPosition = objDB.Auto_Positions.OrderBy(c => c.Position_ID);
            int count=listPosition.Count();
            string jsonPosition="";
            if (count > 0)
            {
                string Is_Position;
                jsonPosition = "[";
                // Rounds count/15 up: for 31 rows 31/15 is 2.07, Convert.ToInt32 gives 2, and
                // since 2.07 > 2 the page count becomes 3; for 29 rows 1.93 already rounds to 2,
                // and for 30 rows it stays 2.
                double temp = Convert.ToDouble(count) / 15;
                int temp2 = Convert.ToInt32(temp);
                if (temp > temp2)
                {
                    temp2++;
                }
                foreach (var item in listPosition)
                {
                    // Is_Position is sent as the text 是 (yes) or 否 (no) rather than a boolean.
                    if (item.Is_Position)
                    {
                        Is_Position = "是";
                    }
                    else
                    {
                        Is_Position = "否";
                    }
                    jsonPosition += "{\"Position_ID\":\"" + item.Position_ID + "\",\"Position_Name\":\"" + item.Position_Name + "\",\"Position_NO\":\"" + item.Position_NO
                        + "\",\"Is_Position\":\"" + Is_Position
                        + "\",\"count\":\"" + count + "\",\"NO\":\"0\",\"pagecount\":\"" + temp2 + "\"},";

                }
                // Drops the comma left after the last object before closing the array.
                jsonPosition = jsonPosition.Substring(0, jsonPosition.Length - 1);
                jsonPosition += "]";
            }
            else
            {
                // With no rows the caller still gets a one-element array whose pagecount is 0.
                jsonPosition = "[{\"pagecount\":\"0\"}]";
            }
            return jsonPosition;
        }

        /// <summary>
        /// 根据广告位置编号 查出广告位置的类
        /// </summary>
        /// <param name="position_ID">广告位置的编号</param>
        /// <returns>广告位置的类</returns>
        public Auto_Position Sele_Position_by_ID(int position_ID)
        {
            var p = objDB.Auto_Positions.Where(c => c.Position_ID == position_ID);
            // First throws if no position has that ID, so callers get an exception rather than
            // null.
            return p.First();
        }
        /// <summary>
        /// 广告状态及选中状态
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_Is_Position(bool if_post)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            if (if_post)
            {
                // Both branches list the same two options, with 是 as value 0 and 否 as value 1;
                // only the order changes, with the current state listed first and selected.
                SelectListItem s1 = new SelectListItem();
                s1.Text = "是";
                s1.Value = "0";
                s1.Selected = true;
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "否";
                s2.Value = "1";
                li.Add(s2);
            }
            else
            {
                SelectListItem s1 = new SelectListItem();
                s1.Selected = true;
                s1.Text = "否";
                s1.Value = "1";
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "是";
                s2.Value = "0";
                li.Add(s2);
            }
            return li;
        }


        /// <summary>
        /// 新闻是否发布
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_Is_Post(bool if_post)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            if (if_post)
            {
                // Unlike the position helper, the order stays fixed here: direct publish (value 1)
                // then send for review (value 0), and if_post only decides which one is selected.
                SelectListItem s1 = new SelectListItem();
                s1.Text = "直接发布";
                s1.Value = "1";
                s1.Selected = true;
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "送审";
                s2.Value = "0";
                li.Add(s2);
            }
            else
            {
                SelectListItem s1 = new SelectListItem();
                s1.Text = "直接发布";
                s1.Value = "1";
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "送审";
                s2.Value = "0";
                s2.Selected = true;
                li.Add(s2);
            }
            return li;
        }

        /// <summary>
        /// 所有广告
        /// </summary>
        /// <returns></returns>
        public string Sele_Position_All()
        {
            string strAll = "<ul>";
            // Only positions with Is_Position true become checkboxes, each using the position ID
            // as its id and the HTML-encoded name as its label.
            var All = objDB.Auto_Positions.Where(c => c.Is_Position == true).Select(c => new { c.Position_ID, c.Position_Name });
            foreach (var item in All)
            {
                strAll += "<li><input  type=\"checkbox\" class=\"radio_style\" id=\"" + item.Position_ID +
                        "\" name=\"position\" />" + System.Web.HttpUtility.HtmlEncode(item.Position_Name)+"</li>";
            }
            strAll += "</ul>";
            return strAll;
        }


        /// <summary>
        /// 选中的位置
        /// </summary>
        /// <returns></returns>
        public string Sele_Position_Selected(string position_ID)
        {
            // position_ID is a comma-separated list of IDs, and each position's decimal ID text is
            // compared with these pieces exactly, so an entry with spaces around it will not
            // match.
            string[] strSelected = position_ID.Split(',');
            string strAll = "<ul>";
            var All = objDB.Auto_Positions.Where(c => c.Is_Position == true).Select(c => new { c.Position_ID, c.Position_Name });
            foreach (var item in All)
            {
                strAll += "<li><input  type=\"checkbox\" class=\"radio_style\" id=\"" + item.Position_ID + "\"";
                // Stops at the first match so the checked attribute is added at most once per
                // checkbox.
                foreach (var items in strSelected)
                {
                    if (items == item.Position_ID.ToString())
                    {
                        strAll += "checked='checked'";
                        break;
                    }
                }
                strAll += " />" + System.Web.HttpUtility.HtmlEncode(item.Position_Name)+"</li>";
            }
            strAll += "</ul>";
            return strAll;
        }

        /// <summary>
        /// 联系我们是否回复
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_Is_Reply(bool if_reply)
        {
            List<SelectListItem> li = new List<SelectListItem>();
            if (if_reply)
            {
                // Value 1 means replied and 2 means unhandled; the order is fixed and if_reply
                // only picks which one is selected.
                SelectListItem s1 = new SelectListItem();
                s1.Text = "已回复";
                s1.Value = "1";
                s1.Selected = true;
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "未处理";
                s2.Value = "2";
                li.Add(s2);
            }
            else
            {
                SelectListItem s1 = new SelectListItem();
                s1.Text = "已回复";
                s1.Value = "1";
                li.Add(s1);
                SelectListItem s2 = new SelectListItem();
                s2.Text = "未处理";
                s2.Selected = true;
                s2.Value = "2";
                li.Add(s2);
            }
            return li;
        }
    }
}
