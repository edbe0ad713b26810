/*
 * Maps mainTb rows, which QuranDB reads in full to list ids with their sName.
 */
namespace slidingTap.DbHelper
{
    [SQLite.Table("mainTb")]
    public class mainTb
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("id")]
        public int Id { get; set; }
        public string sName { get; set; }
        public int sNo { get; set; }
        public int sCount { get; set; }
    }
}
