/*
 * Shows the app's main screen as four fragment pages in a ViewPager, each paired with an
 * action-bar tab. Selecting a tab moves the pager to the same index, and swiping a page selects
 * the matching tab, so the two stay in step by position. The options menu opens the settings
 * screen or a plain-text share chooser. Another screen can set the static fromWhere before this
 * activity resumes. OnResume reads it once and clears it, then either jumps to the prayer-time
 * page or recreates the activity so the base class reapplies the saved theme.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Gms.Ads;
using Java.Lang;
using Android.Content;
using slidingTap.taps;
using Android.Runtime;
using Android.Preferences;
using System.Timers;
using Android.Content.PM;

namespace slidingTap
{
    [Activity(Label = "صديق المسلم", Icon = "@drawable/muIcon2",ScreenOrientation =ScreenOrientation.Portrait,LaunchMode =Android.Content.PM.LaunchMode.SingleTask)]
    public class MainActivity : MyCustomFragmentActivity, ActionBar.ITabListener
    {
        ActionBar ab;
        ViewPager vp;
        Android.Support.V4.App.FragmentManager fm;
        myPagerAdabter adapter;
      /// <summary>
      /// Static so another activity can set it before this one resumes. Only "location" and
      /// "changeTheme" are acted on, and each is reset to empty once handled so it fires a single
      /// time.
      /// </summary>
      public  static string fromWhere = "";

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.topMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        /// <summary>
        /// Handles only the settings and share ids, and returns the base result for every item,
        /// handled or not.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
          int  itemId = item.ItemId;
            if (itemId==Resource.Id.setting)
            {
                Intent intent = new Intent(this,typeof(settingActivity));
                StartActivity(intent);
            }
            else if (itemId==Resource.Id.share)
            {
                Intent sendIntent = new Intent();
                sendIntent.SetAction(Intent.ActionSend);
                // Sent as plain text with a fixed subject; the chooser lets the user pick the
                // receiving app.
                sendIntent.SetType("text/plain");
                string ss = " تطبيق صديق المسلم  .. اكثر من تطبيق في تطبيق واحد مايحتاجه المسلم من استماع للقران وقراءة اذكار ومتابعة تلاوته و التذكير باوقات الصلاة ..   https://play.google.com/store/apps/details?id=com.minemex.MuslimFriend ";
                sendIntent.PutExtra(Intent.ExtraSubject, "Subject Here");
                sendIntent.PutExtra(Intent.ExtraText, ss);
                StartActivity(Intent.CreateChooser(sendIntent, "Share via"));
            }

            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Finishes the activity directly rather than letting the base class decide.
        /// </summary>
        public override void OnBackPressed()
        {
         
            Finish();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
            // Ads are initialized once here, on creation of the main screen.
            MobileAds.Initialize(ApplicationContext, appId);

            ab = this.ActionBar;
            ab.SetDisplayShowTitleEnabled(true);
            ab.SetHomeButtonEnabled(true);
            // Tab navigation mode must be set before addTaps adds tabs.
            ab.NavigationMode = ActionBarNavigationMode.Tabs;
            fm = this.SupportFragmentManager;
            // The fragment order from getFragments defines the page indices, and tab positions are
            // used as page indices, so both orders must match.
            adapter = new myPagerAdabter(fm, getFragments());
            vp = FindViewById<ViewPager>(Resource.Id.viewPagerU);

            vp.PageSelected += Vp_PageSelected;
            vp.Adapter = adapter;
            // The first tab added becomes selected and calls OnTabSelected, which sets
            // vp.CurrentItem, so vp must already be assigned here.
            addTaps();
        }
        protected override void OnResume()
        {
            base.OnResume();
            if (fromWhere == "location")
            {
                fromWhere = "";
                // Index 3 is prayTimeFragment; the pager and the tab are both set so they agree.
                vp.CurrentItem = 3;
                ab.SetSelectedNavigationItem(3);
                return;
            }
            if (fromWhere == "changeTheme")
            {
                fromWhere = "";
                // Recreate runs OnCreate again, where the base class reads the theme preference
                // afresh.
                this.Recreate();
                return;
            }
        }
        /// <summary>
        /// Keeps the selected tab equal to the swiped page index.
        /// </summary>
        private void Vp_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            ab.SetSelectedNavigationItem(e.Position);
        }

        /// <summary>
        /// Index 0 is speakersFragment, 1 adaayFragment, 2 followFragment and 3 prayTimeFragment;
        /// the tabs in addTaps follow the same order.
        /// </summary>
        private JavaList<Android.Support.V4.App.Fragment> getFragments()
        {
            JavaList<Android.Support.V4.App.Fragment> frag = new JavaList<Android.Support.V4.App.Fragment>();
            frag.Add(new speakersFragment());
            frag.Add(new adaayFragment());
            frag.Add(new followFragment());
            frag.Add(new prayTimeFragment());
            return frag;
        }
        void addTaps()
        {
            ActionBar.Tab tab = ab.NewTab().SetText("استماع للقران الكريم").SetTabListener(this);
            ab.AddTab(tab);
            tab = ab.NewTab().SetText("أدعية وأذكار").SetTabListener(this);
            ab.AddTab(tab);
            tab = ab.NewTab().SetText("متابعة التلاوة").SetTabListener(this);
            ab.AddTab(tab);
            tab = ab.NewTab().SetText("اوقات الصلاة").SetTabListener(this);
            ab.AddTab(tab);


        }

        public void OnTabReselected(ActionBar.Tab tab, Android.App.FragmentTransaction ft)
        {
        }

        /// <summary>
        /// Tab position maps directly to page index, for example the third tab (position 2) shows
        /// followFragment.
        /// </summary>
        public void OnTabSelected(ActionBar.Tab tab, Android.App.FragmentTransaction ft)
        {
            vp.CurrentItem = tab.Position;

        }

        public void OnTabUnselected(ActionBar.Tab tab, Android.App.FragmentTransaction ft)
        {

        }
    }
}
