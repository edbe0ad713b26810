using System.Collections.Generic;

namespace slidingTap.DbHelper
{
    /// <summary>
    /// The reciters offered for listening: RealName is shown, ServerName is the reciter's folder on
    /// the recitation server, whose number serverNumber gives.
    /// </summary>
    public class LnaguageClass
    {
        static readonly Dictionary<string, int> servers = new Dictionary<string, int>
        {
            { "afs", 8 },
            { "basit", 7 },
            { "husr", 13 },
            { "minsh", 10 },
            { "sds", 11 },
            { "shur", 7 },
            { "maher", 12 },
            { "ajm", 10 },
            { "s_gmd", 7 },
            { "shatri", 11 },
            { "jleel", 10 },
            { "yasser", 11 },
        };

        public List<AuthorClass> AutherList()
        {
            return new List<AuthorClass>
            {
                new AuthorClass("afs", "مشاري راشد العفاسي"),
                new AuthorClass("basit", "عبد الباسط عبد الصمد"),
                new AuthorClass("husr", "محمود خليل الحصري"),
                new AuthorClass("minsh", "محمد صديق المنشاوي"),
                new AuthorClass("sds", "عبد الرحمن السديس"),
                new AuthorClass("shur", "سعود الشريم"),
                new AuthorClass("maher", "ماهر المعيقلي"),
                new AuthorClass("ajm", "أحمد بن علي العجمي"),
                new AuthorClass("s_gmd", "سعد الغامدي"),
                new AuthorClass("shatri", "أبو بكر الشاطري"),
                new AuthorClass("jleel", "خالد الجليل"),
                new AuthorClass("yasser", "ياسر الدوسري"),
            };
        }

        public static int serverNumber(string ServerName)
        {
            return servers[ServerName];
        }
    }
}
