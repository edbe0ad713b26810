/*
 * Relays the ad SDK's loaded, closed and opened callbacks to plain C# events, raising each one
 * only when it has subscribers and then running the base handler.
 */
using Android.Gms.Ads;

namespace slidingTap.AdMob
{
    class adlistener : AdListener
    {
        public delegate void AdLoadedEvent();

        public event AdLoadedEvent AdLoaded;
        public delegate void AdClosedEvent();

        public event AdClosedEvent AdClosed;

        public delegate void AdOpenedEvent();

        public event AdOpenedEvent AdOpened;

        public override void OnAdLoaded()
        {
            // The null check skips raising when nobody has subscribed, since invoking a null event
            // would throw.
            if (AdLoaded != null)
            {
                AdLoaded();
            }
            base.OnAdLoaded();
        }

        public override void OnAdClosed()
        {
            if (AdClosed != null)
            {
                AdClosed();
            }
            base.OnAdClosed();
        }

        public override void OnAdOpened()
        {
            if (AdOpened != null)
            {
                AdOpened();
            }
            base.OnAdOpened();
        }
    }
}
