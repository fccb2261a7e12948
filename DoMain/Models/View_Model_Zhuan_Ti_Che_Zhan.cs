/*
 * View model with public auto-properties and no declared constructor, so every member stays null
 * until the caller sets it. It mixes single records such as Auto_Special, Auto_Sys_Config and
 * Auto_Sys_Wei_Bo with lists of companies, articles, positions and brands.
 */
using System.Data.Entity;
namespace DoMain.Models
{
	public class View_Model_Zhuan_Ti_Che_Zhan
	{
		public Auto_Special  Auto_Special      { get; set; }
		public Auto_Sys_Config Auto_Sys_Config { get; set; }
		public System.Collections.Generic.List<Auto_Company_Info> Auto_Company_Infos { get; set; }
		public System.Collections.Generic.List<Auto_News> Auto_News_photos{ get; set; }
		public System.Collections.Generic.List<Auto_News_Postion> News_jiao_dian { get; set; }
		public System.Collections.Generic.List<Auto_News_Postion> News_Tou_Tiao { get; set; }
		public System.Collections.Generic.List<Auto_Car_Brand>    Auto_Car_Brands    { get; set; }
		public System.Collections.Generic.List<Auto_News> Auto_News_Hang_Qing { get; set; }
		public System.Collections.Generic.List<Auto_News> Auto_News_Che_Zhan { get; set; }
		public System.Collections.Generic.List<Auto_News> Auto_News_Dao_Gou { get; set; }
		/// <summary>
		/// Holds a single Auto_News, separate from the Auto_News_Dao_Gou list, and each is set on
		/// its own.
		/// </summary>
		public Auto_News Auto_News_Dao_Gou_Top { get; set; }
		public Auto_Template_Special Auto_Template_Special { get; set; }
		public Auto_Sys_Wei_Bo       Auto_Sys_Wei_Bo        { get; set; }
	}
}
