/*
 * Sets the location from the settings' automatic button in three cases: a position already known,
 * location off with the system prompt accepted, and the prompt cancelled.
 */
using Xunit;

namespace slidingTap.Tests
{
    public class LocationTests
    {
        /// <summary>
        /// Opens the location row in the settings, which shows the dialog that holds automaticBt.
        /// </summary>
        static StandIn.Device Automatic(StandIn.Device device)
        {
            device.Command("menu setting");
            device.Command("tap location_linear");
            return device;
        }

        [Fact]
        public void KnownPositionIsSavedAtOnceAndUsedForPrayerTimes()
        {
            var device = App.Start();
            // The fix comes before the tap, so it is saved at once with no dialog.
            device.Command("gps 24.7136 46.6753");
            var screen = Automatic(device).Command("tap automaticBt");
            // The screen shows the two numbers in the reverse order from the gps command.
            Assert.Contains("location_txt TextView \" موقعك الحالي  : 46.6753,24.7136\"", screen);
            Assert.Contains("toast: تم تحديد الموقع بنجاح..", screen);
            Assert.DoesNotContain("dialog:", screen);
            // The tests run in Asia/Kolkata (zone.runsettings): the half hour is kept.
            Assert.Equal(5.5f, device.Prefs.GetFloat("timeZone", 100));
            device.Command("back");
            Assert.Contains("5: tapName \"العشاء\" | txtDate", device.Command("tab 3"));
        }

        [Fact]
        public void WithLocationOffTheSystemAsksAndTheNextFixIsSaved()
        {
            var device = Automatic(App.Start());
            Assert.Contains("Turn on the device's location?", device.Command("tap automaticBt"));
            Assert.Contains("dialog: googleLocationDialogFragment", device.Command("button positive"));
            // The fix that arrives after the prompt is accepted is the one saved.
            var screen = device.Command("gps 21.4225 39.8262");
            Assert.Contains("location_txt TextView \" موقعك الحالي  : 39.8262,21.4225\"", screen);
            Assert.Equal(21.4225f, device.Prefs.GetFloat("la", 0), 3);
        }

        [Fact]
        public void CancelledLocationDialogSavesNothing()
        {
            var device = Automatic(App.Start());
            device.Command("tap automaticBt");
            // After a cancel, a later fix is ignored and la stays at its default of 0.
            var screen = device.Command("button negative");
            Assert.DoesNotContain("dialog:", screen);
            screen = device.Command("gps 21.4225 39.8262");
            Assert.Contains("location_txt TextView \"لم يتم تحديد موقعك بعد ..\"", screen);
            Assert.Equal(0f, device.Prefs.GetFloat("la", 0));
        }
    }
}
