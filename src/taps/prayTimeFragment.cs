/*
 * Shows today's six prayer times and lets the user switch a daily alarm on or off for each by
 * tapping its row. Times come from generalMethods.GetPrayTime and load only once a location is
 * stored in shared preferences; otherwise a dialog offers to open the settings screen. An alarm's
 * state is the existence of its broadcast PendingIntent, keyed by an action string and request
 * code 2000 plus the row id. startAlarm creates it, stopAlarm cancels it, and both checkexistAlarm
 * methods look it up to choose each row's icon.
 */
using Android.Support.V4.App;
using Android.Views;
using Android.OS;
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.App;
using Android.Preferences;
using slidingTap.helperClasses;
using static Android.Provider.Settings;
using Android.Provider;

namespace slidingTap.taps
{
    class prayTimeFragment : Android.Support.V4.App.Fragment
    {
        HomeScreenAdapter adbt;
        List<praySimpleClass> table;
        public int[] alarmArray;
        ListView list;
        TextView txt;
        /// <summary>
        /// Static, so it is shared by every instance. OnCreateView sets it when it has just built
        /// the list, which lets the OnResume that follows creation skip rebuilding the same data.
        /// It is then cleared, so each later resume reloads.
        /// </summary>
        static bool firstTime;
        /// <summary>
        /// One list row. id is both the index into the GetPrayTime array and the alarm id used by
        /// startAlarm, stopAlarm and checkexistAlarm.
        /// </summary>
        public class praySimpleClass
        {
            public int id { get; set; }
            public string name { get; set; }
            public string time { get; set; }
        }
        /// <summary>
        /// Runs on every return to the fragment, including coming back from the settings screen
        /// opened by the location dialog, so a location set there fills the list here.
        /// </summary>
        public override void OnResume()
        {

            // Skipped when there is no location, or right after OnCreateView has already built the
            // list.
            if (checkLocation() && !firstTime)
            {
                // Clears the missing-location message that OnCreateView may have left.
                txt.Text = "";
                var array = generalMethods.GetPrayTime(true,this.Activity);
                table = new List<praySimpleClass>();
                table.Add(new praySimpleClass { id = 0, name = "الفجر", time = array[0] });
                table.Add(new praySimpleClass { id = 1, name = "الشروق", time = array[1] });
                table.Add(new praySimpleClass { id = 2, name = "الظهر", time = array[2] });
                table.Add(new praySimpleClass { id = 3, name = "العصر", time = array[3] });
                table.Add(new praySimpleClass { id = 4, name = "المغرب", time = array[4] });
                table.Add(new praySimpleClass { id = 5, name = "العشاء", time = array[5] });
                bindAdbt(table);

                // Removing before adding keeps exactly one handler, whether or not OnCreateView
                // attached one. Removing a handler that was never added does nothing.
                list.ItemClick -= List_ItemClick;
                list.ItemClick += List_ItemClick;
            }
            firstTime = false;
            base.OnResume();
        }
        
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var v = inflater.Inflate(Resource.Layout.prayTimeFragment, container, false);
            txt = v.FindViewById<TextView>(Resource.Id.txtInfo);
            list = v.FindViewById<ListView>(Resource.Id.listQuranname);
            // The list and click handler are set up only when a location exists; otherwise the
            // list stays empty until OnResume finds one.
            if (checkLocation())
            {
                firstTime = true;
                alarmArray = new int[] { 0,0, 1,0,1,0 };
                var array = generalMethods.GetPrayTime(true, this.Activity);
                table = new List<praySimpleClass>();
                table.Add(new praySimpleClass { id = 0, name = "الفجر", time = array[0] });
                table.Add(new praySimpleClass { id = 1, name = "الشروق", time = array[1] });
                table.Add(new praySimpleClass { id = 2, name = "الظهر", time = array[2] });
                table.Add(new praySimpleClass { id = 3, name = "العصر", time = array[3] });
                table.Add(new praySimpleClass { id = 4, name = "المغرب", time = array[4] });
                table.Add(new praySimpleClass { id =5 , name = "العشاء", time = array[5] });
                bindAdbt(table);
                list.ItemClick += List_ItemClick;
            }
            else
            {
                txt.Text = "اوقات الصلاة تعتمد بشكل اساسي على موقعك .. الرجاء تحديد موقعك اولاً ";
                AlertDialog.Builder dic = new AlertDialog.Builder(this.Activity);
                dic.SetTitle("تحديد الموقع!");
                dic.SetMessage("اوقات الصلاة تعتمد بشكل اساسي على موقعك .. برجاء التحديد حتى يتم حساب الأوقات بشكل صحيح  ");
                // Opens settingActivity with the extra location set to the string true. The other
                // button only closes the dialog.
                dic.SetPositiveButton("نعم", (b, d) =>
                {
                    var ac = new Intent(this.Activity, (typeof(settingActivity)));
                    ac.PutExtra("location","true");
                    StartActivity(ac);
                });

                dic.SetNegativeButton("لا", (b, d) =>
                {
                });
                dic.Show();
            }
            return v;
        }

        /// <summary>
        /// Toggles the tapped row's alarm. An existing PendingIntent means the alarm is on, so it
        /// is switched off; otherwise it is scheduled. The saved preference flag is updated
        /// alongside, but the icon shown comes from the PendingIntent lookup.
        /// </summary>
        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (checkexistAlarm(e.Position))
            {
                saveAlarmState(e.Position, false);
                stopAlarm(e.Position);
                Toast.MakeText(this.Activity, "تم الغاء التنبيه", ToastLength.Short).Show();
            }
            else
            {
                saveAlarmState(e.Position, true);
                startAlarm(e.Position);
                Toast.MakeText(this.Activity,"تم تفعيل التنبيه", ToastLength.Short).Show();
            }
            // Rebinding makes every row call checkexistAlarm again, so the tapped row's icon
            // switches.
            bindAdbt(table);

        }

        /// <summary>
        /// Stores the flag under ID plus the position, for example ID3 for the row with id 3. Apply
        /// writes it asynchronously.
        /// </summary>
        private void saveAlarmState(int position,bool v)
        {
            ISharedPreferencesEditor editor =
                PreferenceManager.GetDefaultSharedPreferences(this.Activity).Edit();
            editor.PutBoolean("ID" + position, v);
            editor.Apply();
           
        }
        private void CheckData()
        {
            ISharedPreferences sharedPreferences =
                PreferenceManager.GetDefaultSharedPreferences(this.Activity);
            int rate = sharedPreferences.GetInt("Rate", 0);
            bool fajr = sharedPreferences.GetBoolean("ID" + 0, false);
            bool shorok = sharedPreferences.GetBoolean("ID" + 1, false);
            bool douhr = sharedPreferences.GetBoolean("ID" + 2, false);
            bool asr = sharedPreferences.GetBoolean("ID" + 3, false);
            bool magreb = sharedPreferences.GetBoolean("ID" + 4, false);
            bool isha = sharedPreferences.GetBoolean("ID" + 5, false);
            var text = string.Format("fajr {0} shorok {1} douhr {2} asr {3} magreb {4} isha {5}", fajr.ToString(), shorok.ToString(), douhr.ToString(),
                asr.ToString(), magreb.ToString(), isha.ToString());
            Toast.MakeText(this.Activity, text,ToastLength.Short).Show();
        }

        private void bindAdbt(List<praySimpleClass> t)
        {
            adbt = new HomeScreenAdapter(this.Activity, t, alarmArray);
            list.Adapter = adbt;
        }

        /// <summary>
        /// Reports whether a broadcast PendingIntent for this row already exists. With NoCreate,
        /// GetBroadcast returns null instead of creating one. The match uses the intent's action
        /// and target class plus the request code, so these must be built exactly as in startAlarm.
        /// </summary>
        public bool checkexistAlarm(int id)
        {
            string alertAction = "noName";
            // Ids 0 to 5 each get their own action; any other id falls through to noName.
            if (id == 0) alertAction = "com.syretec.ACTION_ALARM_fajer";
            else if (id == 1) alertAction = "com.syretec.ACTION_ALARM_shorok";
            else if (id == 2) alertAction = "com.syretec.ACTION_ALARM_douhr";
            else if (id == 3) alertAction = "com.syretec.ACTION_ALARM_asr";
            else if (id == 4) alertAction = "com.syretec.ACTION_ALARM_magreb";
            else if (id == 5) alertAction = "com.syretec.ACTION_ALARM_isha";

            // Row 3 gives 2003. The same formula appears in every method, so lookups and cancels
            // find the PendingIntent that startAlarm made.
            int uniqueRequestCode = 2000 + id; //we can change this according to our need

            Intent intt = new Intent(this.Activity, typeof(AlarmReceiver));
            intt.SetAction(alertAction);

            return PendingIntent.GetBroadcast(this.Activity, uniqueRequestCode, intt, PendingIntentFlags.NoCreate) != null;


        }
        public void stopAlarm( int id)
        {
            string alertAction = "noName";
            if (id == 0) alertAction = "com.syretec.ACTION_ALARM_fajer";
            else if (id == 1) alertAction = "com.syretec.ACTION_ALARM_shorok";
            else if (id == 2) alertAction = "com.syretec.ACTION_ALARM_douhr";
            else if (id == 3) alertAction = "com.syretec.ACTION_ALARM_asr";
            else if (id == 4) alertAction = "com.syretec.ACTION_ALARM_magreb";
            else if (id == 5) alertAction = "com.syretec.ACTION_ALARM_isha";

            int uniqueRequestCode = 2000 + id; //we can change this according to our need

            Intent intt = new Intent(this.Activity, typeof(AlarmReceiver));
            intt.SetAction(alertAction);

            // CancelCurrent cancels any existing matching PendingIntent and returns a new one with
            // the same action and request code. AlarmManager.Cancel still matches it, which
            // removes the scheduled alarm.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(this.Activity, uniqueRequestCode, intt, PendingIntentFlags.CancelCurrent);
            AlarmManager alarmManager = (AlarmManager)this.Activity.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(pendingIntent);
            // Cancelling the PendingIntent itself is what makes a later NoCreate lookup return
            // null, so the row then shows as off.
            pendingIntent.Cancel();
        }



        /// <summary>
        /// Schedules a daily wake-up broadcast at this row's time. The time string at index id is
        /// parsed for its hour and minute, placed on today's date in the device time zone, and
        /// moved to the next day if that moment has already passed.
        /// </summary>
        public void startAlarm(int id)
        {
            string alertAction = "noName";
            if (id == 0) alertAction = "com.syretec.ACTION_ALARM_fajer";
            else if (id == 1) alertAction = "com.syretec.ACTION_ALARM_shorok";
            else if (id == 2) alertAction = "com.syretec.ACTION_ALARM_douhr";
            else if (id == 3) alertAction = "com.syretec.ACTION_ALARM_asr";
            else if (id == 4) alertAction = "com.syretec.ACTION_ALARM_magreb";
            else if (id == 5) alertAction = "com.syretec.ACTION_ALARM_isha";

            int uniqueRequestCode = 2000 + id; //we can change this according to our need

            var array = generalMethods.GetPrayTime(false,this.Activity);
            DateTime tDateTime = Convert.ToDateTime(array[id]);

            Java.Util.Calendar calendar = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
            calendar.Set(Java.Util.CalendarField.HourOfDay, tDateTime.Hour);
            calendar.Set(Java.Util.CalendarField.Minute, tDateTime.Minute);
            calendar.Set(Java.Util.CalendarField.Second, 0);
            // Example: at 14:30, an asr time of 15:45 fires today at 15:45. A fajr time of 04:50
            // has already passed, so it is moved to 04:50 the next day.
            if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
                calendar.Add(Java.Util.CalendarField.DayOfYear, 1);

            AlarmManager myAlarmManager = (AlarmManager)this.Activity.GetSystemService(Context.AlarmService);
            Intent intt = new Intent(this.Activity, typeof(AlarmReceiver));
            intt.SetAction(alertAction);


            // CancelCurrent replaces any earlier PendingIntent for this row, and AlarmManager
            // replaces an alarm with a matching intent, so scheduling twice leaves a single alarm.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(this.Activity, uniqueRequestCode, intt, PendingIntentFlags.CancelCurrent);

            // RtcWakeup uses wall-clock time and wakes the device. IntervalDay repeats the alarm
            // every day from the first trigger.
            myAlarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }



        /// <summary>
        /// A location counts as set only when both stored coordinates, lo and la, are nonzero.
        /// Missing keys read as 0, so a coordinate of exactly 0 is also treated as unset.
        /// </summary>
        public bool checkLocation()
        {
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.Activity);
            float longt = sharedPreferences.GetFloat("lo",0);
            float latt = sharedPreferences.GetFloat("la", 0);
            if (longt ==0 || latt==0)
                return false;
            return true;
        }
        
        /// <summary>
        /// Adapter for the prayer rows. The alarm icon is not stored with the data but looked up
        /// for each row as it is drawn.
        /// </summary>
        public class HomeScreenAdapter : BaseAdapter<praySimpleClass>
        {
            List<praySimpleClass> items;
            FragmentActivity context;
            int[] alarmArray;
            public HomeScreenAdapter(FragmentActivity context, List<praySimpleClass> items, int[] alarmArray) : base()
            {
                this.context = context;
                this.items = items;
                this.alarmArray = alarmArray;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override praySimpleClass this[int position]
            {
                get { return items[position]; }
            }

            public override int Count
            {
                get { return items.Count; }
            }

            /// <summary>
            /// Fills in the name and time. The txtAya view gets the speaker drawable as its
            /// background when the row's alarm exists, and quietMood otherwise.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                praySimpleClass item = items[position];
                View view = convertView;
                if (view == null) 
                    view = context.LayoutInflater.Inflate(Resource.Layout.prayTable, null);
                view.FindViewById<TextView>(Resource.Id.tapName).Text = item.name;
                view.FindViewById<TextView>(Resource.Id.txtDate).Text = item.time;
                TextView rb = view.FindViewById<TextView>(Resource.Id.txtAya);
                if (checkexistAlarm(item.id))
                    rb.SetBackgroundResource(Resource.Drawable.speaker);
                else
                    rb.SetBackgroundResource(Resource.Drawable.quietMood);

                return view;

            }

            /// <summary>
            /// Same lookup as the fragment's checkexistAlarm, but built on the adapter's context,
            /// since the nested class has no reference to the fragment's Activity.
            /// </summary>
            public bool checkexistAlarm(int id)
            {
                string alertAction = "noName";
                if (id == 0) alertAction = "com.syretec.ACTION_ALARM_fajer";
                else if (id == 1) alertAction = "com.syretec.ACTION_ALARM_shorok";
                else if (id == 2) alertAction = "com.syretec.ACTION_ALARM_douhr";
                else if (id == 3) alertAction = "com.syretec.ACTION_ALARM_asr";
                else if (id == 4) alertAction = "com.syretec.ACTION_ALARM_magreb";
                else if (id == 5) alertAction = "com.syretec.ACTION_ALARM_isha";

                int uniqueRequestCode = 2000 + id; //we can change this according to our need

                Intent intt = new Intent(this.context, typeof(AlarmReceiver));
                intt.SetAction(alertAction);

                return PendingIntent.GetBroadcast(this.context, uniqueRequestCode, intt, PendingIntentFlags.NoCreate) != null;


            }
        }//endClass
        

    }
}
