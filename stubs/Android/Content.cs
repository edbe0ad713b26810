// Stand-in for Android.Content, Android.OS, Android.Preferences, Android.Util and the framework's own resource ids.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Views;
using StandIn;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }

    /// <summary>The framework's resource ids that the app names.</summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
            public const int Text1 = 16908308;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, MultipleTask = 0x08000000 }

    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string NotificationService = "notification";
        public const string AudioService = "audio";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        public virtual Context ApplicationContext => Device.Current.AppContext;
        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);
        public Res.AssetManager Assets => new Res.AssetManager();

        public object GetSystemService(string name) => Device.Current.Service(name);
        public virtual void StartActivity(Intent intent) => Device.Current.StartActivity(this, intent);
        public string GetString(int resId) => Device.Current.Res.GetString(resId);

        public PM.Permission CheckSelfPermission(string permission) =>
            Device.Current.Permissions.Contains(permission) ? PM.Permission.Granted : PM.Permission.Denied;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Component = type; }

        public Type Component { get; set; }
        public string Action { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public OS.Bundle Extras { get; private set; } = new OS.Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Intent value) { Extras.Put(name, value); return this; }
        public string GetStringExtra(string name) => Extras.Get(name) as string;
        public int GetIntExtra(string name, int defaultValue) => Extras.Get(name) is int i ? i : defaultValue;
        internal void ReplaceExtras(Intent from) => Extras = from.Extras.Copy();
        internal Intent Copy() => new Intent { Component = Component, Action = Action, Type = Type, Flags = Flags, Extras = Extras.Copy() };

        public static Intent CreateChooser(Intent target, string title) =>
            new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        /// <summary>How the device prints an intent that no app here takes.</summary>
        public string Describe() => string.Join(" ", new[] { Action, Type == null ? null : "type=" + Type }
            .Concat(Extras.KeySet().Select(k => k + "=" + (Extras.Get(k) is Intent i ? "[" + i.Describe() + "]" : Extras.Get(k))))
            .Where(s => s != null));
    }

    public class IntentSender
    {
        public class SendIntentException : Exception { }
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class DialogMultiChoiceClickEventArgs : DialogClickEventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) : base(which) { IsChecked = isChecked; }
        public bool IsChecked { get; }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
        bool Commit();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        float GetFloat(string key, float defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.Current.Res.BaseDir, "Assets", fileName));
    }

    public class Resources
    {
        public Util.DisplayMetrics DisplayMetrics => new Util.DisplayMetrics();
    }
}

namespace Android.Util
{
    /// <summary>The stand-in screen: 1080 x 1920 pixels at density 3.</summary>
    public class DisplayMetrics
    {
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
        public float Density => 3;
    }

    public static class Log
    {
        /// <summary>
        /// This stub always returns 0, unlike Android, which returns the number of bytes written to
        /// the log.
        /// </summary>
        public static int Info(string tag, string msg) { Device.Current.Log("I/" + tag + ": " + msg); return 0; }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal void Put(string key, object value) => values[key] = value;
        public void PutInt(string key, int value) => values[key] = value;
        public void PutString(string key, string value) => values[key] = value;
        public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        public string GetString(string key) => Get(key) as string;
        public bool GetBoolean(string key) => Get(key) is bool b && b;
        public object GetParcelable(string key) => Get(key);
        public ICollection<string> KeySet() => values.Keys;
        internal Bundle Copy() { var b = new Bundle(); foreach (var kv in values) b.values[kv.Key] = kv.Value; return b; }
    }

    public class Handler
    {
        /// <summary>
        /// This stub always returns true, unlike Android, which returns false when the looper is
        /// quitting.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) { Device.Current.Loop.Post(action, delayMillis); return true; }
    }
}

namespace Android.Preferences
{
    using Android.Content;

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Device.Current.Prefs;
    }
}

namespace StandIn
{
    using Android.Content;

    /// <summary>The app's default shared preferences, kept in one file in the data folder so they survive a restart.</summary>
    public class Preferences : ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, JsonElement> values;

        public Preferences(string file)
        {
            this.file = file;
            values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
        }

        T Get<T>(string key, T defValue) => values.TryGetValue(key, out var v) ? v.Deserialize<T>() : defValue;
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : ISharedPreferencesEditor
        {
            readonly Preferences prefs;
            readonly Dictionary<string, JsonElement> changes = new Dictionary<string, JsonElement>();
            public Editor(Preferences prefs) { this.prefs = prefs; }

            ISharedPreferencesEditor Put<T>(string key, T value) { changes[key] = JsonSerializer.SerializeToElement(value); return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            /// <summary>
            /// This stub writes the file synchronously, as Commit does, unlike Android, where Apply
            /// returns at once and writes in the background.
            /// </summary>
            public void Apply() => Commit();

            public bool Commit()
            {
                foreach (var kv in changes) prefs.values[kv.Key] = kv.Value;
                File.WriteAllText(prefs.file, JsonSerializer.Serialize(prefs.values));
                // This stub always returns true, unlike Android, which returns false when the
                // write fails; a failed write throws from File.WriteAllText instead.
                return true;
            }
        }
    }
}
