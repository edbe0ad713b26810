/*
 * Creates an interstitial ad for a context and unit id; the extension method then starts loading
 * it with a default request and returns the same ad for chaining.
 */
using Android.Gms.Ads;
using Android.Content;

namespace slidingTap.AdMob
{
    public static class AdWrapper
    {

        public static InterstitialAd ConstructFullPageAdd(Context con, string UnitID)
        {
            var ad = new InterstitialAd(con);
            ad.AdUnitId = UnitID;

            return ad;
        }

        public static  InterstitialAd CustomBuild(this InterstitialAd ad)
        {
            // Any exception from building or loading the request is caught here, so the caller
            // gets the same ad back either way.
            try
            {
                var builder = new AdRequest.Builder();

                ad.LoadAd(builder.Build());
            }
            catch
            {

            }
            return ad;
        }
    }
}
