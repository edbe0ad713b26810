/*
 * Reads and writes a local SQLite database: city searches with country names joined in, prayer
 * lookups, table reads, and inserts and deletes on the follow table. Each method opens its own
 * connection to the file in the personal folder and disposes it when the method returns, so calls
 * share no connection state and need no order. The city searches run one extra country query for
 * each matched city, and at most five cities match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace slidingTap.DbHelper
{
   class QuranDB
    {

        /// <summary>
        /// Database file sits in the app's personal folder; every method opens its own connection
        /// to it and closes it on return.
        /// </summary>
        string dbPath = Path.Combine(
          System.Environment.GetFolderPath
          (System.Environment.SpecialFolder.Personal), "QuranDB.db3");

        public QuranDB()
        {
            
        }

        public List<cityTb> selectCity(string cityName)
        {

            List<cityTb> cities = new List<cityTb>();
            // The using declaration disposes the connection when the method exits, after the loop
            // has finished reading.
            using var db = new SQLite.SQLiteConnection(dbPath);
            
            // The search text is wrapped in % wildcards and bound as a parameter, so "par" matches
            // any name_multilingual containing it; limit 5 caps the rows.
            foreach (var Table in db.Query<cityTb>("SELECT * FROM city where name_multilingual like ? limit 5", "%" + cityName + "%"))
            {
                // FirstOrDefault gives null when no country row matches; the city then has no
                // country name.
                countryTb country = db.Query<countryTb>("SELECT * FROM country where id = ?", Table.country_id).FirstOrDefault();
                // A new object copies the row's columns and adds country_name, which the city
                // query does not fill.
                var city = new cityTb()
                {
                    Id = Table.Id,
                    name = Table.name,
                    latitude = Table.latitude,
                    longitude = Table.longitude,
                    country_id = Table.country_id,
                    name_multilingual = Table.name_multilingual,
                    country_name =  country?.name
                };

                cities.Add(city);
            }

            return cities;
        }



        public List<newCityTb> selectCityNew(string cityName)
        {

            List<newCityTb> cities = new List<newCityTb>();
            using var db = new SQLite.SQLiteConnection(dbPath);

            // The same pattern is bound to both placeholders, so a match in either cityNameAr or
            // cityName qualifies; limit 5 applies to the combined rows.
            foreach (var Table in db.Query<newCityTb>("SELECT * FROM citiesTable where cityNameAr like ? or cityName like ?  limit 5", "%" + cityName + "%","%" + cityName + "%"))
            {
                // A city whose country_id has no country row leaves country null, and both country
                // names with it.
                newCountryTb country = db.Query<newCountryTb>("SELECT * FROM country where country_id = ?", Table.country_id).FirstOrDefault();
                // Copies the row and fills countryName and countryNameAr from the looked-up
                // country row.
                var city = new newCityTb()
                {
                    cityNO = Table.cityNO,
                    cityName = Table.cityName,
                    cityNameAr = Table.cityNameAr,
                    latitude = Table.latitude,
                    longitude = Table.longitude,
                    timeZone = Table.timeZone,
                    country_id = Table.country_id,
                    countryName = country?.name,
                    countryNameAr = country?.name_Ar
                };

                cities.Add(city);
            }

            return cities;
        }

        public string SelectAll()
        {
            string m = "";
            using var db = new SQLite.SQLiteConnection(dbPath);

            //retrive all records  
            System.Console.WriteLine("Reading data From Table");
            foreach (var Table in db.Table<mainTb>())
            {
                // Appends one line for each row, as id, a space, sName and a newline; for example,
                // Id 3 with sName "X" adds "3 X\n".
                m = m + Table.Id + " " + Table.sName + "\n";
            }
            return m;
        }

        public List<prayesTable> selectAllPrayes()
        {
            var pryes = new List<prayesTable>();
            using var db = new SQLite.SQLiteConnection(dbPath);

            foreach (var Table in db.Table<prayesTable>())
            {
                pryes.Add(Table);
            }
            return pryes;
        }

        public prayesTable selectPrayeByID(int id)
        {
            using var db = new SQLite.SQLiteConnection(dbPath);
            // FirstOrDefault returns null when no row has this id, so callers must handle a null
            // result.
            prayesTable pray = db.Query<prayesTable>("SELECT * FROM prayesTable where id = ?", id).FirstOrDefault();
            return pray;
        }

        public List<mainTb> SelectAllT()
        {
            var tables = new List<mainTb>();
            using var db = new SQLite.SQLiteConnection(dbPath);

            //retrive all records  
            System.Console.WriteLine("Reading data From Table");
            foreach (var Table in db.Table<mainTb>())
            {
                tables.Add(Table);
            }
            return tables;
        }

        public List<followTable> SelectFollow()
        {
            var follow = new List<followTable>();
            using var db = new SQLite.SQLiteConnection(dbPath);

            System.Console.WriteLine("Reading data From Table");
            foreach (var Table in db.Table<followTable>())
            {
                follow.Add(Table);
            }
            return follow;
        }

        public void InsertFollow(string sName, int sAya, int sNo)
        {
            using var DB = new SQLite.SQLiteConnection(dbPath);
            followTable table = new followTable();

            table.sName = sName;
            table.sAya = sAya;
            table.sNo = sNo;
            // The date is stored as text in the current culture's default format for local time,
            // not as a sortable timestamp.
            table.sDate = System.DateTime.Now.ToString();

            DB.Insert(table);
        }

        public void delete(int id)
        {
            using var DB = new SQLite.SQLiteConnection(dbPath);
            // Delete matches on the primary key, so an object with only Id set is enough; an id
            // with no row deletes nothing.
            followTable table = new followTable();

            table.Id = id;
            DB.Delete(table);
        }
    }
}
