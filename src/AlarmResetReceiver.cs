/*
 * Restores daily repeating alarms after the device finishes booting, and defines two dialog
 * fragments that return a user's choice through a callback. On boot, `OnReceive` runs
 * `setAllAlarms` and then `setAzkarAlarms`. Each reads on/off flags from the default shared
 * preferences, turns a stored time string into the next matching wall-clock moment, and registers
 * a daily `AlarmManager` broadcast under its own request code. `ayaDialogFragment` shows a grid of
 * numbered buttons and passes the tapped number, packed in a `followTable`, to the handler given
 * to `NewInstance`. `googleLocationDialogFragment` connects a `GoogleApiClient` and first tries
 * the last known location; if there is none, it checks location settings, requests fused updates,
 * and on the first fix dismisses itself, hands the `Location` to its handler and removes the
 * updates.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using System;
using Android.Graphics;
using Android.Preferences;
using slidingTap.DbHelper;
using slidingTap.helperClasses;
using Android.Provider;
using Android.Util;
using System.Threading.Tasks;
using Android.Database;
using Android.Content.Res;
using Android.Locations;
using System.Collections.Generic;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Common;
using System.Runtime.CompilerServices;
using Android.Gms.Common.Data;
using Android.Gms.Ads;
using Android.Webkit;
using SQLite;
using Android.Net;
using Android.Media;

namespace slidingTap
{


//receiver for reset all alarms after device reboot up
[BroadcastReceiver()]
[IntentFilter (new[]{ "android.intent.action.BOOT_COMPLETED" })]
public class AlarmResetReceiver: BroadcastReceiver
	{
		// AlarmManager registrations do not survive a reboot, so this receiver schedules them
		// again. It acts only when the action is exactly the boot-completed string and ignores any
		// other broadcast. Prayer alarms are set first, then the four other alarms.
		public override void OnReceive (Context context, Intent intent)
		{
			if (intent.Action.Equals ("android.intent.action.BOOT_COMPLETED")) {
				setAllAlarms (context);
                setAzkarAlarms(context);
            }
		}


		// Schedules up to six daily alarms. Flag i is read from key "ID"+i, its time from
		// prayTimeArray[i], and its request code is 2000+i. The six blocks below differ only in
		// index, action string and request code. A disabled flag leaves any earlier registration
		// for that code untouched, because nothing here cancels it.
		private void setAllAlarms (Context context)
		{
			var mySharedPreferences = PreferenceManager.GetDefaultSharedPreferences (context);
			// "ID" + 0 concatenates to "ID0", and the other lines give "ID1" to "ID5". A missing
			// key defaults to false, so no alarm is set for it.
			bool isFajerActive = mySharedPreferences.GetBoolean ("ID" + 0, false);
			bool isShorokActive = mySharedPreferences.GetBoolean ("ID" + 1, false);
			bool isDouhrActive = mySharedPreferences.GetBoolean ("ID" + 2, false);
			bool isAssrActive = mySharedPreferences.GetBoolean ("ID" + 3, false);
			bool isMagribActive = mySharedPreferences.GetBoolean ("ID" + 4, false);
			bool isIshaActive = mySharedPreferences.GetBoolean ("ID" + 5, false);


			// One calendar is shared by all six blocks. Each block resets it to the current time
			// before setting the hour, so a day added in one block does not carry into the next.
			var calendar = Java.Util.Calendar.GetInstance (Java.Util.TimeZone.Default);

			var alarmManager = (AlarmManager)context.GetSystemService (Context.AlarmService);

			// One intent aimed at AlarmReceiver is reused. Each block overwrites its action before
			// creating the PendingIntent, and the action is what tells the receiver which alarm
			// fired.
			var alarmIntent = new Intent (context, typeof (AlarmReceiver));
			// Only elements 0 to 5 are used. Each is parsed by Convert.ToDateTime and only its
			// Hour and Minute are kept, so any date part is ignored. An element that cannot be
			// parsed throws FormatException, which ends the method before the later blocks run.
			var prayTimeArray = generalMethods.GetPrayTime (false, context);
			DateTime prayerTimeDate = new DateTime ();
			PendingIntent pendingIntent;


			if (isFajerActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_fajer");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [0]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				// Moves a time that has already passed today to tomorrow. For example, at 14:30 a
				// stored "13:15" becomes tomorrow 13:15:00, while "16:00" stays today. A time
				// exactly equal to now is not shifted.
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				// CancelCurrent cancels any existing PendingIntent with this request code and
				// intent before a new one is made, so rebooting repeatedly replaces the alarm
				// instead of adding another.
				pendingIntent = PendingIntent.GetBroadcast (context, 2000, alarmIntent, PendingIntentFlags.CancelCurrent);
				// RtcWakeup uses wall-clock time and wakes the device. IntervalDay repeats every
				// 24 hours from the first trigger, so later firings keep the hour and minute
				// computed here.
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}

			// Same steps as the first block, using index 1 and request code 2001.
			if (isShorokActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_shorok");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [1]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				pendingIntent = PendingIntent.GetBroadcast (context, 2001, alarmIntent, PendingIntentFlags.CancelCurrent);
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}

			// Same steps, using index 2 and request code 2002.
			if (isDouhrActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_douhr");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [2]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				pendingIntent = PendingIntent.GetBroadcast (context, 2002, alarmIntent, PendingIntentFlags.CancelCurrent);
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}

			// Same steps, using index 3 and request code 2003.
			if (isAssrActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_asr");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [3]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				pendingIntent = PendingIntent.GetBroadcast (context, 2003, alarmIntent, PendingIntentFlags.CancelCurrent);
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}

			// Same steps, using index 4 and request code 2004.
			if (isMagribActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_magreb");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [4]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				pendingIntent = PendingIntent.GetBroadcast (context, 2004, alarmIntent, PendingIntentFlags.CancelCurrent);
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}

			// Same steps, using index 5 and request code 2005.
			if (isIshaActive == true) {
				alarmIntent.SetAction ("com.syretec.ACTION_ALARM_isha");
				calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis ();
				prayerTimeDate = Convert.ToDateTime (prayTimeArray [5]);
				calendar.Set (Java.Util.CalendarField.HourOfDay, prayerTimeDate.Hour);
				calendar.Set (Java.Util.CalendarField.Minute, prayerTimeDate.Minute);
				calendar.Set (Java.Util.CalendarField.Second, 0);
				if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis ())
					calendar.Add (Java.Util.CalendarField.DayOfYear, 1);
				pendingIntent = PendingIntent.GetBroadcast (context, 2005, alarmIntent, PendingIntentFlags.CancelCurrent);
				alarmManager.SetRepeating (AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
			}
		}


        // Schedules up to four more daily alarms using the same next-occurrence rule, targeting
        // azkarAlarmReceiver. Request codes 3000 to 3003 do not overlap the 2000 to 2005 range
        // used above. Each block gets its time from its own generalMethods getter rather than from
        // an array.
        private void setAzkarAlarms(Context context)
        {
            DateTime azkarTimeDate = new DateTime();
            // The placeholder is overwritten in every block before SetAction uses it.
            String AlarmName = "noName";
            var calendar = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            var alarmIntent = new Intent(context, typeof(azkarAlarmReceiver));
            int requestCode;
            var mySharedPreferences = PreferenceManager.GetDefaultSharedPreferences(context);


            // The order is fixed: index 0 is "azkarSabah", 1 "azkarMasa", 2 "azkarUp" and 3
            // "azkarSleep". The blocks below rely on this order to pair each flag with its getter
            // and request code.
            bool[] isAlarmActive = { mySharedPreferences.GetBoolean("azkarSabah", false), mySharedPreferences.GetBoolean("azkarMasa", false), mySharedPreferences.GetBoolean("azkarUp", false), mySharedPreferences.GetBoolean("azkarSleep", false) };

            if (isAlarmActive[0] == true)
            {
                requestCode = 3000;
                AlarmName = "com.syretec.ACTION_ALARM_Sabah";
                azkarTimeDate = Convert.ToDateTime(generalMethods.getAzkarSabahTime(context));
                calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
                calendar.Set(Java.Util.CalendarField.HourOfDay, azkarTimeDate.Hour);
                calendar.Set(Java.Util.CalendarField.Minute, azkarTimeDate.Minute);
                calendar.Set(Java.Util.CalendarField.Second, 0);
                if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
                    calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
                // The action must be set before GetBroadcast, because the PendingIntent is built
                // from the intent as it is at that moment.
                alarmIntent.SetAction(AlarmName);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, requestCode, alarmIntent, PendingIntentFlags.CancelCurrent);
                alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
            }

            // Same steps, with the Masa getter, its action and request code 3001.
            if (isAlarmActive[1] == true)
            {
                requestCode = 3001;
                AlarmName = "com.syretec.ACTION_ALARM_Masa";
                azkarTimeDate = Convert.ToDateTime(generalMethods.getAzkarMasaTime(context));
                calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
                calendar.Set(Java.Util.CalendarField.HourOfDay, azkarTimeDate.Hour);
                calendar.Set(Java.Util.CalendarField.Minute, azkarTimeDate.Minute);
                calendar.Set(Java.Util.CalendarField.Second, 0);
                if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
                    calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
                alarmIntent.SetAction(AlarmName);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, requestCode, alarmIntent, PendingIntentFlags.CancelCurrent);
                alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
            }

            // Same steps, with the Up getter, its action and request code 3002.
            if (isAlarmActive[2] == true)
            {
                requestCode = 3002;
                AlarmName = "com.syretec.ACTION_ALARM_Up";
                azkarTimeDate = Convert.ToDateTime(generalMethods.getAzkarUpTime(context));
                calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
                calendar.Set(Java.Util.CalendarField.HourOfDay, azkarTimeDate.Hour);
                calendar.Set(Java.Util.CalendarField.Minute, azkarTimeDate.Minute);
                calendar.Set(Java.Util.CalendarField.Second, 0);
                if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
                    calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
                alarmIntent.SetAction(AlarmName);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, requestCode, alarmIntent, PendingIntentFlags.CancelCurrent);
                alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
            }

            // Same steps, with the Sleep getter, its action and request code 3003.
            if (isAlarmActive[3] == true)
            {
                requestCode = 3003;
                AlarmName = "com.syretec.ACTION_ALARM_Sleep";
                azkarTimeDate = Convert.ToDateTime(generalMethods.getAzkarSleepTime(context));
                calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
                calendar.Set(Java.Util.CalendarField.HourOfDay, azkarTimeDate.Hour);
                calendar.Set(Java.Util.CalendarField.Minute, azkarTimeDate.Minute);
                calendar.Set(Java.Util.CalendarField.Second, 0);
                if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
                    calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
                alarmIntent.SetAction(AlarmName);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, requestCode, alarmIntent, PendingIntentFlags.CancelCurrent);
                alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
            }

        }
    }

    //aya id dialog class
    class ayaDialogFragment : Android.App.DialogFragment
	{
		/// <summary>
		/// Number carried unchanged into each followTable the dialog produces; it is read from the
		/// "sNo" argument.
		/// </summary>
		private int sNo;
		private int sAya;
		/// <summary>
		/// The default of 10 is always replaced by the "sCount" argument in OnCreateView before the
		/// grid is built.
		/// </summary>
		int sCount = 10;
		String sName = "";

		/// <summary>
		/// Only stores the handler. The caller must also set Arguments with "sCount", "sNo" and
		/// "sName" before the dialog is shown, because OnCreateView calls ToString on each value
		/// and a missing key fails there.
		/// </summary>
		public static ayaDialogFragment NewInstance (Action<followTable> OnAyaSet)
		{

			var frag = new ayaDialogFragment ();
			frag._ayaSelectedHandler = OnAyaSet;
			return frag;

		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			// Each value goes through ToString and Convert, so the Bundle may hold it as a number
			// or as numeric text.
			sCount = Convert.ToInt32 (Arguments.Get ("sCount").ToString ());
			sNo = Convert.ToInt32 (Arguments.Get ("sNo").ToString ());
			sName = Arguments.Get ("sName").ToString ();
			var view = inflater.Inflate (Resource.Layout.ayaDialogFragment, container, false);
			var gridview = view.FindViewById<GridView> (Resource.Id.gridView);
			List<string> ayat = new List<string> ();
			// Builds the labels "1" to sCount; sCount 3 gives "1","2","3". A value of 0 or less
			// gives an empty grid.
			for (int i = 1; i <= sCount; i++) {
				ayat.Add (i.ToString ());
			}
			// The adapter is passed this fragment so that a button click can reach the handler,
			// name and number and can dismiss the dialog.
			HomeScreenAdapter adadpter = new HomeScreenAdapter (base.Activity, ayat, this);
			gridview.Adapter = adadpter;
			return view;
		}

		void endAll ()
		{
			this.Dismiss ();
		}

		/// <summary>
		/// The no-title feature must be requested before base.OnActivityCreated, because
		/// DialogFragment sets the dialog's content view there and RequestFeature after that is
		/// rejected.
		/// </summary>
		public override void OnActivityCreated (Bundle savedInstanceState)
		{
			this.Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			base.OnActivityCreated (savedInstanceState);
		}

		/// <summary>
		/// Starts as an empty delegate so that invoking it never meets a null when no handler was
		/// supplied.
		/// </summary>
		Action<followTable> _ayaSelectedHandler = delegate {
		};

		public class HomeScreenAdapter : BaseAdapter<string>
		{
			List<string> items;
			Activity context;
			ayaDialogFragment outer;
			public HomeScreenAdapter (Activity context, List<string> items, ayaDialogFragment outer) : base ()
			{
				this.context = context;
				this.items = items;
				this.outer = outer;
			}

			/// <summary>
			/// The row id is simply the position.
			/// </summary>
			public override long GetItemId (int position)
			{
				return position;
			}

			public override string this [int position] {
				get { return items [position]; }
			}

			public override int Count {
				get { return items.Count; }
			}

			/// <summary>
			/// Reuses convertView when the grid provides one and inflates a new cell only when it
			/// is null. The button text is the only thing set per position.
			/// </summary>
			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				string item = items [position];
				View view = convertView;
				if (view == null) {
					// no view to re-use, create new
					view = context.LayoutInflater.Inflate (Resource.Layout.upper_text_view, null);

				}
				var simpleBtn = view.FindViewById<Button> (Resource.Id.button3);
				simpleBtn.Text = item;
				// Removing the handler before adding it keeps a recycled button to exactly one
				// subscription. Without this, a reused cell would call the handler and Dismiss
				// once for each time it was bound.
				simpleBtn.Click -= Btn_Click;
				simpleBtn.Click += Btn_Click;
				return view;
			}

			/// <summary>
			/// Turns the button's label back into the verse number; tapping "7" gives sAya 7, which
			/// is position + 1. The handler receives the followTable before the dialog is
			/// dismissed.
			/// </summary>
			void Btn_Click (object sender, EventArgs e)
			{
				var btn = (Button)sender;

				followTable f = new followTable {
					sName = outer.sName,
					sNo = outer.sNo,
					sAya = Convert.ToInt32 (btn.Text)

				};
				outer._ayaSelectedHandler (f);
				outer.Dismiss ();

			}

		}
	}



    //google dialog location 
    [Activity(Label = "googleLocationDialogFragment")]
    public class googleLocationDialogFragment : Android.App.DialogFragment, GoogleApiClient.IConnectionCallbacks,GoogleApiClient.IOnConnectionFailedListener ,Android.Gms.Location.ILocationListener
    {
        /// <summary>
        /// Log tag for every message this fragment writes.
        /// </summary>
        protected const string TAG = "location-settings";

        /// <summary>
        /// Desired update interval, 10000 ms or 10 s. The fastest interval below caps delivery at
        /// one update every 5 s.
        /// </summary>
        public const long UPDATE_INTERVAL_IN_MILLISECONDS = 10000;

        public const long FASTEST_UPDATE_INTERVAL_IN_MILLISECONDS = 5000;
        /// <summary>
        /// Bundle keys read back by UpdateValuesFromBundle.
        /// </summary>
        protected const string KEY_REQUESTING_LOCATION_UPDATES = "requesting-location-updates";
        protected const string KEY_LOCATION = "location";
        protected const string KEY_LAST_UPDATED_TIME_STRING = "last-updated-time-string";
        /// <summary>
        /// Request code passed to StartResolutionForResult and matched in MyOnActivityResult.
        /// </summary>
        protected const int REQUEST_CHECK_SETTINGS = 1;
        protected GoogleApiClient mGoogleApiClient;
        protected LocationRequest mLocationRequest;
        protected LocationSettingsRequest mLocationSettingsRequest;
        protected Android.Locations.Location mCurrentLocation;
        /// <summary>
        /// True after StartLocationUpdates completes and false after StopLocationUpdates; it is
        /// also restored from the saved bundle.
        /// </summary>
        protected bool mRequestingLocationUpdates;
        protected String mLastUpdateTime;

        /// <summary>
        /// Starts as an empty delegate so UpdateUI can invoke it even if NewInstance was not used.
        /// </summary>
        Action<Location> _locationSelectedHandler = delegate {
        };
        //this function for create new instance of this google dialog fragment (location fragment) 
        //with some parameters to use in function output
        public static googleLocationDialogFragment NewInstance(Action<Android.Locations.Location> ResultLocation)
        {

            var frag = new googleLocationDialogFragment();
            frag._locationSelectedHandler = ResultLocation;
            return frag;

        }
        public override void OnActivityCreated(Android.OS.Bundle savedInstanceState)
        {
            this.Dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
        }

        /// <summary>
        /// The order matters. The client must exist before Connect. The location request must exist
        /// before BuildLocationSettingsRequest adds it. Connect comes last, so OnConnected finds
        /// both requests ready.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.googleLocationDialogFragment, container, false);
            // Location initialization
            mRequestingLocationUpdates = false;
            mLastUpdateTime = "";
            UpdateValuesFromBundle(savedInstanceState);
            BuildGoogleApiClient();
            CreateLocationRequest();
            BuildLocationSettingsRequest();
            mGoogleApiClient.Connect();
            return view;
        }
        /// <summary>
        /// Lets the synchronous OnConnected start the asynchronous settings check without awaiting
        /// it.
        /// </summary>
        async void simulatButonClic()
        {
            await CheckLocationSettings();

        }
        /// <summary>
        /// Restores only the keys present in the bundle. If a location comes back, the UpdateUI
        /// call returns it and closes the dialog at once.
        /// </summary>
        private void UpdateValuesFromBundle(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                // Update the value of mRequestingLocationUpdates from the Bundle.
                if (savedInstanceState.KeySet().Contains(KEY_REQUESTING_LOCATION_UPDATES))
                {
                    mRequestingLocationUpdates = savedInstanceState.GetBoolean(KEY_REQUESTING_LOCATION_UPDATES);
                }
                // Update the value of mCurrentLocation from the Bundle.
                if (savedInstanceState.KeySet().Contains(KEY_LOCATION))
                {
                    mCurrentLocation = (Android.Locations.Location)savedInstanceState.GetParcelable(KEY_LOCATION);
                }
                // Update the value of mLastUpdateTime from the Bundle.
                if (savedInstanceState.KeySet().Contains(KEY_LAST_UPDATED_TIME_STRING))
                {
                    mLastUpdateTime = savedInstanceState.GetString(KEY_LAST_UPDATED_TIME_STRING);
                }
                UpdateUI();
            }
        }
        protected void BuildGoogleApiClient()
        {
            Android.Util.Log.Info(TAG, "Building GoogleApiClient");
            // This fragment is registered both as the connection callback and as the failure
            // listener, so OnConnected, OnConnectionSuspended and OnConnectionFailed below receive
            // the client's events.
            mGoogleApiClient = new GoogleApiClient.Builder(this.Activity)
                    .AddConnectionCallbacks(this)
                    .AddOnConnectionFailedListener(this)
                    .AddApi(LocationServices.API)
                    .Build();
        }
        protected void CreateLocationRequest()
        {
            mLocationRequest = new LocationRequest();

            // Sets the desired interval for active location updates. This interval is
            // inexact. You may not receive updates at all if no location sources are available, or
            // you may receive them slower than requested. You may also receive updates faster than
            // requested if other applications are requesting location at a faster interval.
            mLocationRequest.SetInterval(UPDATE_INTERVAL_IN_MILLISECONDS);

            // Sets the fastest rate for active location updates. This interval is exact, and your
            // application will never receive updates faster than this value.
            mLocationRequest.SetFastestInterval(FASTEST_UPDATE_INTERVAL_IN_MILLISECONDS);

            // Asks for high accuracy. The settings check below tests against this same request.
            mLocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
        }

        /// <summary>
        /// Built from mLocationRequest, so the check asks whether the device settings can serve the
        /// interval and priority chosen above.
        /// </summary>
        protected void BuildLocationSettingsRequest()
        {
            LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder();
            builder.AddLocationRequest(mLocationRequest);
            mLocationSettingsRequest = builder.Build();
        }
        /// <summary>
        /// Sends the settings request through the connected client and passes the result to
        /// HandleResult.
        /// </summary>
        protected async Task CheckLocationSettings()
        {
            LocationSettingsResult result = await LocationServices.SettingsApi
                       .CheckLocationSettingsAsync(mGoogleApiClient, mLocationSettingsRequest);
            await HandleResult(result);
        }
        /// <summary>
        /// Acts on three status codes. Success starts updates. ResolutionRequired shows the system
        /// dialog for changing settings. SettingsChangeUnavailable only logs, leaving the dialog
        /// open with no location. Any other code does nothing.
        /// </summary>
        public async Task HandleResult(LocationSettingsResult locationSettingsResult)
        {
            var status = locationSettingsResult.Status;
            switch (status.StatusCode)
            {
                case LocationSettingsStatusCodes.Success:
                    Log.Info(TAG, "All location settings are satisfied.");
                    await StartLocationUpdates();
                    break;
                case LocationSettingsStatusCodes.ResolutionRequired:
                    Log.Info(TAG, "Location settings are not satisfied. Show the user a dialog toupgrade location settings ");
                    try
                    {
                        // The result of the settings dialog is delivered to the hosting Activity
                        // with request code 1, not to this fragment.
                        status.StartResolutionForResult(this.Activity, REQUEST_CHECK_SETTINGS);
                    }
                    catch (IntentSender.SendIntentException)
                    {
                        Log.Info(TAG, "PendingIntent unable to execute request.");
                    }
                    break;
                case LocationSettingsStatusCodes.SettingsChangeUnavailable:
                    Log.Info(TAG, "Location settings are inadequate, and cannot be fixed here. Dialog not created.");
                    break;
            }
        }

        /// <summary>
        /// This is not an override, so it runs only when hosting code passes the activity result to
        /// it. With Ok it starts updates. With Canceled it closes the dialog, and the handler is
        /// never invoked.
        /// </summary>
        public async void MyOnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                // Check for the integer request code originally supplied to startResolutionForResult()
                case REQUEST_CHECK_SETTINGS:
                    switch (resultCode)
                    {
                        //User agreed to make required location settings changes
                        case Result.Ok:
                            Log.Info(TAG, "User agreed to make required location settings changes."); await StartLocationUpdates();
                            break;
                        //User chose not to make required location settings changes
                        case Result.Canceled:
                            // DismissAllowingStateLoss does not throw when the activity has
                            // already saved its state, which can happen while the settings dialog
                            // is shown.
                            DismissAllowingStateLoss();
                            Log.Info(TAG, "User chose not to make required location settings changes.");
                            break;
                    }
                    break;
            }
        }

        #region Location Updates
        /// <summary>
        /// Checks the location settings and starts location updates when they are satisfied
        /// </summary>
        /// <param name="sender">The sender </param>
        /// <param name="e"> The EventArgs</param>
        public async void StartUpdatesButtonHandler(object sender, EventArgs e)
        {
            await CheckLocationSettings();
        }

        /// <summary>
        ///  Calls StopLocationUpdates(), which sets mRequestingLocationUpdates to false
        /// </summary>
        /// <param name="sender"> The sender </param>
        /// <param name="e"> the EventArgs</param>
        public async void StopUpdatesButtonHandler(object sender, EventArgs e)
        {
            await StopLocationUpdates();
        }

        /// <summary>
        ///  Requests location updates from the FusedLocationProviderApi
        /// </summary>
        /// <returns>an awaitable awaitable task</returns>
        protected async Task StartLocationUpdates()
        {
            //Request Location Updates
            await LocationServices.FusedLocationApi.RequestLocationUpdates(mGoogleApiClient, mLocationRequest, this);
            mRequestingLocationUpdates = true;
        }
        #endregion

        /// <summary>
        /// Returns the current location to the caller and closes the dialog
        /// </summary>
        async void UpdateUI()
        {
            // Does nothing until a location is known. Once one is, the dialog is closed first and
            // then the handler receives the location.
            if (mCurrentLocation != null)
            {
                DismissAllowingStateLoss();
                _locationSelectedHandler(mCurrentLocation);


                // if we don't stop updates then DismissAllowingStateLoss are called so many time
                await StopLocationUpdates();



            }
        }

        /// <summary>
        ///  Removes location updates from the FusedLocationApi
        /// </summary>
        /// <returns>an awaitable awaitable task</returns>
        protected async Task StopLocationUpdates()
        {

            await LocationServices.FusedLocationApi.RemoveLocationUpdates(mGoogleApiClient, this);
            mRequestingLocationUpdates = false;

        }

        /// <summary>
        /// Runs when a GoogleApiClient object successfully connects.
        /// </summary>
        /// <param name="connectionHint"> a bundle in case you want to use it </param>
        public void OnConnected(Bundle connectionHint)
        {
            Android.Util.Log.Info(TAG, "Connected to GoogleApiClient");
            // If no location is known yet, use FusedLocationApi.GetLastLocation() to get it;
            // if that gives none, check the location settings and request location updates.
            if (mCurrentLocation == null)
            {
                mCurrentLocation = LocationServices.FusedLocationApi.GetLastLocation(mGoogleApiClient);
                // Records the time of day even when no last location exists, for example
                // "14:05:33.1234567".
                mLastUpdateTime = DateTime.Now.TimeOfDay.ToString();
                if (mCurrentLocation == null)
                {
                    simulatButonClic();
                    return;
                }
                // A cached last location is returned at once, so no settings check or updates take
                // place.
                UpdateUI();
            }
        }

        /// <summary>
        /// Only logs; nothing reconnects, and the dialog stays open.
        /// </summary>
        public void OnConnectionSuspended(int cause)
        {
            Android.Util.Log.Info(TAG, "Connection suspended");
        }

        public void OnConnectionFailed(Android.Gms.Common.ConnectionResult result)
        {
            // Only logs the error code. No location reaches the handler, and the dialog stays
            // open.
            Android.Util.Log.Info(TAG, "Connection failed: ConnectionResult.getErrorCode() = " + result.ErrorCode);
        }

        /// <summary>
        /// Each fix replaces the stored location and timestamp. UpdateUI then closes the dialog,
        /// passes the location to the handler and removes the updates.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            mCurrentLocation = location;
            mLastUpdateTime = DateTime.Now.TimeOfDay.ToString();
            UpdateUI();
        }

  

    }

}
