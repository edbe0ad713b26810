/*
 * Plays recitations through playerActivity against files put on the local proxy server with
 * App.Recitation. App's static constructor points HTTP_PROXY at that server, so the app keeps its
 * real URLs and App.Server.Requests records each one. The files are silent audio of a given
 * length, and wait commands let device time pass while the player counts and the server sends.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace slidingTap.Tests
{
    public class PlayerTests
    {
        /// <summary>Opens surah `row` of reciter `reciter` from the first tab.</summary>
        static StandIn.Device Open(int reciter, int row, StandIn.Device device = null)
        {
            device ??= App.Start();
            device.Command("item listQuranname " + reciter);
            device.Command("item listView1 " + row);
            return device;
        }

        /// <summary>
        /// Reads the seconds of a 0:SS label; for example, txt1 showing 0:04 gives 4. A minute or
        /// more, or no such label, leaves the group empty and int.Parse throws.
        /// </summary>
        static int Seconds(string screen, string id) => int.Parse(Regex.Match(screen, id + " TextView \"0:(\\d+)\"").Groups[1].Value);

        [Fact]
        public void StreamPlaysPausesSeeksAndEnds()
        {
            // Reciter row 1 streams from server7 under basit, and row 35 is surah 36, asked for as
            // 036.mp3.
            App.Recitation("server7.mp3quran.net/basit/036.mp3", 12);
            var device = Open(1, 35);
            var screen = device.Command("wait 2");
            Assert.Contains("http://server7.mp3quran.net/basit/036.mp3", App.Server.Requests);
            Assert.Contains("bustart Button \"الملف يعمل من الانترنت .. اضغط للتحميل\"", screen);
            // txt2 is the total length, 0:12 from the 12-second file; txt1 counts the time played.
            Assert.Contains("txt2 TextView \"0:12\"", screen);
            Assert.Contains("startPause ImageButton img=pause", screen);
            Assert.Contains("audio focus: playerActivity", screen);
            var counted = Seconds(device.Command("wait 2"), "txt1");
            Assert.True(counted >= 2);
            screen = device.Command("tap startPause");
            Assert.Contains("img=play", screen);
            Assert.Contains("sound: 036.mp3 paused", screen);
            Assert.DoesNotContain("audio focus", screen);
            screen = device.Command("tap startPause");
            Assert.Contains("sound: 036.mp3 playing", screen);
            Assert.Contains("audio focus: playerActivity", screen);
            // Seeking to 5000 ms moves the position to 0:05; after the wait the bar is back at 0
            // and the button shows play, as when playback ends.
            Assert.Contains("sound: 036.mp3 playing 0:05", device.Command("seek seekBar1 5000"));
            screen = device.Command("wait 5");
            Assert.Contains("seekBar1 SeekBar 0/", screen);
            Assert.Contains("startPause ImageButton img=play", screen);
        }

        [Fact]
        public void WithoutTheNetworkNothingPlays()
        {
            var device = App.Start();
            device.Command("net off");
            var screen = Open(0, 1, device).Screen();
            Assert.Contains("bustart Button \"يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى\" (disabled)", screen);
            Assert.DoesNotContain("sound:", screen);
            // With the network back, a surah that the server does not have fails the same way.
            device.Command("back");
            device.Command("net on");
            // Row 2 is surah 3, for which no file was put on the server, so the 404 gets the same
            // message as having no network.
            device.Command("item listView1 2");
            screen = device.Command("wait 2");
            Assert.Contains("bustart Button \"يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى\" (disabled)", screen);
            Assert.DoesNotContain("sound:", screen);
        }

        [Fact]
        public void DownloadSavesTheSurahWhichThenPlaysFromThePhone()
        {
            // The server sends 16384 bytes per 100 ms. Thirty seconds are 1149 frames of 417
            // bytes, or 479133 bytes, so about 30 chunks and 3 seconds; that is why one second in,
            // the button shows a percentage and four seconds later it shows the download finished.
            App.Recitation("server8.mp3quran.net/afs/007.mp3", 30);
            var device = Open(0, 6);
            device.Command("wait 4");
            device.Command("tap bustart");
            Assert.Matches("bustart Button \"جاري التحميل ... \\d+%\"", device.Command("wait 1"));
            var screen = device.Command("wait 4");
            Assert.Contains("toast: downloded", screen);
            Assert.Contains("bustart Button \"تم تحميل الملف بنجاح... اضغط للتشغيل من الهاتف\"", screen);
            // The download is saved in .config as afsRafiq007.mp3 with the server's bytes
            // unchanged.
            Assert.Equal(App.Silence(30), File.ReadAllBytes(device.AppData("afsRafiq007.mp3")));
            Assert.Contains("sound: afsRafiq007.mp3 playing", device.Command("tap bustart"));
            device.Command("back");
            device.Command("net off");
            screen = device.Command("item listView1 6");
            Assert.Contains("bustart Button \"الملف يعمل من الهاتف\" (disabled)", screen);
            Assert.Contains("sound: afsRafiq007.mp3 playing", screen);
        }

        [Fact]
        public void SavedNamesAndUrlsAgreeOnTheThreeDigitNumber()
        {
            var device = App.Start();
            // A saved afsRafiq045.mp3 must serve row 44 without asking the server for 045.mp3,
            // while row 113 streams as 114.mp3.
            File.WriteAllBytes(device.AppData("afsRafiq045.mp3"), App.Silence(5));
            Assert.Contains("sound: afsRafiq045.mp3 playing", Open(0, 44, device).Screen());
            device.Command("back");
            device.Command("item listView1 113");
            Assert.Contains("http://server8.mp3quran.net/afs/114.mp3", App.Server.Requests);
            Assert.DoesNotContain("http://server8.mp3quran.net/afs/045.mp3", App.Server.Requests);
        }

        [Fact]
        public void LeavingWhilePlayingPostsANotificationThatBringsThePlayerBack()
        {
            App.Recitation("server13.mp3quran.net/husr/112.mp3", 20);
            var device = Open(2, 111);
            device.Command("wait 2");
            // Going home while playing posts a notification that reopens the player; leaving it
            // with up stops the sound.
            var screen = device.Command("home");
            Assert.Contains("| جاري الآن الاستماع الى سورة الإخلاص", screen);
            Assert.StartsWith("[playerActivity] الاستماع الى سورة الإخلاص", device.Command("notify 0"));
            screen = device.Command("up");
            Assert.StartsWith("[quranSoarActvity]", screen);
            Assert.DoesNotContain("sound:", screen);
        }

        [Fact]
        public void CallToPrayerTakesTheFocusAndPausesTheRecitation()
        {
            App.Recitation("server10.mp3quran.net/minsh/018.mp3", 20);
            var device = Open(3, 17);
            device.Command("wait 2");
            // Location and ID2 are set, then boot sets alarms from them; the player is opened
            // again before the alarm fires.
            device.Prefs.Edit().PutFloat("lo", 39.8262f).PutFloat("la", 21.4225f).PutFloat("timeZone", 3).PutBoolean("ID2", true).Apply();
            device.Command("boot");
            device = Open(3, 17, device);
            device.Command("wait 2");
            var screen = device.Command("alarm 0");
            Assert.StartsWith("[azanActivity]", screen);
            Assert.Contains("sound: 018.mp3 paused", screen);
            Assert.Contains("sound: azan1.mp3 playing", screen);
            Assert.Contains("audio focus: azanActivity", screen);
        }
    }
}
