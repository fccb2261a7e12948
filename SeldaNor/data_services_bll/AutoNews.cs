/*
 * Carries a set of values as a plain data object: each public property reads and writes its own
 * private backing field, with no validation, conversion or change tracking. Unset fields keep the
 * CLR defaults, so strings are null, ints are 0, bools are false and CreateTime is
 * DateTime.MinValue until assigned. The class opens no connection and runs no query itself; any
 * loading or saving is done by code that sets and reads these properties.
 */
using System;
using System.Data.SqlClient;

namespace data_services_bll
{
    /// <summary>
    /// Mutable with an implicit public parameterless constructor, so callers can fill it property
    /// by property or with an object initializer.
    /// </summary>
    public class AutoNews
    {
        /// <summary>
        /// NewsID is an int defaulting to 0, so an unassigned instance cannot be told apart from
        /// one whose id was explicitly set to 0.
        /// </summary>
        private int m_NewsID;

        public int NewsID
        {
            get { return m_NewsID; }
            set { m_NewsID = value; }
        }
        private string m_ItemNameChang;

        /// <summary>
        /// ItemNameChang
        /// </summary>
        public string ItemNameChang
        {
            get { return m_ItemNameChang; }
            set { m_ItemNameChang = value; }
        }

        private string m_ItemNameDuan;

        /// <summary>
        /// ItemNameDuan
        /// </summary>
        public string ItemNameDuan
        {
            get { return m_ItemNameDuan; }
            set { m_ItemNameDuan = value; }
        }

        private string m_ItemColor;

        /// <summary>
        /// ItemColor
        /// </summary>
        public string ItemColor
        {
            get { return m_ItemColor; }
            set { m_ItemColor = value; }
        }

        private string m_AuthorName;

        /// <summary>
        /// AuthorName
        /// </summary>
        public string AuthorName
        {
            get { return m_AuthorName; }
            set { m_AuthorName = value; }
        }

        private string m_SourceItem;

        /// <summary>
        /// SourceItem
        /// </summary>
        public string SourceItem
        {
            get { return m_SourceItem; }
            set { m_SourceItem = value; }
        }

        private string m_LinkUrl;

        /// <summary>
        /// LinkUrl
        /// </summary>
        public string LinkUrl
        {
            get { return m_LinkUrl; }
            set { m_LinkUrl = value; }
        }

        /// <summary>
        /// DateTime is a value type, so CreateTime is never null; an unassigned value reads as
        /// DateTime.MinValue rather than as missing.
        /// </summary>
        private DateTime m_CreateTime;

        /// <summary>
        /// CreateTime
        /// </summary>
        public DateTime CreateTime
        {
            get { return m_CreateTime; }
            set { m_CreateTime = value; }
        }

        private string m_PicPath;

        /// <summary>
        /// PicPath
        /// </summary>
        public string PicPath
        {
            get { return m_PicPath; }
            set { m_PicPath = value; }
        }

        /// <summary>
        /// ZhuanTiID and CityID are kept as strings, unlike the int ids, so they may hold null or
        /// any text and no numeric check is made here.
        /// </summary>
        private string m_ZhuanTiID;

        /// <summary>
        /// ZhuanTiID
        /// </summary>
        public string ZhuanTiID
        {
            get { return m_ZhuanTiID; }
            set { m_ZhuanTiID = value; }
        }

        /// <summary>
        /// NewsClassID and NewsClassPid are separate ints with no link enforced between them;
        /// setting one does not change the other.
        /// </summary>
        private int m_NewsClassID;

        /// <summary>
        /// NewsClassID
        /// </summary>
        public int NewsClassID
        {
            get { return m_NewsClassID; }
            set { m_NewsClassID = value; }
        }

        /// <summary>
        /// IfPost, IfGood, IfLink and IfGuDing are plain bools defaulting to false, and each is set
        /// independently of every other property.
        /// </summary>
        private bool m_IfPost;

        /// <summary>
        /// IfPost
        /// </summary>
        public bool IfPost
        {
            get { return m_IfPost; }
            set { m_IfPost = value; }
        }

        private bool m_IfGood;

        /// <summary>
        /// IfGood
        /// </summary>
        public bool IfGood
        {
            get { return m_IfGood; }
            set { m_IfGood = value; }
        }

        /// <summary>
        /// Views accepts any int, including negatives; a caller incrementing it past int.MaxValue
        /// wraps around in an unchecked context.
        /// </summary>
        private int m_Views;

        /// <summary>
        /// Views
        /// </summary>
        public int Views
        {
            get { return m_Views; }
            set { m_Views = value; }
        }
        private string m_CityID;

        /// <summary>
        /// CityID
        /// </summary>
        public string CityID
        {
            get { return m_CityID; }
            set { m_CityID = value; }
        }
        private string m_MemoSum;

        /// <summary>
        /// MemoSum
        /// </summary>
        public string MemoSum
        {
            get { return m_MemoSum; }
            set { m_MemoSum = value; }
        }
        private string m_NewsKey;

        /// <summary>
        /// NewsKey
        /// </summary>
        public string NewsKey
        {
            get { return m_NewsKey; }
            set { m_NewsKey = value; }
        }

        /// <summary>
        /// Link and LinkUrl are two independent string fields; the setters store the reference as
        /// given and do not trim or validate it.
        /// </summary>
        private string m_Link;

        /// <summary>
        /// Link
        /// </summary>
        public string Link
        {
            get { return m_Link; }
            set { m_Link = value; }
        }

        /// <summary>
        /// Nothing ties IfLink to the Link or LinkUrl strings, so IfLink can be true while both are
        /// null.
        /// </summary>
        private bool m_IfLink;

        /// <summary>
        /// IfLink
        /// </summary>
        public bool IfLink
        {
            get { return m_IfLink; }
            set { m_IfLink = value; }
        }
        private string m_NewsType;

        /// <summary>
        /// NewsType
        /// </summary>
        public string NewsType
        {
            get { return m_NewsType; }
            set { m_NewsType = value; }
        }
        /// <summary>
        /// UserID defaults to 0 like the other int fields; nothing here checks that it matches any
        /// existing record.
        /// </summary>
        private int m_UserID;

        /// <summary>
        /// UserID
        /// </summary>
        public int UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
        
        private bool m_IfGuDing;

        /// <summary>
        /// IfGuDing
        /// </summary>
        public bool IfGuDing
        {
            get { return m_IfGuDing; }
            set { m_IfGuDing = value; }
        }
        /// <summary>
        /// Rank accepts any int, zero and negatives included, since the class applies no range.
        /// </summary>
        private int m_Rank;

        /// <summary>
        /// Rank
        /// </summary>
        public int Rank
        {
            get { return m_Rank; }
            set { m_Rank = value; }
        }
        private int m_NewsClassPid;

        /// <summary>
        /// NewsClassPid
        /// </summary>
        public int NewsClassPid
        {
            get { return m_NewsClassPid; }
            set { m_NewsClassPid = value; }
        }
    }
}
