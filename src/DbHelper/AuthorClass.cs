/*
 * Plain data holders with no behaviour of their own: AuthorClass bundles four strings set through
 * its constructors, and cityTb and countryTb are row types that the SQLite attribute binds to the
 * city and country tables.
 */
namespace slidingTap.DbHelper
{
    public class AuthorClass
    {
        public string RealName, ServerName, StateName, ImgUrl;
        public AuthorClass()
        {
        }
        /// <summary>
        /// Leaves StateName and ImgUrl null; only the four-argument form sets every field.
        /// </summary>
        public AuthorClass(string ServerName, string RealName)
        {
            this.ServerName = ServerName;
            this.RealName = RealName;
        }

        public AuthorClass(string ServerName, string RealName, string StateName, string ImgUrl)
        {
            this.ServerName = ServerName;
            this.RealName = RealName;
            this.StateName = StateName;
            this.ImgUrl = ImgUrl;
        }

    }
    [SQLite.Table("city")]
    class cityTb
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string name_multilingual { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string country_name { get; set; }
        public int country_id { get; set; }
    }



    [SQLite.Table("country")]
    class countryTb
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
