/*
 * Runs the program's SqlClient code, Rep_Auto_Public and ADO, against the same EFCTP database that
 * Entity Framework writes to. Each test seeds rows through Soltato_DB with Add, then checks the
 * results of the program's own query strings. The tests also cover how columns are typed, what
 * happens on a failed login or bad SQL, and a backup and restore round trip. The base class
 * recreates the database before each test, so row counts and ids start from an empty table.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using ttemplate;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The program's SqlClient code on the SQL Server stand-in's TDS side, over the one EFCTP that Entity Framework uses too.</summary>
    public class TdsTests : StandInDatabase
    {
        /// <summary>
        /// Each call saves one posted news row in its own context. News_Class_Pid is always 1 and
        /// the type defaults to "article".
        /// </summary>
        static void Add(string title, int classId, DateTime created, bool good, string type = "article")
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = title, News_Class_ID = classId, News_Class_Pid = 1, Create_Time = created, If_Post = true, If_Good = good, News_type = type });
                db.SaveChanges();
            }
        }

        [Fact]
        public void GetTable_runs_the_admins_related_news_query_and_gives_the_newest_three()
        {
            // The five rows are dated March 1 to 5, 2026, one row per day.
            for (int day = 1; day <= 5; day++)
                Add("news " + day, 3, new DateTime(2026, 3, day), false);
            using (var db = new Soltato_DB())
            {
                // Links every news row to car 9, so the left join's b.Car_ID='9' filter keeps all
                // five.
                foreach (Auto_News news in db.Auto_Newss)
                    db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = news.News_ID, Car_ID = 9 });
                db.SaveChanges();
            }
            var rep = new Rep_Auto_Public();

            // No row has News_Class_Pid 14, and only five ids exist, so neither exclusion drops a
            // row. Newest first, top 3 gives days 5, 4 and 3.
            DataTable table = rep.GetTable("select top 3 a.* from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID where b.Car_ID='9' and a.News_Class_Pid<>14 and a.News_ID<>9 order by a.Create_Time desc", rep.strEFCTP());

            Assert.Equal(new[] { "news 5", "news 4", "news 3" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Item_Name_Chang"]));
            Assert.Equal(new DateTime(2026, 3, 5), table.Rows[0]["Create_Time"]);
            // The If_Post bit column must come back typed as bool, not as an integer.
            Assert.Equal(typeof(bool), table.Columns["If_Post"].DataType);
        }

        [Fact]
        public void A_bit_column_compared_with_true_keeps_the_good_photos_only()
        {
            Add("good", 7, DateTime.Now, true, "photo");
            Add("plain", 7, DateTime.Now, false, "photo");
            var rep = new Rep_Auto_Public();

            // The bit column is compared with the string 'true', which must match only the row
            // saved with If_Good = true.
            DataTable table = rep.GetTable("select top 3 * from Auto_News where News_Class_ID = 7 and News_type='photo' and If_Good='true' order by News_ID DESC", rep.strEFCTP());

            Assert.Equal("good", (string)table.Rows.Cast<DataRow>().Single()["Item_Name_Chang"]);
        }

        [Fact]
        public void The_template_engines_ado_pages_a_tag_query_within_its_date_window()
        {
            // Five recent rows are dated today and 1 to 4 days back, and one row is dated 30 days
            // back.
            for (int day = 0; day < 5; day++)
                Add("recent " + day, 3, DateTime.Now.AddDays(-day), false);
            Add("old", 3, DateTime.Now.AddDays(-30), false);
            // Whatever date clause Reg_datediff builds from "datediff=7" is appended to the shared
            // where clause of both the page query and its sub-query.
            string window = LableReg.Reg_datediff(new Regex("datediff=([0-9]+)"), "datediff=7", "");
            string where = "News_Class_ID=3 and if_post='true' and If_Gu_Ding='false' " + window;

            // Paging by exclusion: the sub-query takes the newest two, recent 0 and recent 1, and
            // the outer top 2 then gives the next two, recent 2 and recent 3.
            DataSet page2 = new ADO().GetDataSet("select top 2 News_ID,Item_Name_Chang from auto_news where " + where +
                " and News_ID not in (select top 2 news_ID from auto_news where " + where + " order by Create_Time desc) order by Create_Time desc");

            Assert.Equal(new[] { "recent 2", "recent 3" }, page2.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["Item_Name_Chang"]));
        }

        [Fact]
        public void A_row_that_entity_framework_writes_is_read_back_through_sqlclient_on_the_same_efctp()
        {
            // The timestamp has a time of day, so the read-back also checks that hours and minutes
            // survive.
            Add("written by EF", 4, new DateTime(2026, 5, 1, 8, 30, 0), false);

            using (var conn = new SqlConnection(ConfigurationManager.ConnectionStrings["EFCTP"].ConnectionString))
            using (var cmd = new SqlCommand("select Item_Name_Chang, Create_Time from Auto_News where News_Class_ID = @class", conn))
            {
                cmd.Parameters.AddWithValue("@class", 4);
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Read returning true proves the row saved through Entity Framework is visible
                    // to a separate SqlClient connection.
                    Assert.True(reader.Read());
                    Assert.Equal("written by EF", reader.GetString(0));
                    Assert.Equal(new DateTime(2026, 5, 1, 8, 30, 0), reader.GetDateTime(1));
                }
            }
        }

        [Fact]
        public void A_wrong_password_or_bad_sql_raises_the_sqlexception_that_the_code_catches()
        {
            var efctp = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EFCTP"].ConnectionString);
            // Only the password differs from EFCTP, so only the login step fails.
            efctp.Password = "wrong";
            SqlException login = Assert.Throws<SqlException>(() => new SqlConnection(efctp.ConnectionString).Open());
            Assert.Equal(18456, login.Number);

            // ExeSql reports bad SQL by returning 0 rather than throwing.
            Assert.Equal(0, new Rep_Auto_Public().ExeSql("update NoSuchTable set x = 1", new Rep_Auto_Public().strEFCTP()));
        }

        [Fact]
        public void A_backup_is_written_to_the_file_named_and_a_restore_brings_its_rows_back()
        {
            Add("kept", 5, DateTime.Now, false);
            var rep = new Rep_Auto_Public();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backup-test.bak");
            // Deleting any earlier file first means File.Exists proves that this run's backup
            // wrote it.
            File.Delete(file);

            Assert.Equal(1, rep.dataBackup(file));
            Assert.True(File.Exists(file));
            // Emptying the table shows that the row read after the restore comes from the backup
            // file.
            rep.ExeSql("delete from Auto_News", rep.strEFCTP());
            Assert.Equal(0, rep.GetTable("select * from Auto_News", rep.strEFCTP()).Rows.Count);
            rep.ExeSql("use  master restore database [stand-in] from disk='" + file + "' WITH REPLACE", rep.strEFCTP());

            Assert.Equal("kept", (string)rep.GetTable("select * from Auto_News", rep.strEFCTP()).Rows[0]["Item_Name_Chang"]);
        }
    }
}
