/*
 * Pairs a news ID with a Postion ID under its own ID.
 */
namespace SeldaNor.update
{
    public class Auto_News_Postion
    {
        public int ID { get; set; }
        public int News_ID { get; set; }
        public int Postion_ID { get; set; }
    }
}
