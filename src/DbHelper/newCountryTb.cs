/*
 * Maps rows of the country table; selectCityNew looks up a row by country_id and reads its name
 * and name_Ar.
 */
namespace slidingTap.DbHelper
{
    [SQLite.Table("country")]
   class newCountryTb
    {
        public int  country_id { get; set; }

        public string name { get; set; }

        public string name_Ar { get; set; }

        public double max_lat { get; set; }

        public double min_lat { get; set; }

        public double max_lon { get; set; }

        public double min_lon { get; set; }
    }

}
