// Stand-in for Android.App: activities and their lifecycle, the action bar, fragments and dialogs, and the
// attributes from which Android builds the manifest. The device (StandIn.Device) drives the lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public enum ActionBarNavigationMode { Standard = 0, List = 1, Tabs = 2 }

    public class Activity : Context
    {
        ActionBar actionBar;
        internal bool Finished, Resumed, Stopped;
        internal int Task;
        internal View ContentView;
        internal readonly Menu OptionsMenu = new Menu();
        internal string ThemeName;

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public Window Window { get; } = new Window();
        public ActionBar ActionBar => actionBar ??= new ActionBar();
        public MenuInflater MenuInflater { get; } = new MenuInflater();
        public FragmentManager FragmentManager => new FragmentManager(this);
        public override LayoutInflater LayoutInflater => new LayoutInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);
        public void SetTheme(int resid) => ThemeName = Device.Current.Res.Name("Style", resid);
        public void RunOnUiThread(Action action) => Device.Current.Loop.Post(action);
        public void Finish() => Device.Current.Finish(this);
        public void FinishAndRemoveTask() { foreach (var a in Device.Current.Stack.Where(a => a.Task == Task).ToList()) a.Finish(); }
        public void Recreate() => Device.Current.Recreate(this);

        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>The fragments the activity shows: the current page of each pager in its views.</summary>
        internal IEnumerable<FragmentBase> ShownFragments() =>
            Device.All(ContentView).OfType<Support.V4.View.ViewPager>().Select(p => p.CurrentFragment).Where(f => f != null);

        internal void PerformCreate()
        {
            // The saved state is always null in this stub, even on Recreate, unlike Android, which
            // passes the saved bundle when it re-creates an activity.
            OnCreate(null);
            if (Finished) return;
            OnStart();
            PerformResume();
            OnCreateOptionsMenu(OptionsMenu);
        }

        internal void PerformResume()
        {
            if (Resumed) return;
            Resumed = true;
            OnResume();
            foreach (var f in ShownFragments().ToList()) f.PerformResume();
        }

        internal void PerformPause()
        {
            if (!Resumed) return;
            Resumed = false;
            foreach (var f in ShownFragments().ToList()) f.PerformPause();
            OnPause();
        }

        internal void PerformStop()
        {
            PerformPause();
            if (Stopped) return;
            Stopped = true;
            OnStop();
        }

        internal void PerformRestart()
        {
            if (Stopped)
            {
                Stopped = false;
                OnRestart();
                OnStart();
            }
            PerformResume();
        }

        internal void PerformDestroy()
        {
            PerformStop();
            OnDestroy();
        }
    }

    public class FragmentTransaction { }

    public class ActionBar
    {
        public interface ITabListener
        {
            void OnTabReselected(Tab tab, FragmentTransaction ft);
            void OnTabSelected(Tab tab, FragmentTransaction ft);
            void OnTabUnselected(Tab tab, FragmentTransaction ft);
        }

        public class Tab
        {
            internal ITabListener Listener;
            public string Text { get; private set; }
            public int Position { get; internal set; } = -1;
            public Tab SetText(string text) { Text = text; return this; }
            public Tab SetTabListener(ITabListener listener) { Listener = listener; return this; }
        }

        internal readonly List<Tab> Tabs = new List<Tab>();
        internal int Selected = -1;
        internal bool HomeAsUp;

        public ActionBarNavigationMode NavigationMode { get; set; }
        /// <summary>
        /// This stub ignores the argument, unlike Android, which shows or hides the title in the
        /// action bar.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        /// <summary>
        /// This stub ignores the argument, unlike Android, which makes the home icon clickable.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        public Tab NewTab() => new Tab();

        public void AddTab(Tab tab)
        {
            tab.Position = Tabs.Count;
            Tabs.Add(tab);
            if (Selected < 0) SetSelectedNavigationItem(tab.Position);
        }

        public void SetSelectedNavigationItem(int position)
        {
            var tab = Tabs[position];
            var ft = new FragmentTransaction();
            if (Selected == position)
            {
                tab.Listener?.OnTabReselected(tab, ft);
                return;
            }
            var old = Selected;
            Selected = position;
            if (old >= 0) Tabs[old].Listener?.OnTabUnselected(Tabs[old], ft);
            tab.Listener?.OnTabSelected(tab, ft);
        }
    }

    public interface IDialog : IDialogInterface { }

    public class Dialog : Java.Lang.Object, IDialog
    {
        internal Activity Owner;
        internal DialogFragment Fragment;
        internal View ContentView;

        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public Window Window { get; } = new Window();
        public bool IsShowing => Device.Current.Dialogs.Contains(this);

        public void Show() => Device.Current.ShowDialog(this);

        public void Dismiss()
        {
            if (!Device.Current.Dialogs.Remove(this)) return;
            Fragment?.OnDismiss(this);
        }

        /// <summary>
        /// This stub only dismisses, unlike Android, which first sends the cancel callback and then
        /// dismisses.
        /// </summary>
        public void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        internal string TitleText, Message;
        internal string[] Items;
        internal bool[] Checked;
        internal int CheckedItem = -1;
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        internal EventHandler<DialogMultiChoiceClickEventArgs> MultiHandler;
        internal (string Text, EventHandler<DialogClickEventArgs> Handler)? Positive, Negative;

        public AlertDialog(Context context) : base(context) { }

        /// <summary>A button: its handler runs, then the dialog closes.</summary>
        internal void Press(bool positive)
        {
            var button = positive ? Positive : Negative;
            if (button == null) throw new InvalidOperationException("the dialog has no " + (positive ? "positive" : "negative") + " button");
            button.Value.Handler?.Invoke(this, new DialogClickEventArgs(positive ? -1 : -2));
            Dismiss();
        }

        internal void Choose(int which)
        {
            if (Items == null || which < 0 || which >= Items.Length) throw new InvalidOperationException("the dialog has no item " + which);
            if (Checked != null)
            {
                Checked[which] = !Checked[which];
                MultiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(which, Checked[which]));
            }
            else
            {
                CheckedItem = which;
                ItemHandler?.Invoke(this, new DialogClickEventArgs(which));
            }
        }

        public class Builder
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.TitleText = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Positive = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Negative = (text, handler); return this; }

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.CheckedItem = checkedItem;
                dialog.ItemHandler = handler;
                return this;
            }

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.Checked = (bool[])checkedItems.Clone();
                dialog.MultiHandler = handler;
                return this;
            }

            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }

        readonly IOnTimeSetListener listener;
        internal int Hour, Minute;

        /// <summary>
        /// This stub ignores is24HourView, which on Android picks a 12-hour or 24-hour picker.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.listener = listener;
            Hour = hourOfDay;
            Minute = minute;
        }

        /// <summary>The user sets the time and confirms: the listener gets it and the picker closes.</summary>
        internal void SetTime(int hour, int minute)
        {
            Hour = hour;
            Minute = minute;
            listener.OnTimeSet(new TimePicker(Context) { Hour = hour, Minute = minute }, hour, minute);
            Dismiss();
        }
    }

    public class Fragment : FragmentBase
    {
        public Activity Activity => Host;
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public Dialog Dialog { get; private set; }
        public string Tag { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public virtual void OnDismiss(IDialogInterface dialog) { }

        /// <summary>Shown in Android's order: OnAttach, OnCreate, OnCreateDialog, OnCreateView, OnActivityCreated, OnStart.</summary>
        public void Show(FragmentManager manager, string tag)
        {
            Tag = tag;
            Host = manager.Activity;
            OnAttach(Host);
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            Dialog.Fragment = this;
            View = OnCreateView(Host.LayoutInflater, null, null);
            Dialog.ContentView = View;
            OnActivityCreated(null);
            Dialog.Show();
            OnStart();
            PerformResume();
        }

        public void Dismiss() => Dialog?.Dismiss();
        public void DismissAllowingStateLoss() => Dismiss();
    }

    public class FragmentManager
    {
        internal readonly Activity Activity;
        public FragmentManager(Activity activity) { Activity = activity; }

        /// <summary>
        /// This stub finds only dialog fragments of this activity whose dialog is still showing,
        /// unlike Android, which finds any fragment added under the tag.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) =>
            Device.Current.Dialogs.Where(d => d.Owner == Activity && d.Fragment?.Tag == tag).Select(d => d.Fragment).LastOrDefault();
    }

    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 134217728, CancelCurrent = 268435456, NoCreate = 536870912, OneShot = 1073741824 }

    public class PendingIntent : Java.Lang.Object
    {
        internal string Kind;
        internal int RequestCode;
        internal Intent Intent;

        /// <summary>
        /// This stub matches on kind, request code, action and component only, unlike Android's
        /// intent comparison, which also compares type, data and categories.
        /// </summary>
        internal bool SameAs(PendingIntent other) => Kind == other.Kind && RequestCode == other.RequestCode
            && Intent.Action == other.Intent.Action && Intent.Component == other.Intent.Component;

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Device.Current.PendingIntent("broadcast", requestCode, intent, flags);

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            Device.Current.PendingIntent("activity", requestCode, intent, flags);

        public void Cancel() => Device.Current.PendingIntents.Remove(this);

        internal void Send()
        {
            if (Kind == "broadcast") Device.Current.SendBroadcast(Intent);
            else Device.Current.StartActivity(Device.Current.AppContext, Intent);
        }
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    public class AlarmManager
    {
        public const long IntervalDay = 86400000;

        /// <summary>
        /// The alarm type is ignored here, so every alarm runs on one clock, unlike Android, where
        /// the type picks wall-clock or elapsed time and whether the device wakes.
        /// </summary>
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) =>
            Device.Current.SetAlarm(operation, triggerAtMillis, intervalMillis);

        public void Cancel(PendingIntent operation) => Device.Current.CancelAlarm(operation);
    }

    public enum NotificationPriority { Default = 0, High = 1, Max = 2 }

    [Flags]
    public enum NotificationDefaults { Sound = 1, Vibrate = 2 }

    public class Notification
    {
        internal string Title, Text;
        internal PendingIntent ContentIntent;
        internal bool AutoCancel;

        public class Builder
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            /// <summary>
            /// These four setters return the builder unchanged and store nothing, unlike Android,
            /// where priority, vibration, defaults and the small icon shape the posted
            /// notification.
            /// </summary>
            public Builder SetPriority(int pri) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetDefaults(NotificationDefaults defaults) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Notification Build() => n;
        }
    }

    public class NotificationManager
    {
        public void Notify(int id, Notification notification) => Device.Current.Notify(id, notification);
    }
}

namespace StandIn
{
    using Android.App;

    /// <summary>What Android.App.Fragment and the support library's Fragment share.</summary>
    public abstract class FragmentBase : Java.Lang.Object
    {
        internal Activity Host;
        bool resumed;

        public Bundle Arguments { get; set; }
        public View View { get; internal set; }
        public Android.Content.Res.Resources Resources => new Android.Content.Res.Resources();

        public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public void StartActivity(Intent intent) => Host.StartActivity(intent);

        internal void PerformResume()
        {
            if (resumed) return;
            resumed = true;
            OnResume();
        }

        internal void PerformPause()
        {
            if (!resumed) return;
            resumed = false;
            OnPause();
        }
    }
}
