using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using slidingTap.DbHelper;
using slidingTap.helperClasses;
using static slidingTap.GlobalClass;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Webkit;
using System;
using Android.Gms.Ads;
using Android.Media;
using Android.Icu.Util;
using static Android.Provider.AlarmClock;
using Android.Content.Res;


namespace slidingTap
{
    /// <summary>
    /// Shows one remembrance text; opened from the remembrance notification with "titel" and
    /// "details" extras.
    /// </summary>
    [Activity(Label = "DouaDetails", Icon = "@drawable/douaIcon2", ScreenOrientation = ScreenOrientation.Portrait)]
    public class douaDetails : MyCustomActivity
    {

        #region

        WebView wv1;

        private String m_html;
        private string titel;
        private string details;
        #endregion
        #region On create

        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.douaDetails);
            AdView mAdView = FindViewById<AdView>(Resource.Id.adView2);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // Defaults keep the screen usable when opened without extras.
            titel = Intent.GetStringExtra("titel") ?? "Data not available";
            details = Intent.GetStringExtra("details") ?? "Data not available";

            Title = titel;
            
           
            // fontPath comes from the GlobalClass static import.
            Typeface tfhead = Typeface.CreateFromAsset(Assets, fontPath);

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow just finishes this activity, returning to whatever launched it.
                case Android.Resource.Id.Home:
                    // app icon in action bar clicked; go home
                    Finish();
                    break;

            }
            return base.OnOptionsItemSelected(item);
        }

       

     

        #endregion






    }
}
