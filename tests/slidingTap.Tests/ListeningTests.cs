/*
 * Follows navigation from the main lists to their detail screens: reciter to surah list to player,
 * a dua to its text, and the detail screen opened with no extras. It also covers the main menu's
 * share and settings entries, with the up and back keys unwinding them.
 */
using Android.Content;
using Xunit;

namespace slidingTap.Tests
{
    public class ListeningTests
    {
        [Fact]
        public void ReciterOpensItsSurahsAndASurahOpensThePlayer()
        {
            var device = App.Start();
            // With the network off the player does not stream, so only the screen and its intent
            // are checked.
            device.Command("net off");
            var screen = device.Command("item listQuranname 1");
            Assert.StartsWith("[quranSoarActvity] الاستماع الى عبد الباسط عبد الصمد", screen);
            Assert.Contains("113: textView3 \"الناس\"", screen);
            screen = device.Command("item listView1 35");
            Assert.StartsWith("[playerActivity] الاستماع الى سورة يس", screen);
            Assert.Contains("startPause ImageButton (disabled) img=play", screen);
            // Row 35 carries 36 in the details extra: list rows count from 0 and surahs from 1.
            Assert.Equal("basit", device.Top.Intent.GetStringExtra("ServerName"));
            Assert.Equal(36, device.Top.Intent.GetIntExtra("details", 0));
            Assert.StartsWith("[quranSoarActvity]", device.Command("up"));
            Assert.StartsWith("[MainActivity]", device.Command("back"));
        }

        [Fact]
        public void DuaOpensWithItsTextUnderItsName()
        {
            var device = App.Start();
            device.Command("tab 1");
            var screen = device.Command("item tabAdaayLayout_ListView 4");
            Assert.StartsWith("[douaDetails] دعاء الكرب", screen);
            Assert.Contains("douaDetails TextView \"لا إله إلا الله العظيم الحليم", screen);
        }

        [Fact]
        public void DuaDetailsWithoutExtrasShowsRowTwo()
        {
            var device = App.Start();
            // Started with no extras, the detail screen falls back to the sleep azkar text under a
            // general title.
            device.StartActivity(device.AppContext, new Intent(device.AppContext, typeof(douaDetails)));
            var screen = device.Command("screen");
            Assert.StartsWith("[douaDetails] أدعية و أذكار", screen);
            Assert.Contains("douaTitle TextView \"أذكار النوم\"", screen);
            Assert.Contains("douaDetails TextView \"باسمك ربي وضعت جنبي", screen);
        }

        [Fact]
        public void MainMenuSharesAndOpensTheSettings()
        {
            var device = App.Start();
            // Share opens a system chooser around a plain-text SEND intent.
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.extra.INTENT=[android.intent.action.SEND type=text/plain", device.Command("menu share"));
            var screen = device.Command("menu setting");
            Assert.StartsWith("[settingActivity] الاعدادات", screen);
            Assert.Contains("prayMethod_txt TextView \"الهيئة المصرية العامة للمساحة\"", screen);
            Assert.Contains("azkarSleepTime_txt TextView \"23:00\"", screen);
            Assert.StartsWith("[MainActivity]", device.Command("back"));
            // Back from MainActivity leaves the app for the home screen.
            Assert.StartsWith("[home screen]", device.Command("back"));
        }
    }
}
