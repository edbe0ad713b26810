// Stand-in for the support library v4: FragmentActivity, its fragments, and the ViewPager with its fragment adapter.
using System;
using System.Collections.Generic;
using Android.Content;
using StandIn;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Android.App.Activity
    {
        /// <summary>
        /// Each read makes a new FragmentManager in this stub, unlike Android, where an activity
        /// keeps one fragment manager.
        /// </summary>
        public FragmentManager SupportFragmentManager => new FragmentManager(this);
    }

    public class Fragment : FragmentBase
    {
        public FragmentActivity Activity => (FragmentActivity)Host;
    }

    public class FragmentManager
    {
        internal readonly FragmentActivity Activity;
        public FragmentManager(FragmentActivity activity) { Activity = activity; }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2;
        public abstract int Count { get; }
        public virtual int GetItemPosition(Java.Lang.Object @object) => -1;
    }

    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        readonly Dictionary<int, Fragment> made = new Dictionary<int, Fragment>();
        /// <summary>
        /// This stub ignores the fragment manager, while Android's FragmentPagerAdapter uses it to
        /// add and detach page fragments.
        /// </summary>
        protected FragmentPagerAdapter(FragmentManager fm) { }
        public abstract Fragment GetItem(int position);

        /// <summary>The page's fragment, asked of GetItem once and then kept, as the fragment manager keeps it.</summary>
        internal Fragment Instantiate(int position)
        {
            if (!made.TryGetValue(position, out var fragment)) made[position] = fragment = GetItem(position);
            return fragment;
        }
    }
}

namespace Android.Support.V4.View
{
    using Android.Support.V4.App;

    public class ViewPager : Android.Views.ViewGroup
    {
        PagerAdapter adapter;
        int current;
        internal FragmentBase CurrentFragment;

        public ViewPager(Context context) : base(context) { }
        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; current = 0; ShowPage(); }
        }

        public int CurrentItem
        {
            get => current;
            set
            {
                if (value == current && CurrentFragment != null) return;
                current = value;
                ShowPage();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        /// <summary>Attaches the current page's fragment to the activity: its view is made once, and it is resumed with the activity.</summary>
        void ShowPage()
        {
            CurrentFragment?.PerformPause();
            // Only the current page's view stays a child here, while Android's ViewPager by
            // default also keeps the neighbouring pages.
            children.Clear();
            var fragment = (adapter as FragmentPagerAdapter)?.Instantiate(current);
            CurrentFragment = fragment;
            if (fragment == null) return;
            var activity = (Android.App.Activity)Context;
            if (fragment.View == null)
            {
                fragment.Host = activity;
                fragment.OnAttach(activity);
                fragment.OnCreate(null);
                fragment.View = fragment.OnCreateView(activity.LayoutInflater, this, null);
                fragment.OnActivityCreated(null);
                fragment.OnStart();
            }
            if (fragment.View != null) children.Add(fragment.View);
            if (activity.Resumed) fragment.PerformResume();
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.Widget { public class WidgetPlaceholder { } }
