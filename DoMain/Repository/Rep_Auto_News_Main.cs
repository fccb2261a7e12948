/*
 * Reads and changes Auto_News_Main rows by News_ID through this repository's context. Each write
 * ends in one SaveChanges and returns true only when that call reports a positive count. News_Html
 * is returned as text by Get_Str and replaced by Update. Pic_list reads the same field as a
 * comma-separated list of image paths and turns it into list-item markup.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
namespace DoMain.Repository
{
    /// <summary>
    /// Each repository instance owns its own Soltato_DB context, so entities loaded here are tracked
    /// only by this instance and are saved only through its SaveChanges.
    /// </summary>
    public class Rep_Auto_News_Main : IRep_Auto_News_Main
    {
        Soltato_DB objDB = new Soltato_DB();
        public Rep_Auto_News_Main() { }

        public bool Add(Models.Auto_News_Main main)
        {
            objDB.Auto_News_Mains.Add(main);
            objDB.Entry(main).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="cars_ID"></param>
        /// <returns></returns>
        public bool Dele_All(string[] cars_ID)
        {
            // Rows are staged inside the loop and saved together by the single call below.
            for (int i = 0; i < cars_ID.Length; i++)
            {
                // Entries equal to "" or "on" are skipped; any other entry must parse as an
                // integer, since Convert.ToInt32 throws on text such as "abc".
                if (cars_ID[i] != "" && cars_ID[i] != "on")
                {
                    int id = Convert.ToInt32(cars_ID[i]);
                    Auto_News_Main entity = objDB.Auto_News_Mains.Where(c => c.News_ID == id).FirstOrDefault();
                    if (entity != null)
                    {
                        objDB.Auto_News_Mains.Add(entity);
                        objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
                    }
                }
            }
            // Ids that match no row are passed over, so input like ["on", ""] or only unknown ids
            // stages nothing and returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public bool Update(Models.Auto_News_Main main)
        {
            Auto_News_Main entity = objDB.Auto_News_Mains.Where(c => c.News_ID == main.News_ID).FirstOrDefault();
            // Only News_Html is copied from the argument; every other column keeps its stored
            // value.
            entity.News_Html = main.News_Html;
            objDB.Auto_News_Mains.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public bool Dele(int news_ID)
        {
            Auto_News_Main entity = objDB.Auto_News_Mains.Where(c=>c.News_ID==news_ID).FirstOrDefault();
            objDB.Auto_News_Mains.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public Auto_News_Main Get_Entity(int news_ID)
        {
            Auto_News_Main entity = objDB.Auto_News_Mains.Where(c=>c.News_ID==news_ID).FirstOrDefault();
            return entity;
        }

        public string Get_Str(int news_ID)
        {
            Auto_News_Main entity = objDB.Auto_News_Mains.Where(c => c.News_ID == news_ID).FirstOrDefault();
            if (entity != null)
            {
                return entity.News_Html;
            }
            // A missing row yields an empty string rather than null.
            return "";
        }


        public string Pic_list(int News_ID)
        {
            Auto_News_Main entity = objDB.Auto_News_Mains.Where(ID=>ID.News_ID==News_ID).FirstOrDefault();
            string Str="";
            if(entity!=null)
            {
                string[] ListID=entity.News_Html.Split(',');
                for(int i=0;i<ListID.Length;i++)
                {
                    // Empty pieces are skipped but i still counts them, so "a.jpg,,b.jpg" produces
                    // ids m0 and m2; the same id is handed to Clear_photo.
                    if(ListID[i]!="")
                    {
                        string src = HttpUtility.HtmlAttributeEncode(ListID[i]);
                        // The path is JavaScript-string encoded for the single-quoted argument,
                        // then attribute encoded because the whole call sits inside a
                        // double-quoted onclick attribute.
                        string arg = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(ListID[i]));
                        Str+="<li id=m"+i+"><div class=\"photo_center\"><a href=\"#\"><img src=\""+src+"\" /></a></div><span onclick=\"Clear_photo('m"+i+"','"+arg+"');\"  class=\"l-icon-delete3\"></span></li>";
                    }
                }
            }
            return Str;
        }
    }
}
