/*
 * Base class for plain activities that applies the user's saved theme. It reads "theme" from the
 * default shared preferences and calls SetTheme with the matching style before base.OnCreate. A
 * missing key (default "no") or an unknown value leaves the manifest theme in place.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Text;

namespace slidingTap
{
    public class MyCustomActivity : Activity 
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
            // SetTheme has to come before base.OnCreate and any SetContentView in subclasses, or
            // the views are built with the old theme.
            base.OnCreate(savedInstanceState);

        }
     
    }
}
