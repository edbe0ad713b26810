/*
 * Launcher activity. On the first launch in a process it shows a splash layout and copies the
 * database and the azan sound from the app assets into the personal folder. Two seconds later it
 * starts MainActivity and finishes. Later launches in the same process skip straight to
 * MainActivity. Each copy is skipped when the target already exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using System.IO;
using static slidingTap.GlobalClass;
using Environment = System.Environment;

namespace slidingTap
{

    [Activity(Label = "Muslim Friend", MainLauncher = true,Theme = "@android:style/Theme.Translucent.NoTitleBar", Icon = "@drawable/muIcon2", ScreenOrientation = ScreenOrientation.Portrait)]
    public class splashActivity : Activity
    {
        /// <summary>
        /// Being static, this resets to true only when the process restarts.
        /// </summary>
        public static bool firstTime = true;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            
            Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnCreate(savedInstanceState);

            if (firstTime)
            {
                SetContentView(Resource.Layout.splashActivity);
                // Both copies run synchronously on the UI thread, so the 2000 ms delay starts
                // after they finish.
                copyDatabase();
                copyAzanSound();

                firstTime = false;
                new Handler().PostDelayed(() =>
                {
                    Intent intent = new Intent(this, typeof(MainActivity));
                    this.StartActivity(intent);
                    // Finishing means the back key in MainActivity does not return to the splash.
                    Finish();
                }, 2000);
            }
            else
            {
                Intent intent = new Intent(this, typeof(MainActivity));
                this.StartActivity(intent);
                Finish();
            }
          



        }
        private void copyDatabase()
        {
            String destinationFile = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "QuranDB.db3");

            // The copy is written beside it and renamed only once complete, so a copy that was cut
            // off partway leaves no file here and is retried.
            if (System.IO.File.Exists(destinationFile) == true)
            { return; }

            System.IO.Stream myInput = Assets.Open("QuranDB.db3");

            // Create truncates what an earlier cut-off copy left.
            System.IO.Stream myOutput = new System.IO.FileStream(destinationFile + ".part", System.IO.FileMode.Create);

            // The asset is copied in 1024-byte chunks. For example, 2500 bytes are read as 1024,
            // 1024 and 452, and a read of 0 ends the loop.
            byte[] buffer = new byte[1024];
            int length = buffer.Length;

            int bytesRead;
            while ((bytesRead = myInput.Read(buffer, 0, length)) > 0)
            {
                myOutput.Write(buffer, 0, bytesRead);
            }

            myOutput.Flush();
            myOutput.Close();
            myInput.Close();
            System.IO.File.Move(destinationFile + ".part", destinationFile);

        }

        /// <summary>
        /// Works the same way as copyDatabase for the azan/azan1.mp3 asset. The target path must
        /// match the one azanActivity reads.
        /// </summary>
        private void copyAzanSound()
        {
            String destinationFile = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "azan1.mp3");

            if (System.IO.File.Exists(destinationFile) == true)
            { return; }

            System.IO.Stream myInput = Assets.Open("azan/azan1.mp3");

            System.IO.Stream myOutput = new System.IO.FileStream(destinationFile + ".part", System.IO.FileMode.Create);

            byte[] buffer = new byte[1024];
            int length = buffer.Length;

            int bytesRead;
            while ((bytesRead = myInput.Read(buffer, 0, length)) > 0)
            {
                myOutput.Write(buffer, 0, bytesRead);
            }

            myOutput.Flush();
            myOutput.Close();
            myInput.Close();
            System.IO.File.Move(destinationFile + ".part", destinationFile);

        }
    }
}
