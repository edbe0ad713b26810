/*
 * Settings screen that fills its labels and checkboxes from saved preferences when it is created,
 * and saves the user's picks from dialogs back to them. Most single-choice rows store the chosen
 * position as an int in the default shared preferences and show the matching label; the theme row
 * instead restarts MainActivity. Four reminder rows share one pending index, currentOpenDilog,
 * which is set before a time picker opens and read by OnDismiss to start the matching alarm. A
 * second class, soraDialogFragment, shows every row from QuranDB.SelectAllT in a grid, passes the
 * tapped one back through a callback and then closes.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Preferences;
using Android.OS;
using Android.Widget;
using slidingTap.DbHelper;
using Android.Views;
using Android.Runtime;
using Android.Gms.Ads;
using slidingTap.AdMob;
using slidingTap.helperClasses;
using Android.Locations;
using Android.Content.PM;

namespace slidingTap
{
	[Activity (Label = "settingActivity",ScreenOrientation=ScreenOrientation.Portrait)]			
	public class settingActivity : MyCustomActivity,IDialogInterfaceOnDismissListener
	{

		TextView themeTxt, locationTxt, prayMethodTxt, asrMethodTxt, northMethodTxt, notifyTypeTxt, notifyTxt;
		CheckBox delayCk,azkarSabahCk,azkarMasaCk,azkarUpCk,azkarSleepCk;
		TextView azkarSabahTxt, azkarMasaTxt, azkarUpTxt, azkarSleepTxt;
		/// <summary>
		/// Index (0-3) of the reminder whose time picker is open, or -1 when none is; OnDismiss
		/// starts that reminder's alarm and then resets it.
		/// </summary>
		int currentOpenDilog=-1;
		/// <summary>
		/// Saved on/off state per reminder in the order Sabah, Masa, Up, Sleep, matching the
		/// indices each row passes to stopAzkarAlarm and startAzkarAlarm.
		/// </summary>
		bool[] azkarApplied;


		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// Home is the action-bar up arrow enabled in OnCreate; it closes this screen, and the
			// item still goes to the base handler.
			switch (item.ItemId) {
			case Android.Resource.Id.Home:
				this.Finish ();
				break;
			}
			return base.OnOptionsItemSelected (item);

		}

		private void ShowInterstitial ()
		{

			// Builds the full-page ad, requests it, and shows it only after the listener reports
			// it loaded and IsLoaded is true; any exception here is caught and ignored, so the
			// screen keeps running.
			try {
				InterstitialAd FinalInterstitialAd = AdWrapper.ConstructFullPageAdd (this, GetString (Resource.String.interstitialAdUnitID));
				adlistener listener = new adlistener ();
				listener.AdLoaded += () => {

					if (FinalInterstitialAd.IsLoaded) {

						// Show the ad if it"s ready

						FinalInterstitialAd.Show ();
					}

				};
				FinalInterstitialAd.AdListener = listener;
				AdWrapper.CustomBuild (FinalInterstitialAd);}
			catch(Exception ex) {


			}


		}

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.setting);
			var addView = FindViewById<Android.Gms.Ads.AdView> (Resource.Id.mainDetailsActivity_AdView);
			var addRequest = new AdRequest.Builder ().Build ();
			addView.LoadAd (addRequest);
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			// Only whether this extra is present matters: any value other than the fallback text
			// makes the last step of OnCreate open the location dialogs.
			var location = Intent.GetStringExtra ("location") ?? "Data not available";
			Title = "الاعدادات";
			themeTxt = FindViewById<TextView> (Resource.Id.theme_txt);
			locationTxt = FindViewById<TextView> (Resource.Id.location_txt);
			prayMethodTxt = FindViewById<TextView> (Resource.Id.prayMethod_txt);
			asrMethodTxt = FindViewById<TextView> (Resource.Id.asrMethod_txt);
			northMethodTxt = FindViewById<TextView> (Resource.Id.northMethod_txt);
			notifyTypeTxt = FindViewById<TextView> (Resource.Id.notifyWay_txt);
			notifyTxt = FindViewById<TextView> (Resource.Id.notify_txt);
			delayCk = FindViewById<CheckBox> (Resource.Id.delay_ck);
			azkarSabahCk = FindViewById<CheckBox> (Resource.Id.azkarSabah_ck);
			azkarMasaCk = FindViewById<CheckBox> (Resource.Id.azkarMasa_ck);
			azkarUpCk = FindViewById<CheckBox> (Resource.Id.azkarUp_ck);
			azkarSleepCk = FindViewById<CheckBox> (Resource.Id.azkarSleep_ck);
			azkarSabahTxt = FindViewById<TextView> (Resource.Id.azkarSabahTime_txt);
			azkarMasaTxt = FindViewById<TextView> (Resource.Id.azkarMasaTime_txt);
			azkarUpTxt = FindViewById<TextView> (Resource.Id.azkarUpTime_txt);
			azkarSleepTxt = FindViewById<TextView> (Resource.Id.azkarSleepTime_txt);

			// Positions 0-3 of this array line up with the four reminder rows and with the index
			// each row passes to the alarm calls.
			azkarApplied = generalMethods.getAppliedAzkarNotify (this);
			azkarSabahCk.Checked = azkarApplied[0];
			azkarMasaCk.Checked=azkarApplied[1];
			azkarUpCk.Checked=azkarApplied[2];
			azkarSleepCk.Checked=azkarApplied[3];

			azkarSabahTxt.Text = generalMethods.getAzkarSabahTime (this);
			azkarMasaTxt.Text = generalMethods.getAzkarMasaTime (this);
			azkarUpTxt.Text = generalMethods.getAzkarUpTime (this);
			azkarSleepTxt.Text = generalMethods.getAzkarSleepTime (this);



			// Each label shows the saved choice: the stored int index is turned into its display
			// name by the matching generalMethods helper.
			themeTxt.Text = getAppliedTheme ();
			prayMethodTxt.Text = generalMethods.getAppliedPrayMethodName (generalMethods.getAppliedPrayMethod (this));
			asrMethodTxt.Text = generalMethods.getAppliedAsrMethodName (generalMethods.getAppliedAsrMethod (this));
			northMethodTxt.Text = generalMethods.getAppliedNorthMethodName (generalMethods.getAppliedNorthMethod (this));
			delayCk.Checked = generalMethods.getApplieddelayMethod (this);
			notifyTypeTxt.Text = generalMethods.getAppliedNotifyTypeName (generalMethods.getAppliedNotifyType (this));
			notifyTxt.Text = generalMethods.getAppliedNotifyName (this);
			locationTxt.Text = generalMethods.getCity (this);

			var locationLinear = FindViewById<LinearLayout> (Resource.Id.location_linear);
			locationLinear.Click += (object sender, System.EventArgs e) => 
			{

				// Two steps: the way dialog reports "manual" or "auto", and each branch opens a
				// second dialog whose callback saves the display text, coordinates and time zone;
				// any other result does nothing.
				locationWayDilogFragment.NewInstance (delegate (string result) {
					if (result == "manual") {
						cityDialogFragment.NewInstance (delegate (newCityTb city) {
							// The same text is shown and saved as the city, so both read "name (
							// country )"; setLocation takes longitude before latitude.
							locationTxt.Text = city.cityName + " ( " + city.countryName + " ) ";
							generalMethods.setCity(this,city.cityName + " ( " + city.countryName + " ) ");
							generalMethods.setLocation(this,city.longitude , city.latitude );
							generalMethods.setTimeZone(this,city.timeZone);
						}).Show (FragmentManager, "city");
					}
					else if(result =="auto")
					{
						googleLocationDialogFragment.NewInstance (delegate (Android.Locations.Location currentLocation) {
							// Auto mode has no city name, so the shown and stored text is a prefix
							// followed by longitude,latitude.
							locationTxt.Text = " موقعك الحالي  : " +currentLocation.Longitude+","+currentLocation.Latitude;
							generalMethods.setCity(this," موقعك الحالي  : " +currentLocation.Longitude+","+currentLocation.Latitude);
							generalMethods.setLocation(this, currentLocation.Longitude,currentLocation.Latitude);
							// The device's UTC offset for today is stored with its minutes, so a
							// +5:30 offset is saved as 5.5.
							generalMethods.setTimeZone(this,TimeZone.CurrentTimeZone.GetUtcOffset (DateTime.Today).TotalHours);
							Toast.MakeText (this, "تم تحديد الموقع بنجاح..", ToastLength.Short).Show ();
						}).Show(FragmentManager,"googlelocation");
					}

				}).Show (FragmentManager, "way");
			};
			var themeLinear = FindViewById<LinearLayout> (Resource.Id.theme_linear);
			themeLinear.Click += (object sender, System.EventArgs e) => 
			{
				string[] themeSeletion = {"فاتح","غامق"};
				var dilog = new AlertDialog.Builder (this);
				int curent=0;
				// Position 0 is the light label and position 1 the dark one, matching the switch
				// below and getAppliedTheme.
				if(getAppliedTheme()=="فاتح"){curent=0;}else{curent=1;}
				dilog.SetSingleChoiceItems (themeSeletion, curent, delegate(object sender2, DialogClickEventArgs args) {
				
					// Picking the theme already in use only closes the dialog; a different pick is
					// saved and then the app restarts through MainActivity.
					if(curent!=args.Which){
						string cur="";
						switch(args.Which){
						case 0:
							cur="lightSecond";
							break;
						case 1:
							cur="darkSecond";
							break;

						}
						// Apply writes to disk in the background but updates the in-memory
						// preferences at once, so the restarted MainActivity already sees the new
						// theme.
						var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
						editor.PutString("theme",cur);
						editor.Apply();


						// The intent extra and the static fromWhere both mark this start as a
						// theme change, and Finish removes this screen from the back stack.
						var intent=new Intent(this,typeof(MainActivity));
						intent.PutExtra("changeTheme","true");
						MainActivity.fromWhere="changeTheme";
						StartActivity(intent);
						Finish();

					}
					((IDialog)sender2).Dismiss();
				});
				// The cancel button has no action of its own; the dialog closes and nothing is
				// saved.
				dilog.SetNegativeButton ("الغاء الأمر", delegate(object sender2, DialogClickEventArgs args) {
				});
				dilog.Show ();
			};
			var notifyTypeLinear = FindViewById<LinearLayout> (Resource.Id.notifyType_linear);
			notifyTypeLinear.Click += (object sender, System.EventArgs e) => 
			{
				string[] options = {"أذان","رسالة"};
				var dilog=new AlertDialog.Builder(this);
				var curent = generalMethods.getAppliedNotifyType(this);
				dilog.SetSingleChoiceItems(options, curent, delegate (object z,DialogClickEventArgs a) {
					if(curent!=a.Which){
						var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
						// The value stored is the option's position, so reordering options changes
						// the meaning of indices that are already saved.
						editor.PutInt("notifyType",a.Which);
						editor.Apply();
						notifyTypeTxt.Text=options[a.Which];

					}
					((IDialog)z).Dismiss();
				});
				dilog.SetNegativeButton ("الغاء الأمر", delegate (object z,DialogClickEventArgs a) {
				});
				dilog.Show();
			};
			var notifyLinear = FindViewById<LinearLayout> (Resource.Id.notify_linear);
			notifyLinear.Click += (object sender, System.EventArgs e) => {
				string[] notifyTitels = {"الفجر","الشروق","الضهر","العصر","المغرب","العشاء"};
				var dilog=new AlertDialog.Builder(this);
				// Six flags in the order of notifyTitels; ticking only changes this local array,
				// and nothing is saved unless the positive button is pressed.
				var curent = generalMethods.getAppliedNotify(this);
				dilog.SetMultiChoiceItems(notifyTitels, curent,delegate(object sender2, DialogMultiChoiceClickEventArgs args) {
					curent[args.Which]=args.IsChecked;
				});
				dilog.SetNegativeButton ("الغاء الأمر", delegate(object sender2, DialogClickEventArgs args) {
				});
				dilog.SetPositiveButton ("موافق", delegate(object sender2, DialogClickEventArgs args) {

					generalMethods.setAppliedNotify(this,curent);
					// The summary is rebuilt from what was stored, not from the array, so it shows
					// what was actually saved.
					notifyTxt.Text = generalMethods.getAppliedNotifyName(this);

				});
				dilog.Show();



			};
			var prayMethodLinear = FindViewById<LinearLayout> (Resource.Id.prayMethod_linear);
			prayMethodLinear.Click += (object sender, System.EventArgs e) => {
				string[] options={"أم القرى","الهيئة المصرية العامة للمساحة","جامعة العلوم الإسلامية بكراتشي","الجمعية الإسلامية بأمريكا الشمالية","رابطة العالم الإسلامي","معهد الفيزياء جامعة طهران","الاثنا عشرية"};
				var dilog=new AlertDialog.Builder(this);
				var curent = generalMethods.getAppliedPrayMethod(this);
				dilog.SetSingleChoiceItems(options, curent, delegate (object z,DialogClickEventArgs a) {
					if(curent!=a.Which){
						var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
						// Saved as the position in options under "prayMethod"; the label comes
						// from the same array, so this order fixes what each stored number means.
						editor.PutInt("prayMethod",a.Which);
						editor.Apply();
						prayMethodTxt.Text=options[a.Which];

					}
					((IDialog)z).Dismiss();
				});
				dilog.SetNegativeButton ("الغاء الأمر", delegate (object z,DialogClickEventArgs a) {
				});
				dilog.Show();
			};
			var asrMethodLinear = FindViewById<LinearLayout> (Resource.Id.asrMethod_linear);
			asrMethodLinear.Click += (object sender, System.EventArgs e) => {
				// Two options, so the stored "asrMethod" is 0 or 1.
				string[] options={"شافعي ومالكي وحنبلي","حنفي"};
				var dilog=new AlertDialog.Builder(this);
				var curent = generalMethods.getAppliedAsrMethod(this);
				dilog.SetSingleChoiceItems(options, curent, delegate (object z,DialogClickEventArgs a) {
					if(curent!=a.Which){
						var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
						editor.PutInt("asrMethod",a.Which);
						editor.Apply();
						asrMethodTxt.Text=options[a.Which];

					}
					((IDialog)z).Dismiss();
				});
				dilog.SetNegativeButton ("الغاء الأمر", delegate (object z,DialogClickEventArgs a) {
				});
				dilog.Show();
			};
			var northMethodLinear = FindViewById<LinearLayout> (Resource.Id.northMethod_linear);
			northMethodLinear.Click += (object sender, System.EventArgs e) => {
				// The stored "northMethod" is 0-3, by position in this array.
				string[] options={"بدون","منتصف الليل","سبع الليل","استناداً على الزاوية"};
				var dilog=new AlertDialog.Builder(this);
				var curent = generalMethods.getAppliedNorthMethod(this);
				dilog.SetSingleChoiceItems(options, curent, delegate (object z,DialogClickEventArgs a) {
					if(curent!=a.Which){
						var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
						editor.PutInt("northMethod",a.Which);
						editor.Apply();
						northMethodTxt.Text=options[a.Which];

					}
					((IDialog)z).Dismiss();
				});
				dilog.SetNegativeButton ("الغاء الأمر", delegate (object z,DialogClickEventArgs a) {
				});
				dilog.Show();
			};
			var delayLinear = FindViewById<LinearLayout> (Resource.Id.delay_linear);
			delayLinear.Click += (object sender, System.EventArgs e) => {
				// The whole row acts as the checkbox: a tap flips its state and saves the new
				// value at once.
				if(!delayCk.Checked){
					delayCk.Checked=true;
				}else{
					delayCk.Checked=false;
				}
				var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
				editor.PutBoolean("delayMethod",delayCk.Checked);
				editor.Apply();
			};
			var azkarSabahLinear = FindViewById<LinearLayout> (Resource.Id.azkarSabah_linear);
			azkarSabahLinear.Click += (object sender, System.EventArgs e) =>
			{
				// Turning the reminder on opens a time picker and records index 0, so OnDismiss
				// can start alarm 0 with whatever time the label shows when the picker closes.
				if(!azkarSabahCk.Checked){
					azkarSabahCk.Checked=true;
					// The picker's callback only updates the label and the saved time; the alarm
					// itself is started in OnDismiss.
					TimePickerFragment picker=TimePickerFragment.NewInstance(delegate (string time) {
						azkarSabahTxt.Text=time;
						generalMethods.setAzkarSabahTime(this,time);
					});
					currentOpenDilog=0;
					picker.Show(FragmentManager,TimePickerFragment.TAG);

				}else{
					// Turning the reminder off cancels alarm 0 right away, with no picker.
					azkarSabahCk.Checked=false;
					generalMethods.stopAzkarAlarm(this,0);
				}
				// The on/off flag is saved at once in both branches, before any time has been
				// picked.
				var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
				editor.PutBoolean("azkarSabah",azkarSabahCk.Checked);
				editor.Apply();
			};
			var azkarMasaLinear = FindViewById<LinearLayout> (Resource.Id.azkarMasa_linear);
			azkarMasaLinear.Click += (object sender, System.EventArgs e) =>
			{
				// Same flow as the Sabah row, using index 1 and the "azkarMasa" flag.
				if(!azkarMasaCk.Checked){
					azkarMasaCk.Checked=true;
					TimePickerFragment picker=TimePickerFragment.NewInstance(delegate (string time) {
						azkarMasaTxt.Text=time;
						generalMethods.setAzkarMasaTime(this,time);
					});
					currentOpenDilog=1;
					picker.Show(FragmentManager,TimePickerFragment.TAG);

				}else{
					azkarMasaCk.Checked=false;
					generalMethods.stopAzkarAlarm(this,1);
				}
				var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
				editor.PutBoolean("azkarMasa",azkarMasaCk.Checked);
				editor.Apply();
			};
			var azkarUpLinear = FindViewById<LinearLayout> (Resource.Id.azkarUp_linear);
			azkarUpLinear.Click += (object sender, System.EventArgs e) =>
			{
				// Same flow as the Sabah row, using index 2 and the "azkarUp" flag.
				if(!azkarUpCk.Checked){
					azkarUpCk.Checked=true;
					TimePickerFragment picker=TimePickerFragment.NewInstance(delegate (string time) {
						azkarUpTxt.Text=time;
						generalMethods.setAzkarUpTime(this,time);
					});
					currentOpenDilog=2;
					picker.Show(FragmentManager,TimePickerFragment.TAG);

				}else{
					azkarUpCk.Checked=false;
					generalMethods.stopAzkarAlarm(this,2);
				}
				var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
				editor.PutBoolean("azkarUp",azkarUpCk.Checked);
				editor.Apply();
			};
			var azkarSleepLinear = FindViewById<LinearLayout> (Resource.Id.azkarSleep_linear);
			azkarSleepLinear.Click += (object sender, System.EventArgs e) =>
			{
				// Same flow as the Sabah row, using index 3 and the "azkarSleep" flag.
				if(!azkarSleepCk.Checked){
					azkarSleepCk.Checked=true;
					TimePickerFragment picker=TimePickerFragment.NewInstance(delegate (string time) {
						azkarSleepTxt.Text=time;
						generalMethods.setAzkarSleepTime(this,time);
					});
					currentOpenDilog=3;
					picker.Show(FragmentManager,TimePickerFragment.TAG);

				}else{
					azkarSleepCk.Checked=false;
					generalMethods.stopAzkarAlarm(this,3);
				}
				var editor=PreferenceManager.GetDefaultSharedPreferences(this).Edit();
				editor.PutBoolean("azkarSleep",azkarSleepCk.Checked);
				editor.Apply();
			};
			// Runs last, so every handler above is already attached; CallOnClick runs the location
			// row's handler and opens the location dialogs straight away.
			if(location!="Data not available"){
				locationLinear.CallOnClick();
			}
		}
		/// <summary>
		/// Returns the dark label when no theme is stored (the "no" default) or when the stored
		/// value is neither key; for example, "lightSecond" gives the light label, which is
		/// position 0 in the theme dialog.
		/// </summary>
		private string getAppliedTheme(){
			var cur = PreferenceManager.GetDefaultSharedPreferences(this).GetString("theme","no");
			var curName="غامق";
			if(cur!="no"){
				switch(cur){
				case "lightSecond":
					curName="فاتح";
					break;
				case "darkSecond":
					curName="غامق";
					break;
				}
			}
			return curName;


		}
		/// <summary>
		/// Formats the stored "lo" and "la" floats as "lo,la", each 0 when missing; for example,
		/// 31.2 and 30.0 give "31.2,30".
		/// </summary>
		private string getLocation(){
			var preference=PreferenceManager.GetDefaultSharedPreferences(this);
			float lo=preference.GetFloat("lo",0);
			float la=preference.GetFloat("la",0);


			return ""+lo+","+la;

		}

		/// <summary>
		/// Forwards every result to the "googlelocation" fragment, so that tag must be the only
		/// caller of StartActivityForResult here; with no such fragment showing, locationFragment is
		/// null and this throws.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			var locationFragment=(googleLocationDialogFragment)FragmentManager.FindFragmentByTag("googlelocation");
			locationFragment.MyOnActivityResult (requestCode, resultCode, data);

			


		}

		/// <summary>
		/// Starts the alarm for the reminder recorded in currentOpenDilog, using its label's text
		/// as the time, then resets the index to -1 so a later dismissal starts nothing; for
		/// example, after the Masa row opens its picker, this starts alarm 1 with
		/// azkarMasaTxt.Text.
		/// </summary>
		public void OnDismiss (IDialogInterface dialog)
		{
			if(currentOpenDilog==0){
				generalMethods.startAzkarAlarm(this,0,azkarSabahTxt.Text);
			}else if(currentOpenDilog==1){
				generalMethods.startAzkarAlarm(this,1,azkarMasaTxt.Text);
			}else if(currentOpenDilog==2){
				generalMethods.startAzkarAlarm(this,2,azkarUpTxt.Text);
			}else if(currentOpenDilog==3){
				generalMethods.startAzkarAlarm(this,3,azkarSleepTxt.Text);
			}
			currentOpenDilog=-1;
		}
	}

	class soraDialogFragment: DialogFragment {
		

		/// <summary>
		/// Starts as a no-op delegate, so calling it does nothing if NewInstance was bypassed;
		/// NewInstance replaces it with the caller's callback.
		/// </summary>
		Action<mainTb> _soraSelectedHandler = delegate {};



		public static soraDialogFragment NewInstance (Action<mainTb> OnSoraSet) {
			var frag = new soraDialogFragment();
			frag._soraSelectedHandler = OnSoraSet;
			return frag;


		}

		public override void OnAttach (Activity activity)
		{
			base.OnAttach (activity);
		}
	


		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);
			View view = inflater.Inflate(Resource.Layout.soraList, container, false);


			// Every row from SelectAllT is loaded each time the view is created and handed to the
			// grid adapter, which also gets this fragment so it can call back and dismiss it.
			var sq = new QuranDB ();
			var table=sq.SelectAllT();
			var gridView = view.FindViewById<GridView> (Resource.Id.soraList_grid);
			gridView.Adapter = new HomeScreenAdapter (this.Activity, table,this);
			return view;
		}

		public override void OnActivityCreated (Android.OS.Bundle savedInstanceState)
		{
			// NoTitle must be requested before base.OnActivityCreated, which sets the dialog's
			// content; a window feature can't be requested after that.
			Dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			base.OnActivityCreated(savedInstanceState);
			
		}


		public class HomeScreenAdapter : BaseAdapter<mainTb> {
			List<mainTb> items;
			Activity context;
			soraDialogFragment outer;
			public HomeScreenAdapter (Activity context, List<mainTb> items,soraDialogFragment outer) : base ()
			{
				this.context = context;
				this.items = items;
				this.outer = outer;

			}
			public override long GetItemId (int position)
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
			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var item = items[position];

				View view = convertView;
				// A recycled view is reused, and a new one is inflated only when none is passed
				// in.
				if (view == null)
				{
					view = context.LayoutInflater.Inflate(Resource.Layout.suwarGridItem, null);

				}

				var soraBtn = view.FindViewById<Button>(Resource.Id.Sora_nameTitle);
				soraBtn.Text = item.sName;
				// The row's values travel on the button as tags keyed by resource ids, so the
				// shared click handler can rebuild the item without knowing its position.
				soraBtn.SetTag(Resource.String.sName,item.sName);
				soraBtn.SetTag(Resource.String.sCount,item.sCount);
				soraBtn.SetTag(Resource.String.sNo,item.sNo);
				// Removing the handler before adding it keeps exactly one handler per button when
				// a recycled view is bound again.
				soraBtn.Click -= Btn_Click;
				soraBtn.Click += Btn_Click;

				return view;
			}
			void Btn_Click (object sender, EventArgs e)
			{
				var btn = (Button)sender;
				mainTb item = new mainTb();
				// Builds a new mainTb from the tags instead of using the list item, passes it to
				// the callback, then closes the dialog.
				item.sName = btn.GetTag(Resource.String.sName).ToString();
				item.sCount = Convert.ToInt32(btn.GetTag(Resource.String.sCount));
				item.sNo= Convert.ToInt32 (btn.GetTag(Resource.String.sNo));
				outer._soraSelectedHandler(item);
				outer.Dismiss();

			}
		}
	}

 
 




}
