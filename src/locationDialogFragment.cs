/*
 * Shows a dialog that obtains one location fix and hands it, as text, to the callback given to
 * NewInstance. When the view is created, InitializeLocationManager picks an enabled fine-accuracy
 * provider and registers this fragment as the listener. The first OnLocationChanged formats the
 * coordinates, calls the handler, dismisses the dialog and removes the updates. OnDismiss also
 * removes updates, covering a dialog closed before any fix arrives. Short toasts report whether
 * permission is held and whether updates were requested.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using SQLite;
using slidingTap.DbHelper;
using Android.Icu.Text;
using Android.Webkit;
using Android.Preferences;
using Android.Locations;

namespace slidingTap
{
    [Activity(Label = "locationDialogFragment")]
    public class locationDialogFragment : DialogFragment, ILocationListener
    {
        /// <summary>
        /// No-op default, so OnLocationChanged can invoke the handler even when the fragment was
        /// not built through NewInstance.
        /// </summary>
        private Action<string> _locationSelectedHandler = delegate { };
        /// <summary>
        /// Holds the latest fix only; it is read just within OnLocationChanged.
        /// </summary>
        private Location _currentLocation;
        private LocationManager _locationManager;
        private string _locationProvider;
        private string _locationText;

        /// <summary>
        /// The handler receives either "latitude,longitude" text or a failure message, so it has to
        /// accept both.
        /// </summary>
        public static locationDialogFragment NewInstance(Action<string> OnLocationSet)
        {
            var frag = new locationDialogFragment
            {
                _locationSelectedHandler = OnLocationSet

            };
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // InitializeLocationManager runs here because it needs Activity, which is attached by
            // this point.
            var rootView = inflater.Inflate(Resource.Layout.locationLayout, container, false);
            InitializeLocationManager();
            return rootView;
        }
        /// <summary>
        /// With invariant culture and six decimals, latitude 21.4225 and longitude 39.8262 become
        /// "21.422500,39.826200", with a dot as the decimal sign whatever the device locale, so the
        /// comma reliably separates the two values.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            _currentLocation = location;

            if (_currentLocation == null)
            {
                _locationText = "Unable to determine your location. Try again in a short while.";
            }
            else
            {
                _locationText = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f6},{1:f6}", _currentLocation.Latitude, _currentLocation.Longitude);
            }


            _locationSelectedHandler(_locationText);
            // The dialog closes after the first fix, so the handler runs at most once per fix
            // request.
            Dismiss();

            _locationManager.RemoveUpdates(this);

        }

        /// <summary>
        /// A dialog closed before any fix stops the updates too.
        /// </summary>
        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            _locationManager.RemoveUpdates(this);
        }

        public void OnProviderDisabled(string provider)
        {

        }
        public void OnProviderEnabled(string provider)
        {

        }
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }

        private void InitializeLocationManager()
        {
            _locationManager = (LocationManager)Activity.GetSystemService(Android.Content.Context.LocationService);
            Criteria criteriaForLocationService = new Criteria
            {
                Accuracy = Accuracy.Fine
            };
            // Passing true keeps only providers that are enabled and meet fine accuracy; the first
            // one in the list is used.
            IList<string> acceptableLocationProviders = _locationManager.GetProviders(criteriaForLocationService, true);
            if (acceptableLocationProviders.Any())
            {
                _locationProvider = acceptableLocationProviders.First();
            }
            else
            {
                _locationProvider = string.Empty;
            }
            // These checks only report the permission state; permission is never requested here.
            if (Activity.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
            {
                Toast.MakeText(Activity, "yes per", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(Activity, "no per", ToastLength.Short).Show();
            }
            // If no provider matched, GPS is used. If GPS is also off, or fine location is not
            // granted, no updates are requested and the handler never fires.
            if (_locationProvider == string.Empty)
            {
                _locationProvider = LocationManager.GpsProvider;
            }
            if (Activity.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted && _locationManager.IsProviderEnabled(_locationProvider))
            {
                Toast.MakeText(Activity, "yes av", ToastLength.Short).Show();

                // Asks for updates at least 2000 ms and 1 m apart. Callbacks arrive on the calling
                // (main) thread's looper, so the handler can touch views.
                _locationManager.RequestLocationUpdates(_locationProvider, 2000, 1, this);
            }
            else
            {
                Toast.MakeText(Activity, "no av", ToastLength.Short).Show();
            }
        }


    }
}
