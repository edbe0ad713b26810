/*
 * Lists the surahs returned by QuranDB.SelectAllT, showing each row's sName. Tapping a row opens
 * playerActivity with the surah's sName as "titel", its sNo as "details", and the ServerName this
 * activity was launched with. The adapter and the click handler share the same list, so row
 * positions map straight to entries.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System.Collections.Generic;
using slidingTap.DbHelper;
using Android;
using static slidingTap.GlobalClass;
using Android.Gms.Ads;

namespace slidingTap
{
    [Activity(Label = "quranSoarActvity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class quranSoarActvity : MyCustomActivity
    {
        private QuranDB sq;
        private List<mainTb> table;
        private ListView list;
        private HomeScreenAdapter adbt;
        private string realName, ServerName;

        /// <summary>
        /// Wraps the caller's list directly, so position n always refers to items[n].
        /// </summary>
        public class HomeScreenAdapter : BaseAdapter<mainTb>
        {
            private List<mainTb> items;
            private Activity context;

            public HomeScreenAdapter(Activity context, List<mainTb> items)
            {
                this.context = context;
                this.items = items;
            }
            /// <summary>
            /// The row id is simply its position.
            /// </summary>
            public override long GetItemId(int position)
            {
                return position;
            }
            public override mainTb this[int position]
            {
                get { return items[position]; }
            }
            public override int Count
            {
                get { return items.Count; }
            }


            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var item = items[position];
                // A recycled row has its text and background overwritten on every call, so nothing
                // from its previous item remains.
                View view = convertView;
                if (view == null)
                {
                    // On first time create it
                    view = context.LayoutInflater.Inflate(Resource.Layout.rowDetail, null);
                   
                }
                view.FindViewById<TextView>(Resource.Id.textView3).Text = item.sName;
                // Every row gets the same rowchek background.
                view.FindViewById<TextView>(Resource.Id.textView4).SetBackgroundResource(Resource.Drawable.rowchek);




                return view;
            }

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow, enabled in OnCreate, finishes this activity. The call still falls
                // through to the base handler.
                case Android.Resource.Id.Home:
                    // app icon in action bar clicked; go home
                    Finish();
                    break;

            }
            return base.OnOptionsItemSelected(item);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
        
            base.OnCreate(savedInstanceState);
           

            SetContentView(Resource.Layout.quranSoarActvity);
            AdView mAdView = FindViewById<AdView>(Resource.Id.adView1);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
            // Missing extras become "Data not available". For ServerName, that text is passed on
            // to playerActivity as is.
            realName = Intent.GetStringExtra("realName") ?? "Data not available";
            ServerName = Intent.GetStringExtra("ServerName") ?? "Data not available";
            this.Title ="الاستماع الى " + realName;
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            list = FindViewById<ListView>(Resource.Id.listView1);


            sq = new QuranDB();
            table = sq.SelectAllT();
       
            bindAdbt(table);
            list.ItemClick += List_ItemClick;


        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
         
            Intent intent = new Intent(this, typeof(playerActivity));
            // table is the list given to the adapter, so e.Position selects the tapped surah.
            intent.PutExtra("titel", table[e.Position].sName);
            intent.PutExtra("details", table[e.Position].sNo);
            intent.PutExtra("ServerName", ServerName);

            this.StartActivity(intent);

        }

        /// <summary>
        /// Replaces the adapter with one over the given list.
        /// </summary>
        void bindAdbt(List<mainTb> t)
        {
            adbt = new HomeScreenAdapter(this, t);

            list.Adapter = adbt;
        }


       
    }
}
