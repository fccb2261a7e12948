/*
 * Stores an HTML string for a news item, identified by News_ID, alongside its own ID.
 */
namespace DoMain.Models
{
    public partial class Auto_News_Main
    {
        public int ID
        {
            set;
            get;
        }
        public int News_ID
        {
            set;
            get;
        }
        public string News_Html
        {
            set;
            get;
        }
     
        
    }
}
