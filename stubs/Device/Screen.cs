// The stand-in device's commands and its printed screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    public partial class Device
    {
        void Execute(string[] w)
        {
            int N(int i) => int.Parse(w[i], CultureInfo.InvariantCulture);
            switch (w[0])
            {
                case "tap": FindView<View>(w[1]).PerformClick(); break;
                case "item": ClickItem(FindView<AdapterView>(w[1]), N(2)); break;
                case "type": FindView<EditText>(w[1]).Text = string.Join(" ", w.Skip(2)); break;
                case "seek": FindView<SeekBar>(w[1]).Drag(N(2)); break;
                case "tab": Top.ActionBar.SetSelectedNavigationItem(N(1)); break;
                case "menu":
                    var id = Res.Id("Id", w[1]);
                    Top.OnOptionsItemSelected(Top.OptionsMenu.Items.First(i => i.ItemId == id));
                    break;
                case "up": Top.OnOptionsItemSelected(new Menu().Add(Android.Resource.Id.Home, "up")); break;
                case "back":
                    if (TopDialog != null) TopDialog.Cancel();
                    else Top?.OnBackPressed();
                    break;
                case "home":
                    Top?.PerformStop();
                    InBackground = true;
                    break;
                case "launch":
                    if (Stack.Count == 0) Launch();
                    else if (InBackground) { InBackground = false; Top.PerformRestart(); }
                    break;
                case "button": Alert().Press(w[1] == "positive"); break;
                case "choose": Alert().Choose(N(1)); break;
                case "time": ((TimePickerDialog)Alert()).SetTime(N(1), N(2)); break;
                case "notify": TapNotification(N(1)); break;
                case "alarms": Events.AddRange(Alarms.Select((a, i) => $"alarm {i}: {Describe(a)}")); break;
                case "alarm": Fire(Alarms[N(1)]); break;
                case "boot": Boot(); break;
                case "broadcast":
                    var intent = new Intent(w[1]);
                    foreach (var pair in w.Skip(2)) intent.PutExtra(pair.Substring(0, pair.IndexOf('=')), pair.Substring(pair.IndexOf('=') + 1));
                    SendBroadcast(intent);
                    break;
                case "gps": SetPosition(double.Parse(w[1], CultureInfo.InvariantCulture), double.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "net": NetworkOn = w[1] == "on"; break;
                case "screen": break;
                default: Events.Add("unknown command: " + string.Join(" ", w)); break;
            }
        }

        /// <summary>A power cycle: activities, dialogs, alarms, pending intents and notifications go; the app's files and settings stay.</summary>
        void Boot()
        {
            foreach (var a in Stack.ToList()) Destroy(a);
            Dialogs.Clear();
            Alarms.Clear();
            PendingIntents.Clear();
            Notifications.Clear();
            Players.Clear();
            AudioFocus.Clear();
            services.Clear();
            locationListeners.Clear();
            InBackground = false;
            PowerOn();
            Launch();
        }

        AlertDialog Alert() => TopDialog as AlertDialog ?? throw new InvalidOperationException("no dialog with buttons or choices is open");

        T FindView<T>(string name) where T : View
        {
            var id = Res.ViewId("@id/" + name);
            var view = TopDialog?.ContentView?.Find(id) ?? Top?.ContentView?.Find(id);
            return view as T ?? throw new InvalidOperationException($"no {typeof(T).Name} '{name}' on the screen");
        }

        /// <summary>A row whose cell holds a clickable button clicks that button; any other row raises ItemClick.</summary>
        void ClickItem(AdapterView list, int position)
        {
            if (list.Adapter == null || position >= list.Adapter.Count) throw new InvalidOperationException("the list has no row " + position);
            // A fresh row is built from the adapter with no view to reuse, and any position below
            // the adapter's count can be clicked without scrolling, unlike a ListView, which
            // recycles row views and clicks only a row it has laid out on screen.
            var row = list.Adapter.GetView(position, null, list);
            var button = All(row).OfType<Button>().FirstOrDefault(b => b.Clickable);
            if (button != null) button.PerformClick();
            else list.PerformItemClick(row, position, list.Adapter.GetItemId(position));
        }

        /// <summary>The view and all the views inside it.</summary>
        internal static IEnumerable<View> All(View v) => v == null ? Enumerable.Empty<View>() : new[] { v }.Concat(v.Children.SelectMany(All));

        string Describe(Alarm a) =>
            $"{DateTimeOffset.FromUnixTimeMilliseconds(a.Trigger).LocalDateTime:yyyy-MM-dd HH:mm} every {TimeSpan.FromMilliseconds(a.Interval)} -> {a.Operation.Intent.Component?.Name} {a.Operation.Intent.Action}";

        // ---- the screen ----

        public string Screen()
        {
            var s = new StringBuilder();
            var top = Top;
            if (top == null) s.AppendLine(Stack.Count == 0 ? "[home screen]" : "[home screen: the app is in the background]");
            else
            {
                var theme = top.ThemeName != null ? $"{top.ThemeName} ({Res.StyleParents.GetValueOrDefault(top.ThemeName)})" : top.GetType().GetCustomAttribute<ActivityAttribute>()?.Theme;
                s.AppendLine($"[{top.GetType().Name}] {top.Title}" + (theme != null ? "  theme: " + theme : ""));
                var bar = top.ActionBar;
                if (bar.Tabs.Count > 0)
                    s.AppendLine("tabs: " + string.Join(" | ", bar.Tabs.Select(t => t.Position == bar.Selected ? $"[{t.Position}: {t.Text}]" : $"{t.Position}: {t.Text}")));
                if (top.OptionsMenu.Items.Count > 0)
                    s.AppendLine("menu: " + string.Join(" | ", top.OptionsMenu.Items.Select(i => $"{Res.Name("Id", i.ItemId)} \"{i.TitleFormatted}\"")));
                PrintViews(s, top.ContentView, "  ");
                var dialog = TopDialog;
                if (dialog != null) PrintDialog(s, dialog);
            }
            foreach (var e in Events) s.AppendLine(e);
            Events.Clear();
            foreach (var sound in Players.Select(p => p.Describe()).Where(d => d != null)) s.AppendLine("sound: " + sound);
            if (AudioFocus.Count > 0) s.AppendLine("audio focus: " + AudioFocus.Last().GetType().Name);
            for (int i = 0; i < Notifications.Count; i++)
                s.AppendLine($"notification {i}: {Notifications[i].Notification.Title} | {Notifications[i].Notification.Text}");
            s.AppendLine($"alarms set: {Alarms.Count}");
            return s.ToString().TrimEnd();
        }

        void PrintDialog(StringBuilder s, Dialog dialog)
        {
            if (dialog is TimePickerDialog picker)
            {
                s.AppendLine($"dialog: time picker {picker.Hour}:{picker.Minute:00}");
                return;
            }
            if (dialog is AlertDialog alert)
            {
                s.AppendLine(("dialog: " + alert.TitleText).TrimEnd());
                if (alert.Message != null) s.AppendLine("  " + alert.Message.Trim());
                if (alert.Items != null)
                    for (int i = 0; i < alert.Items.Length; i++)
                        s.AppendLine($"  {i} " + (alert.Checked != null ? (alert.Checked[i] ? "[x] " : "[ ] ") : (alert.CheckedItem == i ? "(o) " : "( ) ")) + alert.Items[i]);
                var buttons = new[] { alert.Positive == null ? null : $"positive \"{alert.Positive.Value.Text}\"", alert.Negative == null ? null : $"negative \"{alert.Negative.Value.Text}\"" };
                if (buttons.Any(b => b != null)) s.AppendLine("  buttons: " + string.Join(" | ", buttons.Where(b => b != null)));
                return;
            }
            s.AppendLine("dialog: " + dialog.Fragment?.GetType().Name);
            PrintViews(s, dialog.ContentView, "  ");
        }

        void PrintViews(StringBuilder s, View view, string indent)
        {
            if (view == null) return;
            var printed = view.Id != 0;
            if (printed) s.AppendLine(indent + Line(view, true));
            var inner = printed ? indent + "  " : indent;
            if (view is AdapterView list && list.Adapter != null)
                for (int i = 0; i < list.Adapter.Count; i++)
                    s.AppendLine($"{inner}{i}: " + string.Join(" | ", All(list.Adapter.GetView(i, null, list)).Where(v => (v is TextView t && t.Text != "") || v.BackgroundResource != 0).Select(v => Line(v, false))));
            else
                foreach (var child in view.Children) PrintViews(s, child, inner);
        }

        string Line(View v, bool withType)
        {
            var parts = new List<string>();
            var name = Res.Name("Id", v.Id);
            if (name != null) parts.Add(name);
            if (withType) parts.Add(v.GetType().Name);
            if (v is TextView t && t.Text != "") parts.Add("\"" + t.Text.Replace("\r", "").Replace("\n", " / ") + "\"");
            if (v is CheckBox c) parts.Add(c.Checked ? "[x]" : "[ ]");
            if (v is ProgressBar p) parts.Add($"{p.Progress}/{p.Max}");
            if (!v.Enabled) parts.Add("(disabled)");
            if (v.BackgroundResource != 0) parts.Add("bg=" + Res.Name("Drawable", v.BackgroundResource));
            if (v is ImageView i && i.ImageResource != 0) parts.Add("img=" + Res.Name("Drawable", i.ImageResource));
            return string.Join(" ", parts);
        }
    }
}
