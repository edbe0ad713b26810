/*
 * Maps the rows of followTable, which InsertFollow fills with a name, two numbers and a text date.
 */
namespace slidingTap.DbHelper
{
    [SQLite.Table("followTable")]
    class followTable
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("id")]
        public int Id { get; set; }
        public string sName { get; set; }
        public int sNo { get; set; }
        public int sAya { get; set; }
        public string sDate { get; set; }
    }
}
