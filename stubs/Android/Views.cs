// Stand-in for Android.Views and Android.Widget: the views the app's layouts hold, the inflater that reads them,
// adapters and the options menu. Events are raised as on Android, from the device's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Text;
using StandIn;

namespace Android.Views
{
    public enum WindowFeatures { NoTitle = 1 }

    public class Window
    {
        /// <summary>
        /// RequestFeature always reports success and SetLayout does nothing here; on Android, a
        /// feature requested after the content view is set throws.
        /// </summary>
        public bool RequestFeature(WindowFeatures feature) => true;
        public void SetLayout(int width, int height) { }
    }

    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, object> tags = new Dictionary<int, object>();
        public View(Context context) { Context = context; }
        public Context Context { get; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public int BackgroundResource { get; private set; }
        public event EventHandler Click;
        public bool Clickable => Click != null;

        public void SetBackgroundResource(int resid) => BackgroundResource = resid;
        public void SetTag(int key, object tag) => tags[key] = tag;
        public object GetTag(int key) => tags.TryGetValue(key, out var t) ? t : null;

        public virtual bool PerformClick()
        {
            // A disabled view refuses the click here, while Android's performClick calls the
            // listener whatever the enabled state.
            if (!Enabled) return false;
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public bool CallOnClick() => PerformClick();

        public virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal View Find(int id)
        {
            if (Id == id) return this;
            foreach (var child in Children)
            {
                var found = child.Find(id);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public override IEnumerable<View> Children => children;
        /// <summary>
        /// AddView neither checks nor records a parent, where Android throws if the child already
        /// has one.
        /// </summary>
        public void AddView(View child) => children.Add(child);
    }

    public class LayoutInflater
    {
        readonly Context context;
        public LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Device.Current.Res.Xml("layout", "Layout", resource));
            // The inflated view is returned even when it is attached, while Android returns root
            // in that case.
            if (attachToRoot && root != null) root.AddView(view);
            return view;
        }

        View Build(XElement e)
        {
            var res = Device.Current.Res;
            string A(string name) => (string)e.Attribute(AppResources.AndroidNs + name);
            View view;
            switch (e.Name.LocalName)
            {
                case "TextView": view = new Widget.TextView(context); break;
                case "Button": view = new Widget.Button(context); break;
                case "EditText": view = new Widget.EditText(context); break;
                case "CheckBox": view = new Widget.CheckBox(context) { Checked = A("checked") == "true" }; break;
                case "ImageView": view = new Widget.ImageView(context); break;
                case "ImageButton": view = new Widget.ImageButton(context); break;
                case "ListView": view = new Widget.ListView(context); break;
                case "GridView": view = new Widget.GridView(context); break;
                case "SeekBar": view = new Widget.SeekBar(context); break;
                case "android.support.v4.view.ViewPager": view = new Support.V4.View.ViewPager(context); break;
                case "com.google.android.gms.ads.AdView": view = new Gms.Ads.AdView(context); break;
                // Every container tag becomes a LinearLayout, so layout kinds and their layout
                // parameters are not told apart.
                case "LinearLayout": case "ScrollView": case "RelativeLayout": case "FrameLayout": view = new Widget.LinearLayout(context); break;
                default: throw new NotSupportedException("the stand-in inflater has no view " + e.Name.LocalName);
            }
            view.Id = res.ViewId(A("id"));
            if (view is Widget.TextView text && A("text") != null) text.Text = res.Text(A("text"));
            if (A("background") != null) view.SetBackgroundResource(res.DrawableId(A("background")));
            if (view is Widget.ImageView image && A("src") != null) image.SetImageResource(res.DrawableId(A("src")));
            if (view is ViewGroup group)
                foreach (var child in e.Elements()) group.AddView(Build(child));
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
    }

    public interface IMenu
    {
        IMenuItem Add(int itemId, string title);
        IList<IMenuItem> Items { get; }
    }

    public class Menu : IMenu
    {
        class Item : IMenuItem
        {
            public int ItemId { get; set; }
            public string TitleFormatted { get; set; }
        }

        public IList<IMenuItem> Items { get; } = new List<IMenuItem>();

        public IMenuItem Add(int itemId, string title)
        {
            var item = new Item { ItemId = itemId, TitleFormatted = title };
            Items.Add(item);
            return item;
        }
    }

    public class MenuInflater
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            var res = Device.Current.Res;
            // Only top-level item elements are read, so groups and submenus that Android would
            // inflate are skipped.
            foreach (var item in res.Xml("menu", "Menu", menuRes).Elements("item"))
                menu.Add(res.ViewId((string)item.Attribute(AppResources.AndroidNs + "id")), res.Text((string)item.Attribute(AppResources.AndroidNs + "title")));
        }
    }
}

namespace Android.Views.Animations { public class AnimationsPlaceholder { } }

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }
}

namespace Android.Text.Method { public class MethodPlaceholder { } }

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => text;
            set
            {
                // Setting the same text again raises no TextChanged here, while Android reports
                // every setText.
                if (text == (value ?? "")) return;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
            }
        }
    }

    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }
        /// <summary>
        /// Setting Checked raises no event, unlike Android's CompoundButton, which tells its
        /// checked-change listener.
        /// </summary>
        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            if (Enabled) Checked = !Checked;
            return base.PerformClick();
        }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public int ImageResource { get; private set; }
        public void SetImageResource(int resId) => ImageResource = resId;
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public int Max { get; set; } = 100;
        int progress;
        public int Progress { get => progress; set => SetProgress(value, false); }

        internal virtual void SetProgress(int value, bool fromUser) => progress = Math.Max(0, Math.Min(Max, value));
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        internal override void SetProgress(int value, bool fromUser)
        {
            var old = Progress;
            base.SetProgress(value, fromUser);
            if (old != Progress) ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        /// <summary>The user drags the thumb to a position.</summary>
        public void Drag(int value) => SetProgress(value, true);

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        /// <summary>
        /// NotifyDataSetChanged does nothing here, while Android notifies the adapter's registered
        /// observers.
        /// </summary>
        public void NotifyDataSetChanged() { }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class ArrayAdapter : BaseAdapter { }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList<T> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            resource = textViewResourceId;
            items = objects;
        }

        public override int Count => items.Count;
        public T this[int position] => items[position];
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The resource given to the constructor is ignored: each row is a plain TextView with
            // the framework Text1 id, where Android inflates that layout.
            var view = convertView as TextView ?? new TextView(context) { Id = Android.Resource.Id.Text1 };
            view.Text = items[position]?.ToString();
            return view;
        }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class ListView : AdapterView { public ListView(Context context) : base(context) { } }

    public class GridView : AdapterView { public GridView(Context context) : base(context) { } }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        /// <summary>
        /// Showing a toast only records its text in the device's events, and the duration is
        /// ignored.
        /// </summary>
        public void Show() => Device.Current.Events.Add("toast: " + text);
    }

    public class TimePicker : View
    {
        public TimePicker(Context context) : base(context) { }
        public int Hour { get; set; }
        public int Minute { get; set; }
    }
}
