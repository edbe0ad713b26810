/*
 * Plays one recitation track, from a saved file if one exists and otherwise streamed from a
 * server, and can save the stream to the app data folder. The intent extras "titel", "details" and
 * "ServerName" select the track, and the number is zero-padded to three digits to build both the
 * file name and the URL. MediaPlayer prepares asynchronously; Player_Prepared takes audio focus,
 * starts playback and starts a one-second timer that moves the seek bar and elapsed time. Pausing,
 * completion and focus loss stop that timer and give up focus. After a download, the click handler
 * tells local from remote by the button text, and OnStop posts a reopen notification while audio
 * plays.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using System.Timers;
using Android.Media;
using Java.IO;
using Android.Content;
using Android.Gms.Ads;
using Android.Transitions;
using Android.Net;
using Android.Provider;
using slidingTap.DbHelper;
using System.Net;
using Android.Preferences;
using Java.Net;
using Android.Content.PM;

namespace slidingTap
{
    [Activity(Label = "playerActivity", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    public class playerActivity : MyCustomActivity, AudioManager.IOnAudioFocusChangeListener
    {
        /// <summary>
        /// Fires on a thread-pool thread, so T_Elapsed marshals to the UI thread. It is stopped and
        /// nulled whenever the screen is left.
        /// </summary>
        System.Timers.Timer t;
        AudioManager am;
        /// <summary>
        /// True while streaming; Player_Prepared uses it to decide whether the download button
        /// stays enabled.
        /// </summary>
        bool internet = true;
        SeekBar seekBar1;
        ImageButton startPauseBtn;
        protected MediaPlayer player;
        Button bustart;
        TextView txt1, txt2, txt3;
        string ServerName;
        WebClient client;
        /// <summary>
        /// Set when leaving via Home; the buffering and download-progress callbacks check it to
        /// release the player or cancel the download.
        /// </summary>
        bool cancelPrepar = false;
        string soraName;
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            // Tears down in the same order as OnBackPressed: abandon focus, stop the timer,
            // release the player, then finish.
            if (itemId == Android.Resource.Id.Home)
            {
                if (am != null)
                {
                    am.AbandonAudioFocus(this);
                }
                if (t != null)
                {
                    t.Stop();
                    t = null;
                }
                if (player != null)
                {
                    player.Release();
                    player = null;
                }
                cancelPrepar = true;
                Finish();

            }
            return base.OnOptionsItemSelected(item);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            soraName = Intent.GetStringExtra("titel") ?? "Data not available";
            // Defaults to 0 when the extra is missing, which pads to "000".
            int details = Intent.GetIntExtra("details", 0);
            ServerName = Intent.GetStringExtra("ServerName") ?? "Data not available";
            String soraNO = "";
            // Pads to three digits: 7 gives "007", 42 gives "042" and 114 stays "114".
            if (details < 10)
            {
                soraNO = "00" + details;
            }
            else if (details < 100)
            {
                soraNO = "0" + details;
            }
            else
            {
                soraNO = details + "";
            }
            this.Title = "الاستماع الى سورة " + soraName;
            SetContentView(Resource.Layout.playerActivity);
            AdView adView = FindViewById<AdView>(Resource.Id.adViewU);
            AdRequest adRequest = new AdRequest.Builder().Build();
            adView.LoadAd(adRequest);
            bustart = FindViewById<Button>(Resource.Id.bustart);
            bustart.Enabled = false;
            // This name is rebuilt the same way in the download completion handler, so a saved
            // file is found here on a later launch.
            string destin = ServerName + "Rafiq" + soraNO + ".mp3";
            var destinationPath = System.IO.Path.Combine(
               System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), destin);
            if (System.IO.File.Exists(destinationPath))
            {
                PreparePlayer(destinationPath);
                // Set after PreparePlayer but before the asynchronous Prepared event, so Prepared
                // sees local playback and disables the download button.
                internet = false;
                bustart.Text = "الملف يعمل من الهاتف";
            }
            else
            {
                var conMgr = (ConnectivityManager)GetSystemService(ConnectivityService);
                if (conMgr.ActiveNetworkInfo != null && conMgr.ActiveNetworkInfo.IsConnected)
                {
                    // The host comes from the number LnaguageClass.serverNumber returns for
                    // ServerName, and the path is the server name and padded track number.
                    string url = "http://server" + LnaguageClass.serverNumber(ServerName) + ".mp3quran.net/" + ServerName + "/" + soraNO + ".mp3";
                    PreparePlayer(url);
                    bustart.Text = "جاري تشغيل السورة .. فضلا انتظر .. ";
                }
                else
                {
                    bustart.Text = "يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى";
                }
            }
            // Prepared is raised through the main thread's message loop, so it cannot run before
            // OnCreate returns and t exists.
            t = new System.Timers.Timer();
            t.Interval = 1000;
            t.Elapsed += T_Elapsed;
            seekBar1 = FindViewById<SeekBar>(Resource.Id.seekBar1);
            txt1 = FindViewById<TextView>(Resource.Id.txt1);
            txt2 = FindViewById<TextView>(Resource.Id.txt2);
            seekBar1.ProgressChanged += SeekBar1_ProgressChanged;
            bustart.Click += (b, d) =>
            {
                // Compared with the exact text WriteTextAsync sets after saving. Any other button
                // text starts a download, unless one is still running.
                if (bustart.Text == "تم تحميل الملف بنجاح... اضغط للتشغيل من الهاتف")
                {
                    this.internet = false;
                    PreparePlayer(destinationPath);
                }
                else if (client == null || !client.IsBusy)
                {
                    download(soraNO);
                }

            };
            startPauseBtn = FindViewById<ImageButton>(Resource.Id.startPause);
            // Stays disabled until Player_Prepared enables it, because player may not be ready
            // before then.
            startPauseBtn.Enabled = false;
            startPauseBtn.Click += (b, d) =>
            {

                if (player.IsPlaying)
                {

                    player.Pause();
                    t.Stop();
                    if (am != null)
                    {
                        am.AbandonAudioFocus(this);
                    }
                    startPauseBtn.SetImageResource(Resource.Drawable.play);
                }
                else
                {
                    am = (AudioManager)GetSystemService(Context.AudioService);
                    // Resumes only if focus is granted; otherwise the tap has no effect.
                    if (am.RequestAudioFocus(this, Stream.Music, AudioFocus.Gain) == AudioFocusRequest.Granted)
                    {
                        player.Start();
                        t.Start();
                        startPauseBtn.SetImageResource(Resource.Drawable.pause);
                    }
                }
            };
        }
        /// <summary>
        /// Notification id 10 is fixed, so repeated stops replace one notification. Request code 11
        /// with UpdateCurrent refreshes the extras, and the intent repeats the three extras so
        /// tapping it reopens the same track.
        /// </summary>
        protected override void OnStop()
        {
            if (player != null)
            {
                if (player.IsPlaying)
                {
                    int mynotificationID = 10;
                    Intent resultIntent = new Intent(this, typeof(playerActivity));
                    resultIntent.PutExtra("titel", soraName);
                    resultIntent.PutExtra("details", Intent.GetIntExtra("details", 0));
                    resultIntent.PutExtra("ServerName", ServerName);
                    var pendingIntent = PendingIntent.GetActivity(this, 11, resultIntent, PendingIntentFlags.UpdateCurrent);
                    Notification notification = new Notification.Builder(this).SetContentIntent(pendingIntent)
                     .SetContentTitle("صديق المسلم").SetContentText("جاري الآن " + Title).SetAutoCancel(true)
                     .SetSmallIcon(Resource.Drawable.muIcon1).Build();
                    ((NotificationManager)GetSystemService(Context.NotificationService)).Notify(mynotificationID, notification);
                }
            }
            base.OnStop();
        }
        public override void OnBackPressed()
        {

            if (am != null)
            {
                am.AbandonAudioFocus(this);
            }
            if (t != null)
            {
                t.Stop();
                t = null;
            }
            if (player != null)
            {
                player.Release();
                player = null;
            }
            base.OnBackPressed();

        }
        /// <summary>
        /// Progress is in milliseconds because Max is set to the duration; seeking happens only for
        /// user drags while playing.
        /// </summary>
        void SeekBar1_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            if (player != null)
            {
                if (e.FromUser && player.IsPlaying)
                {
                    player.SeekTo(e.Progress);
                }
            }
        }

        /// <summary>
        /// 75,000 ms shows "1:15", 65,000 ms shows "1:5" (no zero padding), and 3,725,000 ms shows
        /// "1:2:5".
        /// </summary>
        void T_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                // The player may have been released before this queued update ran.
                if (player == null)
                {
                    return;
                }
                seekBar1.Progress = player.CurrentPosition;
                var position = TimeSpan.FromMilliseconds(player.CurrentPosition);
                if (position.Hours > 0)
                {
                    txt1.Text = $"{position.Hours}:{position.Minutes}:{position.Seconds}";
                }
                else
                {
                    txt1.Text = $"{position.Minutes}:{position.Seconds}";
                }
            });
        }

        /// <summary>
        /// The first call creates the player and attaches its handlers once; later calls Reset it
        /// for reuse, so handlers are never attached twice. The source may be a local path or a
        /// URL.
        /// </summary>
        public void PreparePlayer(String filePath)
        {
            if (player == null)
            {
                player = new MediaPlayer();
                player.SetAudioStreamType(Stream.Music);
                player.Completion += Player_Completion;

                player.BufferingUpdate += Player_BufferingUpdate;
                player.Prepared += Player_Prepared;
                // A stream that cannot be fetched fails after PrepareAsync has returned, so the
                // catch below never sees it.
                player.Error += (s, e) =>
                {
                    bustart.Text = "يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى";
                    bustart.Enabled = false;
                };
            }
            else
            {
                player.Reset();
            }
            player.SetDataSource(filePath);
            try
            {
                
                 player.PrepareAsync();
                
            }
            catch
            {
                bustart.Text = "يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى";
                bustart.Enabled = false;
            }
        }

        /// <summary>
        /// Only streamed sources report buffering, so this release path applies to network
        /// playback.
        /// </summary>
        private void Player_BufferingUpdate(object sender, MediaPlayer.BufferingUpdateEventArgs e)
        {
            if (cancelPrepar)
            {
                player.Release();
                player = null;
            }
        }

        /// <summary>
        /// Runs whenever preparation finishes, including a switch to the downloaded file, and
        /// restores the button state for the current source.
        /// </summary>
        private void Player_Prepared(object sender, System.EventArgs e)
        {
            am = (AudioManager)GetSystemService(Context.AudioService);
            if (am.RequestAudioFocus(this, Stream.Music, AudioFocus.Gain) == AudioFocusRequest.Granted)
            {
                player.Start();
                this.t.Start();
            }
            if (internet)
            {
                bustart.Text = "الملف يعمل من الانترنت .. اضغط للتحميل";
                bustart.Enabled = true;
            }
            else
            {
                bustart.Text = "الملف يعمل من الهاتف";
                bustart.Enabled = false;
            }
            startPauseBtn.SetImageResource(Resource.Drawable.pause);
            startPauseBtn.Enabled = true;
            // Duration is in milliseconds, matching CurrentPosition in the timer, so the seek bar
            // and timer share units.
            seekBar1.Max = player.Duration;

            var duration = TimeSpan.FromMilliseconds(player.Duration);
            if (duration.Hours > 0)
            {
                txt2.Text = $"{duration.Hours}:{duration.Minutes}:{duration.Seconds}";
            }
            else
            {
                txt2.Text = $"{duration.Minutes}:{duration.Seconds}";
            }
            txt1.Text = "0:0";
        }

        /// <summary>
        /// Resets the controls to the idle state and gives up focus; the player itself is kept.
        /// </summary>
        private void Player_Completion(object sender, System.EventArgs e)
        {
            if (player != null)
            {
                if (player.IsPlaying)
                {
                    player.Stop();

                }
            }
            startPauseBtn.SetImageResource(Resource.Drawable.play);
            seekBar1.Progress = 0;
            t.Stop();
            if (am != null)
            {
                am.AbandonAudioFocus(this);
            }
        }

        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {

        }


        /// <summary>
        /// Each call replaces client with a new WebClient; the click handler checks IsBusy so a
        /// second download does not start while one is running.
        /// </summary>
        private void download(string sNo)
        {
            client = new WebClient();
            byte[] bytes = null;
            string url = "http://server" + LnaguageClass.serverNumber(ServerName) + ".mp3quran.net/" + ServerName + "/" + sNo + ".mp3";
            try
            {
                client.DownloadDataAsync(new System.Uri(url));
              
            }
            catch
            {
                bustart.Text = "يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى";
                bustart.Enabled = false;
            }
            client.DownloadProgressChanged += Client_DownloadProgressChanged;
            client.DownloadDataCompleted += async (s, e) =>
            {
                try
                {
                    // Reading Result throws when the download failed or was cancelled, which lands
                    // in the catch and shows the error text.
                    bytes = e.Result;

                    // Uses the same name pattern as OnCreate, so the next launch plays this file
                    // locally.
                    string destination = ServerName + "Rafiq" + sNo + ".mp3";

                    var destinationPath = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), destination);

                    await WriteTextAsync(destinationPath, bytes);

                }
                catch
                {
                    bustart.Text = "يبدو انه لا يوجد انترنت . فضلا حاول مره اخرى";
                }

            };
        }

        /// <summary>
        /// Shows the percentage on the button, which the user sees instead of the download prompt
        /// while saving.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            bustart.Text = "جاري التحميل ... " + e.ProgressPercentage + "%";

            if (cancelPrepar)
            {
                client.CancelAsync();
            }
        }


        /// <summary>
        /// Writes all bytes, then sets the exact button text the click handler compares against to
        /// switch to local playback.
        /// </summary>
        private async Task WriteTextAsync(string destination, byte[] bytes)
        {
            using (var sourceStream = new System.IO.FileStream(destination, System.IO.FileMode.OpenOrCreate))
            {
                await sourceStream.WriteAsync(bytes, 0, bytes.Length);
                sourceStream.Flush();
                Toast.MakeText(this,"downloded",ToastLength.Short).Show();
            }
            bustart.Text = "تم تحميل الملف بنجاح... اضغط للتشغيل من الهاتف";
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {

        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {

        }

        public void OnAudioFocusChange([GeneratedEnum] AudioFocus focusChange)
        {
            // Permanent and transient loss both pause and abandon focus; other changes, including
            // regained focus, are ignored, so playback resumes only from the button.
            switch (focusChange)
            {
                case AudioFocus.Loss:
                    if (player != null && player.IsPlaying)
                    {
                        player.Pause();
                        this.t.Stop();
                        startPauseBtn.SetImageResource(Resource.Drawable.play);
                        if (am != null)
                        {
                            am.AbandonAudioFocus(this);
                        }
                    }
                    break;
                case AudioFocus.LossTransient:
                    if (player != null && player.IsPlaying)
                    {
                        player.Pause();
                        this.t.Stop();
                        startPauseBtn.SetImageResource(Resource.Drawable.play);
                        if (am != null)
                        {
                            am.AbandonAudioFocus(this);
                        }
                    }
                    break;
            }
        }
    }
}
