// The stand-in Android device: it hosts the app's activities, receivers and services on one UI loop,
// prints the screen after each command and takes taps as typed commands (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    public partial class Device
    {
        public static Device Current { get; private set; }

        public readonly Assembly App;
        public readonly AppResources Res;
        public readonly Looper Loop = new Looper();
        public readonly string DataDir;
        public readonly Context AppContext;
        public readonly Preferences Prefs;
        public readonly List<string> Permissions;
        public readonly List<Activity> Stack = new List<Activity>();
        public readonly List<Dialog> Dialogs = new List<Dialog>();
        public readonly List<string> Events = new List<string>();
        public bool InBackground;
        int tasks;
        readonly TextWriter err;

        Device(Assembly app, string dataDir, TextWriter err)
        {
            App = app;
            this.err = err ?? Console.Error;
            DataDir = Path.GetFullPath(dataDir ?? Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "device-data");
            // Android gives each app its own files folder: .NET's Personal and ApplicationData folders point there.
            Environment.SetEnvironmentVariable("HOME", DataDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(DataDir, ".config"));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            Directory.CreateDirectory(Path.Combine(DataDir, ".config"));
            Res = new AppResources(app);
            Prefs = new Preferences(Path.Combine(DataDir, "shared_prefs.json"));
            var manifest = Path.Combine(Res.BaseDir, "Properties", "AndroidManifest.xml");
            Permissions = File.Exists(manifest)
                ? XDocument.Load(manifest).Descendants("uses-permission").Select(p => (string)p.Attribute(AppResources.AndroidNs + "name")).ToList()
                : new List<string>();
            AppContext = new Context();
        }

        /// <summary>Powers the device on with the app installed: BOOT_COMPLETED, then the launcher activity.</summary>
        public static Device Start(Assembly app, string dataDir = null, TextWriter err = null)
        {
            Current = new Device(app, dataDir, err);
            Current.PowerOn();
            Current.Launch();
            Current.Loop.Run(Current.Loop.Now, 0, Current.Crash);
            return Current;
        }

        void PowerOn()
        {
            if (Permissions.Contains("android.permission.RECEIVE_BOOT_COMPLETED"))
                Loop.Post(() => SendBroadcast(new Intent("android.intent.action.BOOT_COMPLETED")));
        }

        void Launch()
        {
            var launcher = App.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("no activity has MainLauncher = true");
            StartActivity(AppContext, new Intent(AppContext, launcher));
        }

        public void Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            // A crash is only recorded and printed, and the loop goes on running the app, whereas
            // on Android the app's process would end.
            Events.Add("crash: " + e.GetType().Name + ": " + e.Message);
            err.WriteLine(e);
        }

        public void Log(string line) => err.WriteLine(line);

        public void Settle() => Loop.Run(Loop.Now, 3000, Crash);

        public void Wait(double seconds) => Loop.Run(Loop.Now + (long)(seconds * 1000), 0, Crash);

        /// <summary>Runs one command as the user would give it, settles, and returns the screen.</summary>
        public string Command(string line)
        {
            var words = line.Trim().Split(' ');
            if (words[0] == "wait") Wait(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            else Loop.Post(() => Execute(words));
            Settle();
            return Screen();
        }

        /// <summary>The host's loop: one command a line until quit or the end of input.</summary>
        public static void Run(Assembly app, TextReader input, TextWriter output)
        {
            var device = Start(app);
            output.WriteLine(device.Screen());
            device.Settle();
            output.WriteLine(device.Screen());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                if (line.Trim() == "") continue;
                output.WriteLine("> " + line.Trim());
                output.WriteLine(device.Command(line));
            }
        }

        public Activity Top => InBackground ? null : Stack.LastOrDefault(a => !a.Finished);

        // ---- activities ----

        public void StartActivity(Context from, Intent intent)
        {
            if (intent.Component == null)
            {
                // No other app is on this device to take an implicit intent: it is printed.
                Events.Add("intent: " + intent.Describe());
                return;
            }
            Loop.Post(() => Open(intent));
        }

        void Open(Intent intent)
        {
            var attr = intent.Component.GetCustomAttribute<ActivityAttribute>();
            var existing = Stack.LastOrDefault(a => a.GetType() == intent.Component && !a.Finished);
            var top = Top;
            InBackground = false;
            if (existing != null && attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask)
            {
                foreach (var above in Stack.Skip(Stack.IndexOf(existing) + 1).ToList()) Destroy(above);
                // As on Android, the instance is paused and resumed around the new intent; it keeps its first Intent.
                existing.PerformPause();
                existing.PerformRestart();
                return;
            }
            top?.PerformPause();
            // An intent with MultipleTask opens a task of its own, which FinishAndRemoveTask closes alone.
            var activity = Make(intent, intent.Flags.HasFlag(ActivityFlags.MultipleTask) ? ++tasks : top?.Task ?? 0);
            Stack.Add(activity);
            activity.PerformCreate();
            if (top != null && !top.Finished) top.PerformStop();
        }

        /// <summary>A new instance of the intent's activity, titled by its label, in the given task.</summary>
        static Activity Make(Intent intent, int task)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Title = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
            activity.Task = task;
            return activity;
        }

        public void Finish(Activity activity)
        {
            if (activity.Finished) return;
            activity.Finished = true;
            Loop.Post(() =>
            {
                bool wasTop = Stack.LastOrDefault() == activity;
                Destroy(activity);
                if (wasTop && !InBackground) Stack.LastOrDefault()?.PerformRestart();
            });
        }

        void Destroy(Activity activity)
        {
            activity.Finished = true;
            foreach (var d in Dialogs.Where(d => d.Owner == activity).ToList()) Dialogs.Remove(d);
            activity.PerformDestroy();
            Stack.Remove(activity);
        }

        public void Recreate(Activity old)
        {
            Loop.Post(() =>
            {
                var index = Stack.IndexOf(old);
                if (index < 0) return;
                var activity = Make(old.Intent, old.Task);
                Destroy(old);
                Stack.Insert(index, activity);
                activity.PerformCreate();
            });
        }

        // ---- broadcasts ----

        public void SendBroadcast(Intent intent)
        {
            IEnumerable<Type> targets = intent.Component != null
                ? new[] { intent.Component }
                : App.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t)
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
            // Each matching receiver gets a new instance, and OnReceive runs at once on the
            // sender's stack, whereas Android delivers broadcasts later on the main thread.
            foreach (var type in targets)
                ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(AppContext, intent);
        }

        // ---- dialogs ----

        public void ShowDialog(Dialog dialog)
        {
            dialog.Owner = dialog.Context as Activity ?? Top;
            if (!Dialogs.Contains(dialog)) Dialogs.Add(dialog);
        }

        public Dialog TopDialog => Dialogs.LastOrDefault(d => d.Owner == Top);
    }
}
