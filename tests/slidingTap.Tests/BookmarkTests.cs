/*
 * Adds a reading bookmark from the third tab by choosing a surah and then an aya. It checks that
 * the bookmark is shown with its aya and date, survives a restart on the same data folder, and is
 * deleted only after a confirmation.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace slidingTap.Tests
{
    public class BookmarkTests
    {
        static StandIn.Device AddBookmark(string dataDir = null)
        {
            var device = App.Start(dataDir);
            device.Command("tab 2");
            Assert.Contains("113: Sora_nameTitle \"الناس\"", device.Command("tap addQuran"));
            var ayat = device.Command("item soraList_grid 35");
            // Ya-Sin has 83 ayat: one button each, no more.
            Assert.Equal(83, Regex.Matches(ayat, "button3 ").Count);
            Assert.Contains("82: button3 \"83\"", ayat);
            // Cell 11 of the aya grid is aya 12, the number the saved row then shows.
            device.Command("item gridView 11");
            return device;
        }

        [Fact]
        public void ChosenAyaIsSavedAndStaysAfterARestart()
        {
            var device = AddBookmark();
            Assert.Matches("0: tapName \"يس\" \\| txtAya \"12\" \\| txtDate \"\\d{4}/\\d+/\\d+ / ", device.Screen());
            device = App.Start(device.DataDir);
            Assert.Contains("0: tapName \"يس\" | txtAya \"12\"", device.Command("tab 2"));
        }

        [Fact]
        public void DeletingAsksFirstAndOnlyYesDeletes()
        {
            var device = AddBookmark();
            Assert.Contains("هل تريد حذف هذه التلاوة ؟", device.Command("item listQuranname 0"));
            // The positive button keeps the bookmark; only the negative one deletes it, as the
            // toast confirms.
            Assert.Contains("0: tapName \"يس\"", device.Command("button positive"));
            device.Command("item listQuranname 0");
            var screen = device.Command("button negative");
            Assert.Contains("toast: تم الحذف", screen);
            Assert.DoesNotContain("tapName \"يس\"", screen);
        }
    }
}
