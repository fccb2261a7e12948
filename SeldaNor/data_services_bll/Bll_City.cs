/*
 * Static queries that read the province, city and area tables into DataTables for the option
 * lists. Each method opens its own connection from the connection string it is given. Cities are
 * filtered by province ID and areas by city ID.
 */
namespace data_services_bll
{
	using System.Linq;
	using System.Web;
	using System.Data.SqlClient;
	using System.Data;

	public class Bll_City
	{
		/// <summary>
		/// Reads every row and column of Auto_Province, with no filter.
		/// </summary>
		public static System.Data.DataTable getProvince (string connStr)
		{
			//连接数据库,并查询 返回得到DataTable
			DataTable dtResult = new DataTable();

			using (SqlConnection con = new SqlConnection(connStr)) {
				con.Open();

				string sqlstr = "select *  from Auto_Province";
				SqlCommand cmd = new SqlCommand(sqlstr, con);


				SqlDataAdapter sda = new SqlDataAdapter(cmd);

				// Fill loads the query rows into dtResult. The table is returned even when it is
				// empty, which the handlers check through Rows.Count.
				sda.Fill(dtResult);

				con.Close();
			}
			return dtResult;
		}

		public static System.Data.DataTable getCity (string parentid, string connStr)
		{
			//连接数据库,并查询 返回得到DataTable

			DataTable dtResult = new DataTable();

			using (SqlConnection con = new SqlConnection(connStr)) {
				con.Open();

				string sqlstr = "select *  from Auto_City where Province_ID=@parentid";
				SqlCommand cmd = new SqlCommand(sqlstr, con);
				// The parent ID is sent as a parameter rather than pasted into the SQL text. A
				// null ID is sent as an empty string.
				cmd.Parameters.AddWithValue("@parentid", parentid ?? string.Empty);


				SqlDataAdapter sda = new SqlDataAdapter(cmd);

				sda.Fill(dtResult);

				con.Close();
			}
			return dtResult;
		}

		public static System.Data.DataTable getArea (string parentid, string connStr)
		{
			//连接数据库,并查询 返回得到DataTable

			DataTable dtResult = new DataTable();

			using (SqlConnection con = new SqlConnection(connStr)) {
				con.Open();

				string sqlstr = "select *  from Auto_Area where City_ID=@parentid";
				SqlCommand cmd = new SqlCommand(sqlstr, con);
				// The area lookup uses the same parameter handling as getCity, but filters on
				// City_ID.
				cmd.Parameters.AddWithValue("@parentid", parentid ?? string.Empty);


				SqlDataAdapter sda = new SqlDataAdapter(cmd);

				sda.Fill(dtResult);

				con.Close();
			}
			return dtResult;
		}


	}
}
