/*
 * Maps prayesTable rows, which selectAllPrayes reads in full and selectPrayeByID reads one at a
 * time.
 */
namespace slidingTap.DbHelper
{
    [SQLite.Table("prayesTable")]
    public class prayesTable
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("id")]
        public int Id { get; set; }
        public string pName { get; set; }
        public string details { get; set; }
    }
}
