// Stand-in for Android.Locations and Google Play services' location API (fused provider, settings check):
// the device's position is off until `gps LAT LON` gives one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using StandIn;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
    public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }

    public class Criteria
    {
        public Accuracy Accuracy { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationManager
    {
        public const string GpsProvider = "gps";

        /// <summary>
        /// The criteria are ignored and gps is the only provider there is, whereas a real device
        /// also lists others, such as the passive provider.
        /// </summary>
        public IList<string> GetProviders(Criteria criteria, bool enabledOnly) =>
            !enabledOnly || Device.Current.LocationOn ? new List<string> { GpsProvider } : new List<string>();

        public bool IsProviderEnabled(string provider) => provider == GpsProvider && Device.Current.LocationOn;

        /// <summary>
        /// The provider, minimum time and minimum distance are ignored: the listener hears each
        /// `gps` command and, if a position is known, once right after registering, and its
        /// locations name the provider "fused" where Android's GPS provider gives "gps".
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener) =>
            Device.Current.Listen(listener, listener.OnLocationChanged);

        public void RemoveUpdates(ILocationListener listener) => Device.Current.StopListening(listener);
    }
}

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public int ErrorCode { get; set; }
    }
}

namespace Android.Gms.Common.Apis
{
    using Android.Gms.Common;

    public class Api { }

    public class GoogleApiClient
    {
        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();

        /// <summary>Connecting succeeds; the callbacks hear of it on the loop.</summary>
        public void Connect()
        {
            // Connecting never fails here, and the failure listener is dropped by the builder, so
            // OnConnectionFailed is never called, unlike a real client.
            foreach (var c in callbacks) Device.Current.Loop.Post(() => c.OnConnected(null));
        }

        public class Builder
        {
            readonly GoogleApiClient client = new GoogleApiClient();
            public Builder(Context context) { }
            public Builder AddConnectionCallbacks(IConnectionCallbacks listener) { client.callbacks.Add(listener); return this; }
            public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener) => this;
            public Builder AddApi(Api api) => this;
            public GoogleApiClient Build() => client;
        }
    }

    public class Statuses
    {
        public int StatusCode { get; internal set; }

        /// <summary>Shows the system dialog that asks to turn location on; its answer reaches the activity's OnActivityResult.</summary>
        public void StartResolutionForResult(Android.App.Activity activity, int requestCode) => Device.Current.AskLocationOn(activity, requestCode);
    }
}

namespace Android.Gms.Location
{
    using Android.Gms.Common.Apis;

    public interface ILocationListener
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public class LocationRequest
    {
        public const int PriorityHighAccuracy = 100;
        public LocationRequest SetInterval(long millis) => this;
        public LocationRequest SetFastestInterval(long millis) => this;
        public LocationRequest SetPriority(int priority) => this;
    }

    public class LocationSettingsRequest
    {
        public class Builder
        {
            public Builder AddLocationRequest(LocationRequest request) => this;
            public LocationSettingsRequest Build() => new LocationSettingsRequest();
        }
    }

    public static class LocationSettingsStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
        public const int SettingsChangeUnavailable = 8502;
    }

    public class LocationSettingsResult
    {
        public Statuses Status { get; internal set; }
    }

    public class FusedLocationProviderApi
    {
        public Android.Locations.Location GetLastLocation(GoogleApiClient client) => Device.Current.Fix();

        public Task RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
        {
            Device.Current.Listen(listener, listener.OnLocationChanged);
            return Task.CompletedTask;
        }

        public Task RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
        {
            Device.Current.StopListening(listener);
            return Task.CompletedTask;
        }
    }

    public class SettingsApi
    {
        /// <summary>Satisfied while the device's location is on; otherwise the user must be asked.</summary>
        public Task<LocationSettingsResult> CheckLocationSettingsAsync(GoogleApiClient client, LocationSettingsRequest request) =>
            Task.FromResult(new LocationSettingsResult
            {
                Status = new Statuses { StatusCode = Device.Current.LocationOn ? LocationSettingsStatusCodes.Success : LocationSettingsStatusCodes.ResolutionRequired }
            });
    }

    public static class LocationServices
    {
        public static readonly Api API = new Api();
        public static readonly FusedLocationProviderApi FusedLocationApi = new FusedLocationProviderApi();
        public static readonly SettingsApi SettingsApi = new SettingsApi();
    }
}
