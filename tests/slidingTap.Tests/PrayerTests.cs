/*
 * Checks the prayer tab and its settings. Without a location the tab sends the user to a chooser,
 * and the city search saves a city's position and time zone. The listed times move when the
 * calculation choices change, and tapping a prayer toggles its daily alarm. The settings' dialogs
 * save notified prayers, the theme and azkar reminders.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace slidingTap.Tests
{
    public class PrayerTests
    {
        /// <summary>The prayer tab asks for a location; the city search saves Makkah.</summary>
        static StandIn.Device WithMakkah()
        {
            var device = App.Start();
            device.Command("tab 3");
            // Accepting the location dialog opens the settings with the location way dialog;
            // button1 there is the city search, and its first result for the typed name is saved.
            device.Command("button positive");
            device.Command("tap button1");
            device.Command("type editText1 مكة");
            device.Command("item listView1 0");
            device.Command("back");
            return device;
        }

        /// <summary>
        /// Row takes a prayer's line from its number to the line end, Time pulls the quoted txtDate
        /// from it, and Clock turns that into a time of day, for example 5:12 am to 05:12. A
        /// missing row gives an empty string that DateTime.Parse rejects.
        /// </summary>
        static string Row(string screen, int prayer) => Regex.Match(screen, prayer + ": tapName [^\n]*").Value;
        static string Time(string screen, int prayer) => Regex.Match(Row(screen, prayer), "txtDate \"([^\"]*)\"").Groups[1].Value;
        static TimeSpan Clock(string time) => DateTime.Parse(time, CultureInfo.InvariantCulture).TimeOfDay;

        [Fact]
        public void WithoutALocationThePrayerTabSendsToTheLocationChooser()
        {
            var device = App.Start();
            var screen = device.Command("tab 3");
            Assert.Contains("txtInfo TextView \"اوقات الصلاة تعتمد بشكل اساسي على موقعك", screen);
            Assert.Contains("dialog: تحديد الموقع!", screen);
            screen = device.Command("button positive");
            Assert.StartsWith("[settingActivity]", screen);
            Assert.Contains("dialog: locationWayDilogFragment", screen);
            Assert.Contains("automaticBt Button \"تحديد موقعي تلقائياً\"", screen);
        }

        [Fact]
        public void CitySearchFiltersByEitherNameAndSavesTheCity()
        {
            var device = App.Start();
            device.Command("menu setting");
            device.Command("tap location_linear");
            Assert.Contains("dialog: cityDialogFragment", device.Command("tap button1"));
            var screen = device.Command("type editText1 Cair");
            // A Latin prefix matches one city and an Arabic name finds another, so both names are
            // searched.
            Assert.Contains("0: Text1 \"Cairo ( Egypt ) \"", screen);
            Assert.DoesNotContain("1: Text1", screen);
            Assert.Contains("0: Text1 \"Riyadh ( Saudi Arabia ) \"", device.Command("type editText1 الرياض"));
            screen = device.Command("item listView1 0");
            Assert.Contains("location_txt TextView \"Riyadh ( Saudi Arabia ) \"", screen);
            // Choosing the city saves its time zone and position, compared to three decimals
            // because they are floats.
            Assert.Equal(3f, device.Prefs.GetFloat("timeZone", 0));
            Assert.Equal(24.7136f, device.Prefs.GetFloat("la", 0), 3);
        }

        [Fact]
        public void TimesFollowTheSavedMethods()
        {
            var device = WithMakkah();
            var screen = device.Screen();
            string[] names = { "الفجر", "الشروق", "الظهر", "العصر", "المغرب", "العشاء" };
            // The doubled braces leave the regex quantifier {1,2} in the interpolated string: each
            // of the six rows must show a 12-hour time with am or pm.
            for (int i = 0; i < 6; i++) Assert.Matches($"{i}: tapName \"{names[i]}\" \\| txtDate \"\\d{{1,2}}:\\d\\d [ap]m\"", screen);
            var fajr = Time(screen, 0);
            device.Command("menu setting");
            device.Command("tap prayMethod_linear");
            device.Command("choose 3");
            screen = device.Command("back");
            // Times are compared as TimeSpan, since text like 10:05 am and 9:50 am would sort
            // wrongly.
            Assert.True(Clock(Time(screen, 0)) > Clock(fajr));
            var asr = Time(screen, 3);
            device.Command("menu setting");
            device.Command("tap asrMethod_linear");
            device.Command("choose 1");
            device.Command("tap delay_linear");
            screen = device.Command("back");
            Assert.True(Clock(Time(screen, 3)) > Clock(asr));
            // With the Asr method changed and delay_linear tapped, Isha must come exactly 120
            // minutes after Maghrib.
            Assert.Equal(TimeSpan.FromMinutes(120), Clock(Time(screen, 5)) - Clock(Time(screen, 4)));
        }

        [Fact]
        public void TappingAPrayerTogglesItsDailyAlarm()
        {
            var device = WithMakkah();
            var screen = device.Command("item listQuranname 2");
            Assert.Contains("toast: تم تفعيل التنبيه", screen);
            Assert.Contains("bg=speaker", Row(screen, 2));
            var alarm = device.Command("alarms");
            // The hh\:mm format pads to two digits, and every 1.00:00:00 is a one-day TimeSpan, so
            // the alarm repeats daily at the listed Dhuhr time.
            Assert.Contains($"{Clock(Time(screen, 2)):hh\\:mm} every 1.00:00:00 -> AlarmReceiver com.syretec.ACTION_ALARM_douhr", alarm);
            screen = device.Command("item listQuranname 2");
            Assert.Contains("toast: تم الغاء التنبيه", screen);
            Assert.Contains("bg=quietMood", Row(screen, 2));
            Assert.Empty(device.Alarms);
        }

        [Fact]
        public void ThemeAndNotifiedPrayersAreSavedFromTheirChoosers()
        {
            var device = WithMakkah();
            device.Command("menu setting");
            device.Command("tap notify_linear");
            device.Command("choose 0");
            device.Command("choose 5");
            // Choosing Fajr and Isha then cancelling sets no alarms; the same choices confirmed
            // set both.
            device.Command("button negative");
            Assert.Empty(device.Alarms);
            device.Command("tap notify_linear");
            device.Command("choose 0");
            device.Command("choose 5");
            var screen = device.Command("button positive");
            Assert.Contains("notify_txt TextView \" الفجر  العشاء \"", screen);
            var alarms = device.Command("alarms");
            Assert.Equal(2, device.Alarms.Count);
            Assert.Contains("AlarmReceiver com.syretec.ACTION_ALARM_fajer", alarms);
            Assert.Contains("AlarmReceiver com.syretec.ACTION_ALARM_isha", alarms);
            device.Command("tap theme_linear");
            // Choosing a theme takes the app back to MainActivity with the theme applied.
            screen = device.Command("choose 0");
            Assert.StartsWith("[MainActivity]", screen);
            Assert.Contains("theme: LightTheme2 (android:Theme.Holo.Light", screen);
        }

        [Fact]
        public void AzkarReminderIsSetWhenThePickerClosesAndUncheckingCancelsIt()
        {
            var device = App.Start();
            device.Command("menu setting");
            Assert.Contains("dialog: time picker", device.Command("tap azkarSabah_linear"));
            var screen = device.Command("time 5 30");
            Assert.Contains("azkarSabah_ck CheckBox \"أذكار الصباح\" [x]", screen);
            // The picker ticks the checkbox and shows 5:30 without a leading zero, while the alarm
            // list pads it to 05:30.
            Assert.Contains("azkarSabahTime_txt TextView \"5:30\"", screen);
            Assert.Contains("05:30 every 1.00:00:00 -> azkarAlarmReceiver com.syretec.ACTION_ALARM_Sabah", device.Command("alarms"));
            Assert.Contains("azkarSabah_ck CheckBox \"أذكار الصباح\" [ ]", device.Command("tap azkarSabah_linear"));
            Assert.Empty(device.Alarms);
        }
    }
}
