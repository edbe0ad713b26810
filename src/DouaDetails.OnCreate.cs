/*
 * Shows one supplication. The title and text come from the intent's "titel" and "details" extras.
 * When the title extra is missing, the activity gets a fixed title and shows the prayer with id 2
 * from QuranDB instead. It also loads a banner ad into adView_x and turns on the action bar's up
 * arrow, which OnOptionsItemSelected answers by finishing the activity.
 */
using System;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Widget;
using slidingTap.DbHelper;

namespace slidingTap
{
	// details of douaa and azkar
	public partial class douaDetails : MyCustomActivity
	{
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			int id = item.ItemId;
			if (id == Android.Resource.Id.Home) {
				Finish ();
			}

			return base.OnOptionsItemSelected (item);
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// Create your application here
			SetContentView (Resource.Layout.douaDetails);

			var mAdView = FindViewById<AdView> (Resource.Id.adView_x);
			AdRequest adRequest = new AdRequest.Builder ().Build ();
			mAdView.LoadAd (adRequest);

            ActionBar.SetDisplayHomeAsUpEnabled(true);

			String douaTitel = Intent.GetStringExtra ("titel") ?? "Data not available";
			String douaDetails = Intent.GetStringExtra ("details") ?? "Data not available";
			// A title equal to the fallback text counts as missing. A title given without details
			// shows "Data not available" as the body.
			if (douaTitel!="Data not available") {
				Title = douaTitel;
			} else {
				Title = "أدعية و أذكار";
			}
			var TVdouatitle = FindViewById<TextView> (Resource.Id.douaTitle);
			var TVdouadetails = FindViewById<TextView> (Resource.Id.douaDetails);
			if (douaTitel == "Data not available") {
				QuranDB quranDB = new QuranDB ();
				prayesTable prayer = quranDB.selectPrayeByID(2);
				TVdouatitle.Text = prayer.pName;
				TVdouadetails.Text = prayer.details;

			} else {
				// The title line is blanked here because the extra's title already sits in the
				// action bar.
				TVdouatitle.Text = "";
				TVdouadetails.Text = douaDetails;
			}
		}
	}
}
