/*
 * Fires the app's prayer and azkar alarms on the device and checks what follows. It covers the
 * call-to-prayer screen with its sound and audio focus, notifications that replace each other and
 * open the right screen, alarms set again after a boot, and text broadcast by another app. Each
 * test calls App.Start, so each begins on an empty data folder and sets its own preferences and
 * alarms.
 */
using Xunit;

namespace slidingTap.Tests
{
    public class AlarmTests
    {
        /// <summary>Makkah saved and the Dhuhr alarm enabled from the prayer tab.</summary>
        static StandIn.Device WithDhuhrAlarm()
        {
            var device = App.Start();
            // Writing the location straight into the preferences skips the location dialog the
            // prayer tab otherwise shows, so the next taps land on the prayer list.
            device.Prefs.Edit().PutFloat("lo", 39.8262f).PutFloat("la", 21.4225f).PutFloat("timeZone", 3).Apply();
            device.Command("tab 3");
            // Row 2 of the prayer list is Dhuhr; tapping it enables that prayer's daily alarm.
            device.Command("item listQuranname 2");
            return device;
        }

        [Fact]
        public void CallToPrayerPlaysUntilStoppedAndGivesBackAudioFocus()
        {
            var device = WithDhuhrAlarm();
            var screen = device.Command("alarm 0");
            Assert.StartsWith("[azanActivity] تنبيه", screen);
            Assert.Contains("textView345 TextView \"عزيزي المسلم حان الان موعد صلاة الظهر\"", screen);
            Assert.Contains("sound: azan1.mp3 playing", screen);
            Assert.Contains("audio focus: azanActivity", screen);
            // Firing does not use up the alarm: it repeats daily, so the one alarm is still set.
            Assert.Single(device.Alarms);
            screen = device.Command("tap button1");
            Assert.StartsWith("[MainActivity]", screen);
            Assert.DoesNotContain("sound:", screen);
            Assert.DoesNotContain("audio focus", screen);
            // A second firing that nobody stops must still close by itself within six seconds.
            device.Command("alarm 0");
            Assert.StartsWith("[MainActivity]", device.Command("wait 6"));
        }

        [Fact]
        public void PrayerMessageOpensThePrayerTabAndReplacesTheLastOne()
        {
            var device = WithDhuhrAlarm();
            // notifyType 1 turns the same alarm into a notification instead of the full
            // call-to-prayer screen.
            device.Prefs.Edit().PutInt("notifyType", 1).Apply();
            device.Command("tab 0");
            device.Command("alarm 0");
            // Two firings leave only notification 0: the second replaces the first.
            var screen = device.Command("alarm 0");
            Assert.Contains("notification 0: موعد الصلاة | عزيزي المسلم حان الان موعد صلاة الظهر", screen);
            Assert.DoesNotContain("notification 1", screen);
            Assert.Single(device.Alarms);
            screen = device.Command("notify 0");
            Assert.Contains("[3: اوقات الصلاة]", screen);
            Assert.DoesNotContain("notification 0", screen);
        }

        [Fact]
        public void AzkarReminderOpensItsText()
        {
            var device = App.Start();
            device.Command("menu setting");
            device.Command("tap azkarSleep_linear");
            // Each time command answers the picker opened by the tap before it, so sleep at 22:00
            // is set first and becomes alarm 0, and morning at 5:00 becomes alarm 1.
            device.Command("time 22 0");
            device.Command("tap azkarSabah_linear");
            device.Command("time 5 0");
            Assert.Contains("notification 0: موعد الأذكار | عزيزي المسلم حان الان وقت اذكار النوم", device.Command("alarm 0"));
            // A later morning reminder leaves the sleep one opening its own text.
            device.Command("alarm 1");
            var screen = device.Command("notify 0");
            Assert.StartsWith("[douaDetails] أذكار النوم", screen);
            Assert.Contains("douaDetails TextView \"باسمك ربي وضعت جنبي", screen);
        }

        [Fact]
        public void BootSetsTheEnabledAlarmsAgain()
        {
            var device = WithDhuhrAlarm();
            device.Command("menu setting");
            device.Command("tap azkarUp_linear");
            device.Command("time 6 15");
            device.Command("boot");
            var alarms = device.Command("alarms");
            Assert.Equal(2, device.Alarms.Count);
            Assert.Contains("AlarmReceiver com.syretec.ACTION_ALARM_douhr", alarms);
            Assert.Contains("06:15 every 1.00:00:00 -> azkarAlarmReceiver com.syretec.ACTION_ALARM_Up", alarms);
        }

        [Fact]
        public void AnotherAppsTextIsShownAsAToast()
        {
            var device = App.Start();
            Assert.Contains("toast: السلام", device.Command("broadcast com.syretec.text MyData=السلام"));
            Assert.Contains("toast: Data not available", device.Command("broadcast com.syretec.text"));
        }
    }
}
