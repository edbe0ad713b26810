/*
 * Checks the first launch: the splash copies the database and the call-to-prayer sound into the
 * data folder, then MainActivity shows four tabs and the reciter list.
 */
using System.IO;
using Xunit;

namespace slidingTap.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void SplashCopiesTheAssetsThenMainActivityShowsTheTabsAndReciters()
        {
            var device = App.Start();
            // Documents under the data folder is where App.Personal looks.
            Assert.True(File.Exists(device.Personal("QuranDB.db3")));
            Assert.True(File.Exists(device.Personal("azan1.mp3")));
            var screen = device.Screen();
            Assert.StartsWith("[MainActivity]", screen);
            // Square brackets mark the selected tab; the pager must change with it, as the second
            // test checks for tabs 1 and 2.
            Assert.Contains("tabs: [0: استماع للقران الكريم] | 1: أدعية وأذكار | 2: متابعة التلاوة | 3: اوقات الصلاة", screen);
            Assert.Contains("0: tapName \"مشاري راشد العفاسي\"", screen);
            Assert.Contains("11: tapName \"ياسر الدوسري\"", screen);
        }

        [Fact]
        public void TabsAndPagerStayInStep()
        {
            var device = App.Start();
            var screen = device.Command("tab 1");
            Assert.Contains("[1: أدعية وأذكار]", screen);
            Assert.Contains("0: tabAdaayListItem_Title \"أذكار الاستيقاظ من النوم\"", screen);
            screen = device.Command("tab 2");
            Assert.Contains("[2: متابعة التلاوة]", screen);
            Assert.Contains("addQuran Button \"إضافة تلاوة\"", screen);
        }
    }
}
