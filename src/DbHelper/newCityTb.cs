/*
 * Maps citiesTable rows; selectCityNew fills countryName and countryNameAr from the country table
 * after it reads each city.
 */
namespace slidingTap.DbHelper
{
    [SQLite.Table("citiesTable")]
    class newCityTb
    {
        public int cityNO { get; set; }

        public string cityName { get; set; }

        public string cityNameAr { get; set; }

        public double latitude { get; set; }

        public double longitude { get; set; }

        public int timeZone { get; set; }

        public string countryName { get; set; }

        public string countryNameAr { get; set; }

        public int country_id { get; set; }

    }
}
