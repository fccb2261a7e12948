/*
 * Defines plain data holders for news rows: an article's HTML body, its link to a company, and its
 * link to a car. They carry no behaviour or validation. Until set, ints read 0, strings read null
 * and CreateTime reads DateTime.MinValue.
 */
using System;
using System.Data.SqlClient;

namespace data_services_bll
{ 
    /// <summary>
    /// Pairs a row ID with the NewsID it belongs to and the stored HTML body of that article.
    /// </summary>
    public class AutoNewsMain
    {
        private int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        private int m_NewsID;
        public int NewsID
        {
            get { return m_NewsID; }
            set { m_NewsID = value; }
        }
        private string m_NewsHtml;
        public string NewsHtml
        {
            get { return m_NewsHtml; }
            set { m_NewsHtml = value; }
        }
    }
    /// <summary>
    /// Links one news article to one company by NewsID and CompanyID, with its own row ID and
    /// creation time.
    /// </summary>
    public class AutoNewsCompany
    {
        private int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        private int m_NewsID;
        public int NewsID
        {
            get { return m_NewsID; }
            set { m_NewsID = value; }
        }
        private int m_CompanyID;
        public int CompanyID
        {
            get { return m_CompanyID; }
            set { m_CompanyID = value; }
        }
        private DateTime m_CreateTime;
        public DateTime CreateTime
        {
            get { return m_CreateTime; }
            set { m_CreateTime = value; }
        }
    }
    /// <summary>
    /// Links a news article to a car (Auto_News_Car), with the news class and its parent class and
    /// the time the link was created.
    /// </summary>
    public class AutoNewsCar
    {
        /// <summary>
        /// Auto-properties with no backing-field logic, unlike the two classes above, but with the
        /// same default values when unset.
        /// </summary>
        public int NewsID { get; set; }
        public int CarID { get; set; }
        public int NewsClassID { get; set; }
        public int NewsClassPid { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
