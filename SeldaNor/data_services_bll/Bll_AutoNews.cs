/*
 * Writes one news article, or one of its linked rows (car, company, body HTML), into SQL Server
 * with a parameterized INSERT per call. Each insert comes as a pair of overloads: one runs on an
 * open connection and optional transaction supplied by the caller, so several inserts can share
 * one unit of work, and the other opens its own connection from a connection string and delegates
 * to the first. The news row can be written with a caller-chosen key (insertnews) or with a
 * database-generated key that is handed back as text (insertnews2). The three link inserts each
 * take that NewsID. No state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
namespace data_services_bll
{
	/// <summary>
	/// Holds no fields and only static methods, so calls share nothing except the connection and
	/// transaction the caller passes in.
	/// </summary>
	public class Bll_AutoNews
	{
		/// <summary>
		/// Inserts one Auto_News row keeping the caller's NewsID. Runs on the given open
		/// connection; ac may be null, and when it is not it must belong to conn. Nothing is
		/// committed or closed here, so the caller owns both.
		/// </summary>
		public static void insertnews(AutoNews m_AutoNews, SqlConnection conn, SqlTransaction ac)
        {

            // News_ID is written explicitly, so IDENTITY_INSERT is switched on for this batch and
            // off again at its end; callers must supply an ID that is not already in the table. If
            // the insert fails, the off statement in the same batch does not run.
            SqlCommand cmd = new SqlCommand("set IDENTITY_INSERT Auto_News on" + @"
insert into [Auto_News]([News_ID],[Item_Name_Chang],[Item_Name_Duan],[Item_Color],[Author_Name],[Source_Item],[Link_Url],[Create_Time],[Pic_Path],[Zhuan_Ti_ID],[News_Class_ID],[If_Post],[If_Good],[Views],[City_ID],[Memo_Sum],[News_Key],[Link],[If_Link],[News_type],[User_ID],[If_Gu_Ding],[Rank],[News_Class_Pid]) values(@NewsID,@ItemNameChang,@ItemNameDuan,@ItemColor,@AuthorName,@SourceItem,@LinkUrl,@CreateTime,@PicPath,@ZhuanTiID,@NewsClassID,@IfPost,@IfGood,@Views,@CityID,@MemoSum,@NewsKey,@Link,@IfLink,@NewsType,@UserID,@IfGuDing,@Rank,@NewsClassPid)
set IDENTITY_INSERT Auto_News off", conn, ac);
		    // A ten-minute timeout, raised from the 30-second default; the same command may wait
		    // on locks held by the caller's transaction.
		    cmd.CommandTimeout = 600;

            // SqlClient binds these parameters by name, so the order they are added in does not
            // matter, but each name must match its placeholder in the SQL text exactly or the
            // command fails.
            SqlParameter parameterNewsID = new SqlParameter("@NewsID", m_AutoNews.NewsID);
			parameterNewsID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsID);
			
            // DbType.String is sent as nvarchar, so Unicode text such as Chinese titles keeps its
            // characters; setting DbType after the constructor overrides the type inferred from
            // the value.
            SqlParameter parameterItemNameChang = new SqlParameter("@ItemNameChang", m_AutoNews.ItemNameChang);
			parameterItemNameChang.DbType = DbType.String;
			// Null strings must become DBNull.Value, because a SqlParameter whose Value is null is
			// not sent at all and the command fails for a missing parameter.
			if (m_AutoNews.ItemNameChang == null) {
			parameterItemNameChang.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemNameChang);
			
            SqlParameter parameterItemNameDuan = new SqlParameter("@ItemNameDuan", m_AutoNews.ItemNameDuan);
			parameterItemNameDuan.DbType = DbType.String;
			if (m_AutoNews.ItemNameDuan == null) {
			parameterItemNameDuan.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemNameDuan);
			
            SqlParameter parameterItemColor = new SqlParameter("@ItemColor", m_AutoNews.ItemColor);
			parameterItemColor.DbType = DbType.String;
			if (m_AutoNews.ItemColor == null) {
			parameterItemColor.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemColor);
			
            SqlParameter parameterAuthorName = new SqlParameter("@AuthorName", m_AutoNews.AuthorName);
			parameterAuthorName.DbType = DbType.String;
			if (m_AutoNews.AuthorName == null) {
			parameterAuthorName.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterAuthorName);
			
            SqlParameter parameterSourceItem = new SqlParameter("@SourceItem", m_AutoNews.SourceItem);
			parameterSourceItem.DbType = DbType.String;
			if (m_AutoNews.SourceItem == null) {
			parameterSourceItem.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterSourceItem);
			
            SqlParameter parameterLinkUrl = new SqlParameter("@LinkUrl", m_AutoNews.LinkUrl);
			parameterLinkUrl.DbType = DbType.String;
			if (m_AutoNews.LinkUrl == null) {
			parameterLinkUrl.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterLinkUrl);
			
            // Only the exact DateTime.MinValue is turned into NULL; any other date, however early,
            // is sent as it is.
            SqlParameter parameterCreateTime = new SqlParameter("@CreateTime", m_AutoNews.CreateTime);
			parameterCreateTime.DbType = DbType.DateTime;
			// DateTime.MinValue stands for "no time set" and is stored as NULL. Year 1 also lies
			// outside the SQL datetime range, so sending it would fail.
			if (m_AutoNews.CreateTime == DateTime.MinValue) {
			parameterCreateTime.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCreateTime);
			
            SqlParameter parameterPicPath = new SqlParameter("@PicPath", m_AutoNews.PicPath);
			parameterPicPath.DbType = DbType.String;
			if (m_AutoNews.PicPath == null) {
			parameterPicPath.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterPicPath);
			
            // ZhuanTiID is typed as a string and sent as text, so whatever the model holds goes
            // into Zhuan_Ti_ID unchanged.
            SqlParameter parameterZhuanTiID = new SqlParameter("@ZhuanTiID", m_AutoNews.ZhuanTiID);
			parameterZhuanTiID.DbType = DbType.String;
			if (m_AutoNews.ZhuanTiID == null) {
			parameterZhuanTiID.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterZhuanTiID);
			
            // Int32 and Boolean fields cannot be null, so they are always sent as they are; an
            // unset value goes in as 0 or false, not NULL.
            SqlParameter parameterNewsClassID = new SqlParameter("@NewsClassID", m_AutoNews.NewsClassID);
			parameterNewsClassID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassID);
			
            SqlParameter parameterIfPost = new SqlParameter("@IfPost", m_AutoNews.IfPost);
			parameterIfPost.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfPost);
			
            SqlParameter parameterIfGood = new SqlParameter("@IfGood", m_AutoNews.IfGood);
			parameterIfGood.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfGood);
			
            SqlParameter parameterViews = new SqlParameter("@Views", m_AutoNews.Views);
			parameterViews.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterViews);
			
            // CityID, like ZhuanTiID, is sent as text rather than Int32.
            SqlParameter parameterCityID = new SqlParameter("@CityID", m_AutoNews.CityID);
			parameterCityID.DbType = DbType.String;
			if (m_AutoNews.CityID == null) {
			parameterCityID.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCityID);
			
            SqlParameter parameterMemoSum = new SqlParameter("@MemoSum", m_AutoNews.MemoSum);
			parameterMemoSum.DbType = DbType.String;
			if (m_AutoNews.MemoSum == null) {
			parameterMemoSum.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterMemoSum);
			
            SqlParameter parameterNewsKey = new SqlParameter("@NewsKey", m_AutoNews.NewsKey);
			parameterNewsKey.DbType = DbType.String;
			if (m_AutoNews.NewsKey == null) {
			parameterNewsKey.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterNewsKey);
			
            SqlParameter parameterLink = new SqlParameter("@Link", m_AutoNews.Link);
			parameterLink.DbType = DbType.String;
			if (m_AutoNews.Link == null) {
			parameterLink.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterLink);
			
            SqlParameter parameterIfLink = new SqlParameter("@IfLink", m_AutoNews.IfLink);
			parameterIfLink.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfLink);
			
            // The model's NewsType fills the column spelled News_type in the column list above.
            SqlParameter parameterNewsType = new SqlParameter("@NewsType", m_AutoNews.NewsType);
			parameterNewsType.DbType = DbType.String;
			if (m_AutoNews.NewsType == null) {
			parameterNewsType.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterNewsType);
			
            SqlParameter parameterUserID = new SqlParameter("@UserID", m_AutoNews.UserID);
			parameterUserID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterUserID);
			
            SqlParameter parameterIfGuDing = new SqlParameter("@IfGuDing", m_AutoNews.IfGuDing);
			parameterIfGuDing.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfGuDing);
			
            SqlParameter parameterRank = new SqlParameter("@Rank", m_AutoNews.Rank);
			parameterRank.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterRank);
			
            // NewsClassPid is taken from the model as given and is not looked up from NewsClassID
            // here, so the caller has to keep the two consistent.
            SqlParameter parameterNewsClassPid = new SqlParameter("@NewsClassPid", m_AutoNews.NewsClassPid);
			parameterNewsClassPid.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassPid);
			
 
            // Runs the whole batch (identity switch, insert, switch back) in one round trip; the
            // affected-row count is discarded, and a key clash or constraint error surfaces as a
            // SqlException to the caller.
            cmd.ExecuteNonQuery();

        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static void insertnews(AutoNews m_AutoNews, string connStr)
		{
            // Disposing at the end of the using block closes the connection even when the insert
            // throws, so the explicit Close only runs on success.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                // With a null transaction the command runs in autocommit mode, so the row is
                // committed as soon as the statement finishes and cannot be rolled back with later
                // inserts.
                insertnews(m_AutoNews, conn, null);
                conn.Close();
            }       
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static string insertnews2(AutoNews m_AutoNews, SqlConnection conn, SqlTransaction ac)
        {

            // No News_ID column here and no IDENTITY_INSERT, so the database assigns the key;
            // SCOPE_IDENTITY returns the identity made by this insert in this scope, not one made
            // by a trigger. No CommandTimeout is set, so the 30-second default applies.
            SqlCommand cmd = new SqlCommand(
            @"insert into [Auto_News]([Item_Name_Chang],[Item_Name_Duan],[Item_Color],[Author_Name],[Source_Item],[Link_Url],[Create_Time],[Pic_Path],[Zhuan_Ti_ID],[News_Class_ID],[If_Post],[If_Good],[Views],[City_ID],[Memo_Sum],[News_Key],[Link],[If_Link],[News_type],[User_ID],[If_Gu_Ding],[Rank],[News_Class_Pid]) values(@ItemNameChang,@ItemNameDuan,@ItemColor,@AuthorName,@SourceItem,@LinkUrl,@CreateTime,@PicPath,@ZhuanTiID,@NewsClassID,@IfPost,@IfGood,@Views,@CityID,@MemoSum,@NewsKey,@Link,@IfLink,@NewsType,@UserID,@IfGuDing,@Rank,@NewsClassPid);select SCOPE_IDENTITY();", conn, ac);

            // Parameter setup mirrors insertnews field for field, minus @NewsID; a column added to
            // one statement needs the same parameter added to the other.
            SqlParameter parameterItemNameChang = new SqlParameter("@ItemNameChang", m_AutoNews.ItemNameChang);
			parameterItemNameChang.DbType = DbType.String;
			if (m_AutoNews.ItemNameChang == null) {
			parameterItemNameChang.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemNameChang);
			
            SqlParameter parameterItemNameDuan = new SqlParameter("@ItemNameDuan", m_AutoNews.ItemNameDuan);
			parameterItemNameDuan.DbType = DbType.String;
			if (m_AutoNews.ItemNameDuan == null) {
			parameterItemNameDuan.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemNameDuan);
			
            SqlParameter parameterItemColor = new SqlParameter("@ItemColor", m_AutoNews.ItemColor);
			parameterItemColor.DbType = DbType.String;
			if (m_AutoNews.ItemColor == null) {
			parameterItemColor.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterItemColor);
			
            SqlParameter parameterAuthorName = new SqlParameter("@AuthorName", m_AutoNews.AuthorName);
			parameterAuthorName.DbType = DbType.String;
			if (m_AutoNews.AuthorName == null) {
			parameterAuthorName.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterAuthorName);
			
            SqlParameter parameterSourceItem = new SqlParameter("@SourceItem", m_AutoNews.SourceItem);
			parameterSourceItem.DbType = DbType.String;
			if (m_AutoNews.SourceItem == null) {
			parameterSourceItem.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterSourceItem);
			
            SqlParameter parameterLinkUrl = new SqlParameter("@LinkUrl", m_AutoNews.LinkUrl);
			parameterLinkUrl.DbType = DbType.String;
			if (m_AutoNews.LinkUrl == null) {
			parameterLinkUrl.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterLinkUrl);
			
            // Same rule as in insertnews: DateTime.MinValue becomes NULL, any other value is sent
            // as it is.
            SqlParameter parameterCreateTime = new SqlParameter("@CreateTime", m_AutoNews.CreateTime);
			parameterCreateTime.DbType = DbType.DateTime;
			if (m_AutoNews.CreateTime == DateTime.MinValue) {
			parameterCreateTime.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCreateTime);
			
            SqlParameter parameterPicPath = new SqlParameter("@PicPath", m_AutoNews.PicPath);
			parameterPicPath.DbType = DbType.String;
			if (m_AutoNews.PicPath == null) {
			parameterPicPath.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterPicPath);
			
            SqlParameter parameterZhuanTiID = new SqlParameter("@ZhuanTiID", m_AutoNews.ZhuanTiID);
			parameterZhuanTiID.DbType = DbType.String;
			if (m_AutoNews.ZhuanTiID == null) {
			parameterZhuanTiID.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterZhuanTiID);
			
            SqlParameter parameterNewsClassID = new SqlParameter("@NewsClassID", m_AutoNews.NewsClassID);
			parameterNewsClassID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassID);
			
            SqlParameter parameterIfPost = new SqlParameter("@IfPost", m_AutoNews.IfPost);
			parameterIfPost.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfPost);
			
            SqlParameter parameterIfGood = new SqlParameter("@IfGood", m_AutoNews.IfGood);
			parameterIfGood.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfGood);
			
            SqlParameter parameterViews = new SqlParameter("@Views", m_AutoNews.Views);
			parameterViews.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterViews);
			
            SqlParameter parameterCityID = new SqlParameter("@CityID", m_AutoNews.CityID);
			parameterCityID.DbType = DbType.String;
			if (m_AutoNews.CityID == null) {
			parameterCityID.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCityID);
			
            SqlParameter parameterMemoSum = new SqlParameter("@MemoSum", m_AutoNews.MemoSum);
			parameterMemoSum.DbType = DbType.String;
			if (m_AutoNews.MemoSum == null) {
			parameterMemoSum.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterMemoSum);
			
            SqlParameter parameterNewsKey = new SqlParameter("@NewsKey", m_AutoNews.NewsKey);
			parameterNewsKey.DbType = DbType.String;
			if (m_AutoNews.NewsKey == null) {
			parameterNewsKey.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterNewsKey);
			
            SqlParameter parameterLink = new SqlParameter("@Link", m_AutoNews.Link);
			parameterLink.DbType = DbType.String;
			if (m_AutoNews.Link == null) {
			parameterLink.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterLink);
			
            SqlParameter parameterIfLink = new SqlParameter("@IfLink", m_AutoNews.IfLink);
			parameterIfLink.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfLink);
			
            SqlParameter parameterNewsType = new SqlParameter("@NewsType", m_AutoNews.NewsType);
			parameterNewsType.DbType = DbType.String;
			if (m_AutoNews.NewsType == null) {
			parameterNewsType.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterNewsType);
			
            SqlParameter parameterUserID = new SqlParameter("@UserID", m_AutoNews.UserID);
			parameterUserID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterUserID);
			
            SqlParameter parameterIfGuDing = new SqlParameter("@IfGuDing", m_AutoNews.IfGuDing);
			parameterIfGuDing.DbType = DbType.Boolean;
			cmd.Parameters.Add(parameterIfGuDing);
			
            SqlParameter parameterRank = new SqlParameter("@Rank", m_AutoNews.Rank);
			parameterRank.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterRank);
			
            // This is the last placeholder in the VALUES list; after it the batch moves on to the
            // SELECT that yields the new key.
            SqlParameter parameterNewsClassPid = new SqlParameter("@NewsClassPid", m_AutoNews.NewsClassPid);
			parameterNewsClassPid.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassPid);

            // If the insert throws, ExecuteScalar never returns. The result is only null when the
            // batch returns no row.
            string returnValue = cmd.ExecuteScalar().ToString();
            // SCOPE_IDENTITY yields a numeric value, so ExecuteScalar returns a decimal and the
            // caller gets its text; for example, a new row with key 1234 comes back as "1234" and
            // must be parsed to an int before it can fill AutoNewsCar, AutoNewsCompany or
            // AutoNewsMain.NewsID.
            return returnValue;
        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static string insertnews2(AutoNews m_AutoNews, string connStr)
		{
            // Owns its connection like the other string overloads; the new row is committed before
            // the key is returned.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                string returnValue = insertnews2(m_AutoNews, conn, null);
                conn.Close();
				// Returning from inside the using block still disposes the connection before the
				// caller receives the value.
				return returnValue;
            }           
		}
		///<summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_car(AutoNewsCar m_AutoNewsCar, SqlConnection conn, SqlTransaction ac)
        {

            // Writes one car link per call; several cars for one article need one call each, and
            // duplicates are not looked for before inserting.
            SqlCommand cmd = new SqlCommand(
            @"insert into [Auto_News_Car]([News_ID],[Car_ID],[News_Class_ID],[News_Class_Pid],[Create_Time]) values(@NewsID,@CarID,@NewsClassID,@NewsClassPid,@CreateTime)", conn, ac);

            // NewsID is not checked here; it should be the key returned by insertnews2 or the one
            // given to insertnews.
            SqlParameter parameterNewsID = new SqlParameter("@NewsID", m_AutoNewsCar.NewsID);
			parameterNewsID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsID);
			
            // CarID, NewsClassID and NewsClassPid are value types, so an unset one is written as 0
            // rather than NULL.
            SqlParameter parameterCarID = new SqlParameter("@CarID", m_AutoNewsCar.CarID);
			parameterCarID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterCarID);
			
            SqlParameter parameterNewsClassID = new SqlParameter("@NewsClassID", m_AutoNewsCar.NewsClassID);
			parameterNewsClassID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassID);
			
            SqlParameter parameterNewsClassPid = new SqlParameter("@NewsClassPid", m_AutoNewsCar.NewsClassPid);
			parameterNewsClassPid.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsClassPid);
			
            SqlParameter parameterCreateTime = new SqlParameter("@CreateTime", m_AutoNewsCar.CreateTime);
			parameterCreateTime.DbType = DbType.DateTime;
			// As with the news row, only DateTime.MinValue maps to NULL.
			if (m_AutoNewsCar.CreateTime == DateTime.MinValue) {
			parameterCreateTime.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCreateTime);
			
 
            // Throws SqlException if the row breaks a constraint; with a transaction passed in,
            // rolling back is left to the caller.
            cmd.ExecuteNonQuery();

        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_car(AutoNewsCar m_AutoNewsCar, string connStr)
		{
            // Each call opens and commits on its own connection, so if a later link insert fails,
            // rows written by earlier calls stay in place; to group them, use the overload that
            // takes a connection and one shared transaction.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                insert_news_car(m_AutoNewsCar, conn, null);
                conn.Close();
            }       
		}
		///<summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_Company(AutoNewsCompany m_AutoNewsCompany, SqlConnection conn, SqlTransaction ac)
        {

            // Links one article to one company; every column is required by the statement, and
            // CreateTime is the only one that can become NULL.
            SqlCommand cmd = new SqlCommand(
            @"insert into [Auto_News_Company]([News_ID],[Company_ID],[Create_Time]) values(@NewsID,@CompanyID,@CreateTime)", conn, ac);

            // Sent as Int32; a decimal or string key from insertnews2 has to be converted before
            // it reaches this field.
            SqlParameter parameterNewsID = new SqlParameter("@NewsID", m_AutoNewsCompany.NewsID);
			parameterNewsID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsID);
			
            SqlParameter parameterCompanyID = new SqlParameter("@CompanyID", m_AutoNewsCompany.CompanyID);
			parameterCompanyID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterCompanyID);
			
            // DateTime.MinValue here is stored as NULL, matching the other tables.
            SqlParameter parameterCreateTime = new SqlParameter("@CreateTime", m_AutoNewsCompany.CreateTime);
			parameterCreateTime.DbType = DbType.DateTime;
			if (m_AutoNewsCompany.CreateTime == DateTime.MinValue) {
			parameterCreateTime.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterCreateTime);
			
 
            // A single-row insert; the return value of ExecuteNonQuery is not used.
            cmd.ExecuteNonQuery();

        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_Company(AutoNewsCompany m_AutoNewsCompany, string connStr)
		{
            // Same pattern as the other string overloads: open, insert in autocommit mode, close.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                insert_news_Company(m_AutoNewsCompany, conn, null);
                conn.Close();
            }       
		}
		///<summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_Main(AutoNewsMain m_AutoNewsMain, SqlConnection conn, SqlTransaction ac)
        {

            // Stores the article body separately from the Auto_News row, keyed by the same NewsID.
            SqlCommand cmd = new SqlCommand(
            @"insert into [Auto_News_Main]([News_ID],[News_Html]) values(@NewsID,@NewsHtml)", conn, ac);

            SqlParameter parameterNewsID = new SqlParameter("@NewsID", m_AutoNewsMain.NewsID);
			parameterNewsID.DbType = DbType.Int32;
			cmd.Parameters.Add(parameterNewsID);
			
            // No Size is set, so SqlClient takes the length from the value itself, and long bodies
            // are sent without a fixed length cap from this side.
            SqlParameter parameterNewsHtml = new SqlParameter("@NewsHtml", m_AutoNewsMain.NewsHtml);
			parameterNewsHtml.DbType = DbType.String;
			if (m_AutoNewsMain.NewsHtml == null) {
			parameterNewsHtml.Value=DBNull.Value;
			}
			cmd.Parameters.Add(parameterNewsHtml);
			
 
            // The body row is written in the caller's transaction when one is passed, so it can be
            // committed or rolled back together with the news row.
            cmd.ExecuteNonQuery();

        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static void insert_news_Main(AutoNewsMain m_AutoNewsMain, string connStr)
		{
            // Opens its own connection; the body row is committed on its own, apart from any
            // Auto_News insert made through another call.
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                insert_news_Main(m_AutoNewsMain, conn, null);
                conn.Close();
            }       
		}
        }
}
