/*
 * Shows the prayer message full screen and plays the azan1.mp3 file that splashActivity copies
 * into the personal folder. Playback starts only when audio focus is granted. OnAudioFocusChange
 * pauses on a brief loss, resumes on regain, and quits on a permanent loss. The stop button, the
 * back key, playback completion and a permanent focus loss all end the same way: give up focus,
 * release the player and remove the whole task.
 */
using System;
using System.IO;
using Android;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.Gms.Ads;
using static slidingTap.GlobalClass;

namespace slidingTap
{
    [Activity(Label = "azanActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class azanActivity : MyCustomActivity, AudioManager.IOnAudioFocusChangeListener
    {
        TextView txt1;
        Button stopBtn;
        private MediaPlayer player;
        private AudioManager am;
        protected override void OnCreate(Bundle savedInstanceState)
        {
         
            // Window features must be requested before any content is set, so this precedes
            // base.OnCreate and SetContentView.
            Window.RequestFeature(WindowFeatures.NoTitle);
            this.Title = "تنبيه";

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.azanActivity);
            AdView mAdView = FindViewById<AdView>(Resource.Id.adView2);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);

            // The fallback title is used when the activity is opened without the "titel" extra.
            string titel= Intent.GetStringExtra("titel")??"حان الآن .....";
            txt1 = FindViewById<TextView>(Resource.Id.textView345);
            stopBtn = FindViewById<Button>(Resource.Id.button1);
           
            txt1.Text = titel;

            // The path and file name must match those written by splashActivity.copyAzanSound. If
            // the file is absent, only a toast appears, player and am stay null, and the screen
            // stays until stop or back.
            string filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "azan1.mp3");
            if (File.Exists(filePath))
            {
              
                PreparePlayer(filePath);
            }
            else
            {
                Toast.MakeText(this, "sound file not found", ToastLength.Short).Show();
            }

            stopBtn.Click += delegate
            {
                if (am != null )
                {
                    am.AbandonAudioFocus(this);
                    
                }
                // player may already be null here, for example when the sound file was missing.
                player?.Release();
                player = null;
                // FinishAndRemoveTask also drops the task that AlarmReceiver created with NewTask
                // and MultipleTask from the recents list.
                FinishAndRemoveTask();
                
            };
        }

        public override void OnBackPressed()
        {
            if (am != null)
            {
                am.AbandonAudioFocus(this);

            }
            player?.Release();
            player = null;
            FinishAndRemoveTask();

        }
        /// <summary>
        /// Builds the player once, attaching the Completion handler only at creation. A second call
        /// resets and reuses the same player. Prepare runs synchronously, and am is assigned only
        /// here, which is why the other methods null-check it.
        /// </summary>
        public void PreparePlayer(string filePath)
        {
            if (player == null)
            {
                player = new MediaPlayer();
                player.Completion += Player_Completion;
                player.SetAudioStreamType(Android.Media.Stream.Music);
                
            }
            else
            {
                player.Reset();
            }

            player.SetDataSource(filePath);
            player.Prepare();
            am = (AudioManager)GetSystemService(Context.AudioService);
            // If focus is denied, the player is left prepared but not started.
            var focusResult = am.RequestAudioFocus(this, Android.Media.Stream.Music, AudioFocus.Gain);

            // If we could gain audio focus…
            if (focusResult == AudioFocusRequest.Granted)
            {

                player.Start();
                
            }
        }

        private void Player_Completion(object sender, EventArgs e)
        {
            if (am != null)
            {
                am.AbandonAudioFocus(this);
                
            }
            // No null check is needed: completion only fires from a live player.
            player.Release();
            player = null;
            FinishAndRemoveTask();

        }

        public void OnAudioFocusChange([GeneratedEnum] AudioFocus focusChange)
        {
            switch (focusChange)
            {
                // A permanent loss ends the screen in the same way as the stop button.
                case AudioFocus.Loss:
                    // Someone else started playing music. We need to stop playing
                    if (player != null)
                   {
                        player.Release();
                        player = null;
                    }
                    if (am != null)
                    {
                        am.AbandonAudioFocus(this);
                        

                    }
                   
                    FinishAndRemoveTask();
                    break;
                // Restores full volume on both channels when playback resumes after a transient
                // loss.
                case AudioFocus.Gain:
                    // Focus regained: resume playing at full volume
                    if (player != null && !player.IsPlaying)
                    {
                        player.Start();
                        player.SetVolume(1.0f, 1.0f);
                    }
                    break;
                // Other focus changes, such as LossTransientCanDuck, match no case and leave
                // playback unchanged.
                case AudioFocus.LossTransient:
                    // Focus lost for a moment: pause playback
                    if (player != null && player.IsPlaying)
                     {
                        player.Pause();
                    }
                    break;
            }
        }

  

    }
}
