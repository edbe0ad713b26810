/*
 * Shows the saved follow-up recitation rows in a list and lets the user add or delete them.
 * OnCreateView loads the rows from QuranDB into the table field and binds them. The add button
 * chains a sora dialog into an aya dialog, whose result is inserted before the list is reloaded.
 * Tapping a row asks for confirmation, then deletes it by its Id. After every insert or delete,
 * table is reloaded and rebound, so list positions always match the table indexes that
 * List_ItemClick relies on.
 */
using System;
using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using slidingTap.DbHelper;

namespace slidingTap.taps
{
    class followFragment : Android.Support.V4.App.Fragment
    {
        QuranDB sq;
        /// <summary>
        /// Rows currently bound to the list, in the same order. List_ItemClick reads
        /// table[position] to find the Id to delete, so this field must be replaced together with
        /// the adapter.
        /// </summary>
        List<followTable> table;
        ListView list;
        HomeScreenAdapter adbt;
        List<string> ls;
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container,Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.followFragment, container, false);
            sq = new QuranDB();
            table = sq.SelectFollow();
            list = v.FindViewById<ListView>(Resource.Id.listQuranname);
            list.ItemClick += List_ItemClick;

            // The two dialogs run as a chain: picking a sora calls the first callback, which then
            // builds and shows the aya dialog. Only the aya callback touches the database.
            v.FindViewById<Button>(Resource.Id.addQuran).Click += (b, d) =>
            {
                soraDialogFragment tSoraDialog = soraDialogFragment.NewInstance
                (new Action<DbHelper.mainTb>((result) => {
                        ayaDialogFragment tAyaDialog = ayaDialogFragment.NewInstance
                        (new Action<DbHelper.followTable>((follow) => {
                                sq.InsertFollow(follow.sName, follow.sAya, follow.sNo);
                                // Reselect instead of appending follow so the new row carries the
                                // Id and date the database assigns.
                                table = sq.SelectFollow();
                                bindAdbt(table);
                        }));
                        // The Arguments bundle is set before Show, so the values are available
                        // when the aya dialog is created.
                        Bundle mb = new Bundle();
                        mb.PutInt("sCount", result.sCount);
                        mb.PutInt("sNo", result.sNo);
                        mb.PutString("sName", result.sName);
                        tAyaDialog.Arguments = mb;
                        // Both dialogs are shown through this.Activity.FragmentManager rather than
                        // through a manager belonging to this fragment.
                        tAyaDialog.Show(this.Activity.FragmentManager, "aya");
                }));
                tSoraDialog.Show(this.Activity.FragmentManager, "sora");
            };

            bindAdbt(table);
            return v;
        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AlertDialog.Builder dic = new AlertDialog.Builder(this.Activity);
            dic.SetMessage("هل تريد حذف هذه التلاوة ؟ ");
            dic.SetPositiveButton("لا", (b, d) => { 
            });
            dic.SetNegativeButton("نعم", (b, d) =>
            {
                // e.Position indexes table directly. This works because the adapter was built on
                // the same list. GetItemId returns only the position, not the row Id, so the Id
                // has to come from table.
                sq.delete(table[e.Position].Id);
                table = sq.SelectFollow();
                bindAdbt(table);
                Toast.MakeText(this.Activity, "تم الحذف", ToastLength.Short).Show();
            });
            dic.Show();
        }

        /// <summary>
        /// Builds a fresh adapter on every call instead of notifying the old one, so passing the
        /// newly selected list is enough to refresh the view.
        /// </summary>
        private void bindAdbt(List<followTable> t)
        {
            adbt = new HomeScreenAdapter(this.Activity, t);
            list.Adapter = adbt;
        }





        /// <summary>
        /// Adapter over followTable rows. It keeps the list reference it is given, so callers
        /// replace the adapter when the data changes.
        /// </summary>
        public class HomeScreenAdapter : BaseAdapter<followTable>
        {
            List<followTable> items;
            FragmentActivity context;
            public HomeScreenAdapter(FragmentActivity context, List<followTable> items) : base()
            {
                this.context = context;
                this.items = items;
            }
            public override long GetItemId(int position)
            {
                return position;
            }

            public override followTable this[int position]
            {
                get { return items[position]; }
            }

            public override int Count
            {
                get { return items.Count; }
            }

            /// <summary>
            /// Reuses convertView when the ListView supplies one. All three text fields are
            /// refilled each time, so a recycled row never keeps values from another item.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                followTable item = items[position];
                View view = convertView;
                if (view == null) // no view to re-use, create new
                    view = context.LayoutInflater.Inflate(Resource.Layout.followTable, null);
                view.FindViewById<TextView>(Resource.Id.tapName).Text = item.sName;
                view.FindViewById<TextView>(Resource.Id.txtAya).Text = item.sAya.ToString();
                // Convert.ToDateTime parses sDate with the current culture. A value it can't parse
                // throws here while the row is being drawn.
                DateTime st = Convert.ToDateTime(item.sDate);
                // Date and time on two lines, e.g. 2:05 PM shows as "2:05 PM".
                string res = st.ToString("yyyy/M/d") + "\r\n" + st.ToString("h:mm tt");
                view.FindViewById<TextView>(Resource.Id.txtDate).Text = res;
                return view;

            }
        }//endClass
    }


}
