/*
 * Tab that lists every row from QuranDB.selectAllPrayes by its pName and, on a tap, opens
 * douaDetails with that row's name and details. The same list is kept in table and given to the
 * adapter, so a tapped position indexes straight into table.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using slidingTap.DbHelper;

namespace slidingTap.taps
{
	class adaayFragment : Android.Support.V4.App.Fragment
	{
		QuranDB sq;
		List<prayesTable> table;
		ListView list;
		HomeScreenAdapter adbt;
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{

			View view = inflater.Inflate(Resource.Layout.tabAdaayLayout, container, false);
			list = view.FindViewById<ListView> (Resource.Id.tabAdaayLayout_ListView);

			sq = new QuranDB();
			table =sq.selectAllPrayes();

			bindAdbt(table);

			list.ItemClick += List_ItemClick;



			return view;
		}

		private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var intent=new Intent(Activity,typeof(douaDetails));
			// e.Position can index table directly because the adapter shows that same list in the
			// same order; the extras go out under the keys "titel" and "details".
			intent.PutExtra("titel",table[e.Position].pName);
			intent.PutExtra("details",table[e.Position].details);
			StartActivity(intent);
		}

		private void bindAdbt(List<prayesTable> t)
		{
			adbt = new HomeScreenAdapter(this.Activity, t);

			list.Adapter = adbt;
		}





		public class HomeScreenAdapter : BaseAdapter<prayesTable>
		{
			List<prayesTable> items;
			FragmentActivity context;
			public HomeScreenAdapter(FragmentActivity context, List<prayesTable> items) : base()
			{
				this.context = context;
				this.items = items;

			}
			public override long GetItemId(int position)
			{
				return position;
			}
			public override prayesTable this[int position]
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

				View view = convertView;
				// A recycled row view is reused with only its title text reset; a new one is
				// inflated only when none is passed in.
				if (view == null)
				{
					view = context.LayoutInflater.Inflate(Resource.Layout.tabAdaayListItemLayout, null);
				}

				var Title =view.FindViewById<TextView>(Resource.Id.tabAdaayListItem_Title);
				Title.Text = item.pName;


				return view;
			}
		}
	}

}
