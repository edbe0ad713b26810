/*
 * Keeps one fixed table of reciters and answers two questions from it: the full list for display,
 * and the server number for a given folder name. Both methods read the same static array, so an
 * entry added there appears in both.
 */
using System.Collections.Generic;
using System.Linq;

namespace slidingTap.DbHelper
{
    /// <summary>
    /// The reciters offered for listening: RealName is shown, ServerName is the reciter's folder on
    /// the recitation server, whose number serverNumber gives.
    /// </summary>
    public class LnaguageClass
    {
        static readonly (string ServerName, string RealName, int Server)[] reciters =
        {
            ("afs", "مشاري راشد العفاسي", 8),
            ("basit", "عبد الباسط عبد الصمد", 7),
            ("husr", "محمود خليل الحصري", 13),
            ("minsh", "محمد صديق المنشاوي", 10),
            ("sds", "عبد الرحمن السديس", 11),
            ("shur", "سعود الشريم", 7),
            ("maher", "ماهر المعيقلي", 12),
            ("ajm", "أحمد بن علي العجمي", 10),
            ("s_gmd", "سعد الغامدي", 7),
            ("shatri", "أبو بكر الشاطري", 11),
            ("jleel", "خالد الجليل", 10),
            ("yasser", "ياسر الدوسري", 11),
        };

        public List<AuthorClass> AutherList()
        {
            // Builds a new list on each call, in table order.
            return reciters.Select(r => new AuthorClass(r.ServerName, r.RealName)).ToList();
        }

        public static int serverNumber(string ServerName)
        {
            // First throws InvalidOperationException for a name not in the table. For example,
            // "basit" gives 7, a number shared with "shur" and "s_gmd".
            return reciters.First(r => r.ServerName == ServerName).Server;
        }
    }
}
