/*
 * Applies the saved theme to FragmentActivity subclasses such as MainActivity, using the same
 * "theme" key and the same value-to-style mapping as MyCustomActivity. One stored preference
 * therefore restyles both kinds of screen. The style must be set before base.OnCreate so that
 * later inflated views use it.
 */
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Preferences;
using Android.Content.PM;

namespace slidingTap
{
    public class MyCustomFragmentActivity : FragmentActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);

            string theme = prefs.GetString("theme", "no");
            if (theme != "no")
            {
                switch (theme)
                {
                    case "lightFirst":
                        SetTheme(Resource.Style.LightTheme);
                        break;
                    case "lightSecond":
                        SetTheme(Resource.Style.LightTheme2);
                        break;

                    case "darkFirst":
                        SetTheme(Resource.Style.LightTheme3);
                        break;

                    case "darkSecond":
                        SetTheme(Resource.Style.LightTheme4);
                        break;
                }
            }
            base.OnCreate(savedInstanceState);

        }
    }
}
