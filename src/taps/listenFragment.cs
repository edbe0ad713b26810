/*
 * Lists every row returned by QuranDB.SelectAllT by name and opens the player for the tapped row.
 * OnCreateView loads the table and binds the adapter before wiring the click handler. The handler
 * reads table[e.Position], which lines up with the list because the adapter was built on that same
 * list.
 */
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using System.Collections.Generic;
using slidingTap.DbHelper;
using Android.Content;

namespace slidingTap.taps
{
    class listenFragment : Android.Support.V4.App.Fragment
    {
        QuranDB sq;
        List<mainTb> table;
        ListView list;
        HomeScreenAdapter adbt;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container,Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.listenFragment, container, false);

            list = v.FindViewById<ListView>(Resource.Id.listQuranname);
            sq = new QuranDB();
            table = sq.SelectAllT();


            bindAdbt(table);

            list.ItemClick += List_ItemClick;
                       
            return v;
        }

        /// <summary>
        /// The row's sName goes under the key titel and its sNo under details. Extra keys are
        /// matched as exact strings, so any reader must use the same spellings.
        /// </summary>
        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            var intent = new Intent(Activity, typeof(playerActivity));
            intent.PutExtra("titel",table[e.Position].sName);
            intent.PutExtra("details", table[e.Position].sNo);
            StartActivity(intent);

        }

        /// <summary>
        /// Replaces the adapter wholesale. The list is loaded only once, so this runs only from
        /// OnCreateView.
        /// </summary>
        private void bindAdbt(List<mainTb> t)
        {
            adbt = new HomeScreenAdapter(this.Activity, t);
            list.Adapter = adbt;
        }





        public class HomeScreenAdapter : BaseAdapter<mainTb>
        {
            List<mainTb> items;
            FragmentActivity context;
            public HomeScreenAdapter(FragmentActivity context, List<mainTb> items) : base()
            {
                this.context = context;
                this.items = items;
            }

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

            /// <summary>
            /// Rows show only the name. The mainTable row layout is inflated only when no recycled
            /// convertView is supplied.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                mainTb item = items[position];
                View view = convertView;
                if (view == null) 
                    view = context.LayoutInflater.Inflate(Resource.Layout.mainTable, null);
                view.FindViewById<TextView>(Resource.Id.tapName).Text = item.sName;
                              
                return view;

            }
        }//endClass
    }


}
