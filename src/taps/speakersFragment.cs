/*
 * Lists the reciters returned by LnaguageClass.AutherList and opens quranSoarActvity for the
 * tapped one. It reuses the listenFragment layout and the mainTable row layout. The click handler
 * indexes the same list the adapter was built on, so positions match.
 */
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using slidingTap.DbHelper;

namespace slidingTap.taps
{
    public class speakersFragment : Android.Support.V4.App.Fragment
    {
        List<AuthorClass> table;
        ListView list;
        HomeScreenAdapter adbt;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.listenFragment, container, false);

            list = v.FindViewById<ListView>(Resource.Id.listQuranname);

            LnaguageClass ls = new LnaguageClass();
            table = ls.AutherList();
            bindAdbt(table);

            list.ItemClick += List_ItemClick;
            return v;
        }

        /// <summary>
        /// Passes the reciter's RealName as realName and ServerName as ServerName. Extra keys are
        /// case-sensitive, so a reader must use them exactly.
        /// </summary>
        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var ac = new Android.Content.Intent(this.Activity, typeof(quranSoarActvity));
            ac.PutExtra("realName",table[e.Position].RealName);
            ac.PutExtra("ServerName",table[e.Position].ServerName);
            StartActivity(ac);
        }

        /// <summary>
        /// Called once from OnCreateView; the list is not reloaded afterwards.
        /// </summary>
        private void bindAdbt(List<AuthorClass> t)
        {
            adbt = new HomeScreenAdapter(this.Activity, t);
            list.Adapter = adbt;
        }


        /// <summary>
        /// Adapter over AuthorClass items. GetItemId returns the position, so item ids are just
        /// list indexes.
        /// </summary>
        public class HomeScreenAdapter : BaseAdapter<AuthorClass>
        {
            List<AuthorClass>  items;
            FragmentActivity context;
            public HomeScreenAdapter(FragmentActivity context, List<AuthorClass> items) : base()
            {
                this.context = context;
                this.items = items;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override AuthorClass this[int position]
            {
                get { return items[position]; }
            }

            public override int Count
            {
                get { return items.Count; }
            }

            /// <summary>
            /// Shows RealName and gives every row the same auth drawable as the background of its
            /// txtAya view, whatever the item. convertView is reused when the ListView supplies
            /// one.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                AuthorClass item = items[position];
                View view = convertView;
                if (view == null) 
                    view = context.LayoutInflater.Inflate(Resource.Layout.mainTable, null);
                view.FindViewById<TextView>(Resource.Id.tapName).Text = item.RealName;
                view.FindViewById<TextView>(Resource.Id.txtAya).SetBackgroundResource(Resource.Drawable.auth);
                return view;

            }
        }//endClass
    }


}
