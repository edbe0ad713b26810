// Stand-in for the PrayTime calculator that generalMethods calls (outside code no registry serves), written here
// from the astronomy: the sun's declination and the equation of time for the date, the hour angles at which the sun
// reaches each method's twilight angle, the Asr shadow length, and the high-latitude rules.
using System;

namespace slidingTap.helperClasses
{
    public class PrayTime
    {
        /// <summary>
        /// Per method: Fajr angle; Maghrib as minutes after sunset (false) or an angle (true) and its value; Isha
        /// likewise. Index = the method number generalMethods passes (6 is unused).
        /// </summary>
        static readonly double[][] methods =
        {
            new double[] { 16, 1, 4, 1, 14 },      // 0 Jafari (Ithna Ashari)
            new double[] { 18, 0, 0, 1, 18 },      // 1 University of Islamic Sciences, Karachi
            new double[] { 15, 0, 0, 1, 15 },      // 2 Islamic Society of North America
            new double[] { 18, 0, 0, 1, 17 },      // 3 Muslim World League
            new double[] { 18.5, 0, 0, 0, 90 },    // 4 Umm al-Qura, Makkah: Isha 90 minutes after Maghrib
            new double[] { 19.5, 0, 0, 1, 17.5 },  // 5 Egyptian General Authority of Survey
            new double[] { 18, 0, 0, 1, 17 },      // 6 (unused)
            new double[] { 17.7, 1, 4.5, 1, 14 },  // 7 Institute of Geophysics, University of Tehran
        };

        double[] method = (double[])methods[0].Clone();
        int asrFactor = 1;
        int highLats;
        int timeFormat;

        public void setCalcMethod(int methodID) => method = (double[])methods[methodID].Clone();

        /// <summary>0 Shafi'i (shadow = object length), 1 Hanafi (twice the length).</summary>
        public void setAsrMethod(int methodID) => asrFactor = methodID == 1 ? 2 : 1;

        /// <summary>0 none, 1 middle of the night, 2 one seventh of the night, 3 angle-based.</summary>
        public void setHighLatsMethod(int methodID) => highLats = methodID;

        public void setIshaMinutes(int minutes)
        {
            method[3] = 0;
            method[4] = minutes;
        }

        /// <summary>0 24-hour "HH:mm", 1 12-hour with an am/pm suffix.</summary>
        public void setTimeFormat(int format) => timeFormat = format;

        /// <summary>Fajr, Sunrise, Dhuhr, Asr, Sunset, Maghrib and Isha for the date, at the place, in the time zone (hours from UTC).</summary>
        public string[] getDatePrayerTimes(int year, int month, int day, double latitude, double longitude, double timeZone)
        {
            double jDate = JulianDate(year, month, day) - longitude / (15 * 24);
            double[] t = { 5, 6, 12, 13, 18, 18, 18 };
            for (int i = 0; i < 2; i++) t = Compute(t, jDate, latitude);
            for (int i = 0; i < 7; i++) t[i] += timeZone - longitude / 15;
            if (method[1] == 0) t[5] = t[4] + method[2] / 60;
            if (method[3] == 0) t[6] = t[5] + method[4] / 60;
            if (highLats != 0) AdjustHighLats(t);
            var result = new string[7];
            for (int i = 0; i < 7; i++) result[i] = Format(t[i]);
            return result;
        }

        double[] Compute(double[] t, double jDate, double lat)
        {
            return new[]
            {
                SunAngleTime(180 - method[0], t[0] / 24, jDate, lat, true),
                SunAngleTime(180 - 0.833, t[1] / 24, jDate, lat, true),
                MidDay(t[2] / 24, jDate),
                AsrTime(t[3] / 24, jDate, lat),
                SunAngleTime(0.833, t[4] / 24, jDate, lat, false),
                SunAngleTime(method[2], t[5] / 24, jDate, lat, false),
                SunAngleTime(method[4], t[6] / 24, jDate, lat, false),
            };
        }

        /// <summary>Declination (degrees) and equation of time (hours) for a Julian date.</summary>
        static (double decl, double eqt) SunPosition(double jd)
        {
            double d = jd - 2451545.0;
            double g = FixAngle(357.529 + 0.98560028 * d);
            double q = FixAngle(280.459 + 0.98564736 * d);
            double l = FixAngle(q + 1.915 * Sin(g) + 0.020 * Sin(2 * g));
            double e = 23.439 - 0.00000036 * d;
            double ra = FixHour(ArcTan2(Cos(e) * Sin(l), Cos(l)) / 15);
            return (ArcSin(Sin(e) * Sin(l)), q / 15 - ra);
        }

        static double MidDay(double dayPart, double jDate) => FixHour(12 - SunPosition(jDate + dayPart).eqt);

        /// <summary>The time at which the sun is `angle` degrees below the horizon (measured from the zenith as 180 - a for the morning).</summary>
        static double SunAngleTime(double angle, double dayPart, double jDate, double lat, bool ccw)
        {
            if (angle > 90) angle = 180 - angle;
            double decl = SunPosition(jDate + dayPart).decl;
            double noon = MidDay(dayPart, jDate);
            double t = ArcCos((-Sin(angle) - Sin(decl) * Sin(lat)) / (Cos(decl) * Cos(lat))) / 15;
            return noon + (ccw ? -t : t);
        }

        /// <summary>Asr: when an object's shadow is its noon shadow plus asrFactor times its length.</summary>
        double AsrTime(double dayPart, double jDate, double lat)
        {
            double decl = SunPosition(jDate + dayPart).decl;
            double angle = -ArcCot(asrFactor + Tan(Math.Abs(lat - decl)));
            return SunAngleTime(angle, dayPart, jDate, lat, false);
        }

        void AdjustHighLats(double[] t)
        {
            double night = TimeDiff(t[4], t[1]);
            double fajrPortion = NightPortion(method[0]) * night;
            if (double.IsNaN(t[0]) || TimeDiff(t[0], t[1]) > fajrPortion) t[0] = t[1] - fajrPortion;
            double ishaPortion = NightPortion(method[3] == 0 ? 18 : method[4]) * night;
            if (method[3] == 1 && (double.IsNaN(t[6]) || TimeDiff(t[4], t[6]) > ishaPortion)) t[6] = t[4] + ishaPortion;
            double maghribPortion = NightPortion(method[1] == 0 ? 4 : method[2]) * night;
            if (method[1] == 1 && (double.IsNaN(t[5]) || TimeDiff(t[4], t[5]) > maghribPortion)) t[5] = t[4] + maghribPortion;
        }

        double NightPortion(double angle) => highLats switch
        {
            1 => 1.0 / 2,
            2 => 1.0 / 7,
            _ => angle / 60,
        };

        static double TimeDiff(double from, double to) => FixHour(to - from);

        string Format(double time)
        {
            if (double.IsNaN(time)) return "-----";
            time = FixHour(time + 0.5 / 60);
            int hours = (int)Math.Floor(time);
            int minutes = (int)Math.Floor((time - hours) * 60);
            if (timeFormat == 0) return $"{hours:00}:{minutes:00}";
            string suffix = hours >= 12 ? "pm" : "am";
            int h12 = (hours + 11) % 12 + 1;
            return $"{h12}:{minutes:00} {suffix}";
        }

        static double JulianDate(int year, int month, int day)
        {
            if (month <= 2)
            {
                year -= 1;
                month += 12;
            }
            double a = Math.Floor(year / 100.0);
            double b = 2 - a + Math.Floor(a / 4);
            return Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + b - 1524.5;
        }

        static double Rad(double d) => d * Math.PI / 180;
        static double Deg(double r) => r * 180 / Math.PI;
        static double Sin(double d) => Math.Sin(Rad(d));
        static double Cos(double d) => Math.Cos(Rad(d));
        static double Tan(double d) => Math.Tan(Rad(d));
        static double ArcSin(double x) => Deg(Math.Asin(x));
        static double ArcCos(double x) => Deg(Math.Acos(x));
        static double ArcTan2(double y, double x) => Deg(Math.Atan2(y, x));
        static double ArcCot(double x) => Deg(Math.Atan(1 / x));
        static double FixAngle(double a) => a - 360 * Math.Floor(a / 360);
        static double FixHour(double a) => a - 24 * Math.Floor(a / 24);
    }
}
