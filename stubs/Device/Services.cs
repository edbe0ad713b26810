// The stand-in device's system services: pending intents, alarms, notifications, audio, network and location.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace StandIn
{
    public partial class Device
    {
        public class Alarm
        {
            public Android.App.PendingIntent Operation;
            public long Trigger, Interval;
        }

        public readonly List<Android.App.PendingIntent> PendingIntents = new List<Android.App.PendingIntent>();
        public readonly List<Alarm> Alarms = new List<Alarm>();
        public readonly List<(int Id, Notification Notification)> Notifications = new List<(int, Notification)>();
        public readonly List<object> AudioFocus = new List<object>();
        public readonly List<Android.Media.MediaPlayer> Players = new List<Android.Media.MediaPlayer>();
        public bool NetworkOn = true;
        public bool LocationOn;
        public (double Latitude, double Longitude)? Position;
        readonly Dictionary<object, Action<Android.Locations.Location>> locationListeners = new Dictionary<object, Action<Android.Locations.Location>>();
        readonly Dictionary<string, object> services = new Dictionary<string, object>();

        public object Service(string name)
        {
            if (!services.TryGetValue(name, out var service))
                services[name] = service = name switch
                {
                    Context.AlarmService => new AlarmManager(),
                    Context.NotificationService => new NotificationManager(),
                    Context.AudioService => new Android.Media.AudioManager(),
                    Context.ConnectivityService => new Android.Net.ConnectivityManager(),
                    Context.LocationService => new Android.Locations.LocationManager(),
                    _ => null,
                };
            return service;
        }

        /// <summary>One pending intent stands for each kind, request code, action and target.</summary>
        public Android.App.PendingIntent PendingIntent(string kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // The pending intent keeps a copy: later changes to the caller's intent do not reach it.
            var wanted = new Android.App.PendingIntent { Kind = kind, RequestCode = requestCode, Intent = intent.Copy() };
            var existing = PendingIntents.FirstOrDefault(p => p.SameAs(wanted));
            if (flags.HasFlag(PendingIntentFlags.NoCreate)) return existing;
            if (existing != null && flags.HasFlag(PendingIntentFlags.CancelCurrent))
            {
                PendingIntents.Remove(existing);
                existing = null;
            }
            if (existing != null)
            {
                if (flags.HasFlag(PendingIntentFlags.UpdateCurrent)) existing.Intent.ReplaceExtras(intent);
                return existing;
            }
            PendingIntents.Add(wanted);
            return wanted;
        }

        public void SetAlarm(Android.App.PendingIntent operation, long trigger, long interval)
        {
            Alarms.RemoveAll(a => a.Operation.SameAs(operation));
            var alarm = new Alarm { Operation = operation, Trigger = trigger, Interval = interval };
            Alarms.Add(alarm);
            ScheduleAlarm(alarm);
        }

        void ScheduleAlarm(Alarm alarm)
        {
            var delay = alarm.Trigger - Java.Lang.JavaSystem.CurrentTimeMillis();
            // An alarm due int.MaxValue milliseconds (about 24.8 days) or more from now is never
            // posted, so it goes off only through the `alarm N` command, whereas Android's
            // AlarmManager fires it whenever it falls due.
            if (delay < int.MaxValue) Loop.Post(() => { if (Alarms.Contains(alarm) && alarm.Trigger <= Java.Lang.JavaSystem.CurrentTimeMillis()) Fire(alarm); }, Math.Max(0, delay));
        }

        public void CancelAlarm(Android.App.PendingIntent operation) => Alarms.RemoveAll(a => a.Operation.SameAs(operation));

        /// <summary>The alarm goes off: its pending intent is sent (if it still stands) and it moves on by its interval.</summary>
        public void Fire(Alarm alarm)
        {
            alarm.Trigger += alarm.Interval;
            if (!PendingIntents.Contains(alarm.Operation))
            {
                Alarms.Remove(alarm);
                return;
            }
            ScheduleAlarm(alarm);
            alarm.Operation.Send();
        }

        public void Notify(int id, Notification notification)
        {
            var index = Notifications.FindIndex(n => n.Id == id);
            if (index >= 0) Notifications[index] = (id, notification);
            else Notifications.Add((id, notification));
        }

        /// <summary>The user taps a notification: its content intent is sent, and auto-cancel removes it.</summary>
        public void TapNotification(int n)
        {
            var (id, notification) = Notifications[n];
            if (notification.AutoCancel) Notifications.RemoveAt(n);
            notification.ContentIntent?.Send();
        }

        public Android.Locations.Location Fix() => LocationOn && Position != null
            ? new Android.Locations.Location("fused") { Latitude = Position.Value.Latitude, Longitude = Position.Value.Longitude }
            : null;

        public void Listen(object listener, Action<Android.Locations.Location> onChanged)
        {
            locationListeners[listener] = onChanged;
            var fix = Fix();
            if (fix != null) Loop.Post(() => { if (locationListeners.ContainsKey(listener)) onChanged(fix); });
        }

        public void StopListening(object listener) => locationListeners.Remove(listener);

        /// <summary>`gps LAT LON`: the device has a position; location is on and the listeners hear of it.</summary>
        public void SetPosition(double latitude, double longitude)
        {
            LocationOn = true;
            Position = (latitude, longitude);
            foreach (var onChanged in locationListeners.Values.ToList()) onChanged(Fix());
        }

        /// <summary>The system dialog that asks to turn location on; the activity gets its answer.</summary>
        public void AskLocationOn(Activity activity, int requestCode)
        {
            new AlertDialog.Builder(activity)
                .SetTitle("Location")
                .SetMessage("Turn on the device's location?")
                .SetPositiveButton("OK", (s, e) =>
                {
                    LocationOn = true;
                    Loop.Post(() => activity.DeliverResult(requestCode, Result.Ok, null));
                })
                .SetNegativeButton("No thanks", (s, e) => Loop.Post(() => activity.DeliverResult(requestCode, Result.Canceled, null)))
                .Show();
        }
    }
}
