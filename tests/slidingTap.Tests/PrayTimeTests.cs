using System;
using System.Globalization;
using slidingTap.helperClasses;
using Xunit;

namespace slidingTap.Tests
{
    /// <summary>The calculator generalMethods relies on, against times that can be checked by hand.</summary>
    public class PrayTimeTests
    {
        static string[] Times(int method, double lat, double lon, int tz, int month, int day, Action<PrayTime> set = null)
        {
            var pt = new PrayTime();
            pt.setCalcMethod(method);
            set?.Invoke(pt);
            return pt.getDatePrayerTimes(2026, month, day, lat, lon, tz);
        }

        static double Hours(string hhmm) => TimeSpan.ParseExact(hhmm, "hh\\:mm", CultureInfo.InvariantCulture).TotalHours;

        [Fact]
        public void DhuhrFollowsSolarNoonAndTheLongitude()
        {
            // On 3 November the sun is 16.4 minutes ahead of the clock: solar noon on the meridian is 11:43.6.
            Assert.Equal("11:44", Times(3, 0, 0, 0, 11, 3)[2]);
            Assert.Equal("10:44", Times(3, 0, 15, 0, 11, 3)[2]);
        }

        [Fact]
        public void AsrHanafiIsLaterThanShafii()
        {
            var shafii = Times(3, 30, 31, 2, 6, 1);
            var hanafi = Times(3, 30, 31, 2, 6, 1, pt => pt.setAsrMethod(1));
            Assert.True(Hours(hanafi[3]) - Hours(shafii[3]) > 0.5);
            Assert.Equal(shafii[2], hanafi[2]);
        }

        [Fact]
        public void FajrAndIshaMoveWithTheMethodsAngles()
        {
            var isna = Times(2, 30, 31, 2, 3, 20);      // 15 and 15 degrees
            var egypt = Times(5, 30, 31, 2, 3, 20);     // 19.5 and 17.5 degrees
            Assert.True(Hours(egypt[0]) < Hours(isna[0]));
            Assert.True(Hours(egypt[6]) > Hours(isna[6]));
            Assert.Equal(isna[4], isna[5]);
            var jafari = Times(0, 30, 31, 2, 3, 20);    // Maghrib at 4 degrees below the horizon
            Assert.True(Hours(jafari[5]) > Hours(jafari[4]));
            var makkah = Times(4, 21.4225, 39.8262, 3, 12, 14);
            Assert.Equal(1.5, Hours(makkah[6]) - Hours(makkah[5]), 2);
        }

        [Fact]
        public void HighLatitudeRulesGiveFajrAndIshaInANorthernSummer()
        {
            var none = Times(3, 59.33, 18.07, 2, 6, 21);
            Assert.Equal("-----", none[0]);
            Assert.Equal("-----", none[6]);
            var midnight = Times(3, 59.33, 18.07, 2, 6, 21, pt => pt.setHighLatsMethod(1));
            var seventh = Times(3, 59.33, 18.07, 2, 6, 21, pt => pt.setHighLatsMethod(2));
            Assert.NotEqual("-----", midnight[0]);
            Assert.True(Hours(seventh[0]) > Hours(midnight[0]));
            Assert.NotEqual("-----", seventh[6]);
            Assert.NotEqual(midnight[6], seventh[6]);
        }

        [Fact]
        public void IshaDelayAndTwelveHourFormat()
        {
            var delayed = Times(5, 30, 31, 2, 3, 20, pt => pt.setIshaMinutes(120));
            Assert.Equal(2, Hours(delayed[6]) - Hours(delayed[5]), 2);
            var twelve = Times(5, 30, 31, 2, 3, 20, pt => pt.setTimeFormat(1));
            Assert.Matches("^\\d{1,2}:\\d\\d am$", twelve[0]);
            Assert.Matches("^\\d{1,2}:\\d\\d pm$", twelve[5]);
        }
    }
}
