/*
 * Dialog that lists cities from QuranDB and narrows the list as the user types. cityList and the
 * display strings in table are rebuilt together in the same order, so a clicked row's position
 * also indexes the matching newCityTb. Choosing a row hands that record to the callback given to
 * NewInstance and closes the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using slidingTap.DbHelper;

namespace slidingTap
{
    class cityDialogFragment:DialogFragment
    {
        private QuranDB sq;
        private List<newCityTb> cityList;
        EditText cityTxt;
       ListView list;

        private List<string> table;
        /// <summary>
        /// Integer division truncates. For example, 300 px at density 2.0 gives 150, and 301 px at
        /// density 2.0 gives 150 as well.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// The no-op default makes invoking the handler harmless if it was never set.
        /// </summary>
        Action<newCityTb> _citySelectedHandler = delegate { };

        public static cityDialogFragment NewInstance(Action<newCityTb> OnCitySet)
        {
            var frag = new cityDialogFragment();
            frag._citySelectedHandler = OnCitySet;
            return frag;
            

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        { 

            base.OnCreateView(inflater, container, savedInstanceState);
            View v = inflater.Inflate(Resource.Layout.cityDilogBox, container, false);
            list = v.FindViewById<ListView>(Resource.Id.listView1);
            cityTxt= v.FindViewById<EditText>(Resource.Id.editText1);
             
            list.ItemClick += List_ItemClick;
            sq = new QuranDB();
            cityList = sq.selectCityNew("");
            table = new List<string>();
            cityTxt.TextChanged += CityTxt_TextChanged;
            
            table.Clear();
            foreach (newCityTb cf in cityList)

            {
                // Each row reads as the city name followed by its country in parentheses.
                table.Add(cf.cityName + " ( " + cf.countryName + " ) ");
            }
            ArrayAdapter arrad = new ArrayAdapter<string>(this.Activity, Android.Resource.Layout.SimpleListItem1, table);
            list.Adapter = arrad;
            return v;

        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // e.Position is valid for cityList because table was filled from it in the same order.
            _citySelectedHandler(cityList[e.Position]);
            Dismiss();
        }

        private void CityTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every text change re-queries the database and swaps in a new adapter.
            cityList = sq.selectCityNew(cityTxt.Text);
            table.Clear();
            foreach (newCityTb cf in cityList)
            {
                table.Add(cf.cityName + " ( " + cf.countryName + " ) ");
            }
            ArrayAdapter arrad = new ArrayAdapter<string>(this.Activity, Android.Resource.Layout.SimpleListItem1, table);
            list.Adapter = arrad;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
    {

        // Must come before base.OnActivityCreated, where the dialog's content view is set.
        this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

        base.OnActivityCreated(savedInstanceState);
        
    }
    }
    }
