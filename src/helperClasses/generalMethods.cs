/*
 * Reads and writes the app's settings in the default shared preferences and turns them into prayer
 * times and daily alarms. Getters return stored indices or times, and label methods map those
 * indices to display strings, giving an empty string for unknown values. GetPrayTime combines the
 * saved location, time zone and method choices into a PrayTime calculation and returns six times
 * for today. startAlarm reads those times to schedule a repeating daily broadcast per prayer, and
 * setAppliedNotify stores six flags and then starts or stops each alarm. Azkar alarms follow the
 * same pattern, but take their time from the caller and use their own request-code range; each
 * stop method rebuilds the exact action and request code of its start method, which is what lets
 * the cancel find the alarm.
 */
using System;
using Android.App;
using Android.Content;

namespace slidingTap.helperClasses
{
    public class generalMethods
    {
        /// <summary>
        /// Stored calculation-method index, 1 when nothing is saved; GetPrayTime translates it to a
        /// PrayTime method number, and getAppliedPrayMethodName turns it into a label.
        /// </summary>
        public static int getAppliedPrayMethod(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetInt("prayMethod", 1);
        }
        /// <summary>
        /// Returns the display label for a method index from 0 to 6, or an empty string for any
        /// other index.
        /// </summary>
        public static string getAppliedPrayMethodName(int id)
        {
            var methodName = "";
          switch(id)
            {
                case 0:
                    methodName = "أم القرى";
                    break;
                case 1:
                    methodName = "الهيئة المصرية العامة للمساحة";
                    break;
                case 2:
                    methodName = "جامعة العلوم الإسلامية بكراتشي";
                    break;
                case 3:
                    methodName = "الجمعية الإسلامية بأمريكا الشمالية";
                    break;
                case 4:
                    methodName = "رابطة العالم الإسلامي";
                    break;
                case 5:
                    methodName = "معهد الفيزياء جامعة طهران";
                    break;
                case 6:
                    methodName = "الاثنا عشرية";
                    break;
            }
            return methodName;
        }
        /// <summary>
        /// Stored Asr index, 0 when unset; GetPrayTime passes it to PrayTime.setAsrMethod as is,
        /// with no translation.
        /// </summary>
        public static int getAppliedAsrMethod(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetInt("asrMethod", 0);
        }
        /// <summary>
        /// When true, GetPrayTime calls setIshaMinutes(120); reads false when the key was never
        /// written.
        /// </summary>
        public static bool getApplieddelayMethod(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetBoolean("delayMethod", false);
        }
        /// <summary>
        /// Label for Asr index 0 or 1; any other value gives an empty string.
        /// </summary>
        public static string getAppliedAsrMethodName(int id)
        {
            var methodName = "";
            switch (id)
            {
                case 0:
                    methodName = "شافعي ومالكي وحنبلي";
                    break;
                case 1:
                    methodName = "حنفي";
                    break;
            }
            return methodName;
        }
        /// <summary>
        /// Stored high-latitude index, 0 when unset, passed unchanged to PrayTime.setHighLatsMethod
        /// by GetPrayTime.
        /// </summary>
        public static int getAppliedNorthMethod(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetInt("northMethod", 0);
        }
        /// <summary>
        /// Label for indices 0 to 3; other values give an empty string.
        /// </summary>
        public static string getAppliedNorthMethodName(int id)
        {
            var methodName = "";
            switch (id)
            {
                case 0:
                    methodName = "بدون";
                    break;
                case 1:
                    methodName = "منتصف الليل";
                    break;
                case 2:
                    methodName = "سبع الليل";
                    break;
                case 3:
                    methodName = "استناداً على الزاوية";
                    break;
            }
            return methodName;
        }

        /// <summary>
        /// Stored notification kind, 0 when unset; getAppliedNotifyTypeName gives its label.
        /// </summary>
        public static int getAppliedNotifyType(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetInt("notifyType", 0);
        }
        /// <summary>
        /// Label for type 0 or 1; any other value yields an empty string.
        /// </summary>
        public static string getAppliedNotifyTypeName(int id)
        {
            var methodName = "";
            switch (id)
            {
                case 0:
                    methodName = "أذان";
                    break;
                case 1:
                    methodName = "رسالة";
                    break;
            }
            return methodName;
        }
        /// <summary>
        /// Reads the six per-prayer flags stored under keys ID0 to ID5 and appends a space-padded
        /// label for each enabled one in that fixed order, so with flags 0 and 2 set the result
        /// holds the first and third labels with spaces around each. When no flag is set, a fixed
        /// fallback text is returned instead of an empty string.
        /// </summary>
        public static string getAppliedNotifyName(Context context)
        {
            var preference = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            bool fajer = preference.GetBoolean("ID" + 0, false);
            bool shorok = preference.GetBoolean("ID" + 1, false);
            bool douhr = preference.GetBoolean("ID" + 2, false);
            bool aser = preference.GetBoolean("ID" + 3, false);
            bool magreb = preference.GetBoolean("ID" + 4, false);
            bool isha = preference.GetBoolean("ID" + 5, false);
            string result = "";
            if (fajer)
            {
                result += " الفجر ";
            }
            if (shorok)
            {
                result += " الشروق ";
            }
            if (douhr)
            {
                result += " الضهر ";
            }
            if (aser)
            {
                result += " العصر ";
            }
            if (magreb)
            {
                result += " المغرب ";
            }
            if (isha)
            {
                result += " العشاء ";
            }
            if(result=="")
            {
                result = "لا يوجد";
            }
            return result;
        }
        /// <summary>
        /// Same six keys as getAppliedNotifyName, returned as an array where index i matches the
        /// startAlarm and stopAlarm id i and slot i of GetPrayTime's result; missing keys read as
        /// false.
        /// </summary>
        public static bool[] getAppliedNotify(Context context)
        {
            var preference = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
          return  new[] {
                          preference.GetBoolean("ID" + 0, false)
                        , preference.GetBoolean("ID" + 1, false)
                        , preference.GetBoolean("ID" + 2, false)
                        , preference.GetBoolean("ID" + 3, false)
                        , preference.GetBoolean("ID" + 4, false)
                        , preference.GetBoolean("ID" + 5, false)
                      };
        }
        /// <summary>
        /// Expects an array of at least six entries. All six flags are written in one editor and
        /// committed with Apply, then each index either starts its daily alarm or cancels it, so
        /// every call also reschedules alarms that were already on, using the prayer times computed
        /// at the moment of the call.
        /// </summary>
        public static void setAppliedNotify(Context context,bool[] array)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutBoolean("ID"+0, array[0]);
            editor.PutBoolean("ID" + 1, array[1]);
            editor.PutBoolean("ID" + 2, array[2]);
            editor.PutBoolean("ID" + 3, array[3]);
            editor.PutBoolean("ID" + 4, array[4]);
            editor.PutBoolean("ID" + 5, array[5]);
            editor.Apply();
            if (array[0])
            {
                startAlarm(context, 0);
            }
            else
            {
                stopAlarm(context, 0);
            }
            if (array[1])
            {
                startAlarm(context, 1);
            }
            else
            {
                stopAlarm(context, 1);
            }
            if (array[2])
            {
                startAlarm(context, 2);
            }
            else
            {
                stopAlarm(context, 2);
            }
            if (array[3])
            {
                startAlarm(context, 3);
            }
            else
            {
                stopAlarm(context, 3);
            }
            if (array[4])
            {
                startAlarm(context, 4);
            }
            else
            {
                stopAlarm(context, 4);
            }
            if (array[5])
            {
                startAlarm(context, 5);
            }
            else
            {
                stopAlarm(context, 5);
            }
        }
        /// <summary>
        /// Schedules a daily RTC wakeup broadcast to AlarmReceiver for prayer id 0 to 5. The id
        /// selects both the intent action and the request code, and that pair identifies this alarm
        /// so stopAlarm can rebuild it to cancel.
        /// </summary>
        public static void startAlarm(Context context, int id)
        {
            var alarmName = "noName";
            if (id == 0)
            {
                alarmName = "com.syretec.ACTION_ALARM_fajer";
            }
            else if (id == 1)
            {
                alarmName = "com.syretec.ACTION_ALARM_shorok";
            }
            else if (id == 2)
            {
                alarmName = "com.syretec.ACTION_ALARM_douhr";
            }
            else if (id == 3)
            {
                alarmName = "com.syretec.ACTION_ALARM_asr";
            }
            else if (id == 4)
            {
                alarmName = "com.syretec.ACTION_ALARM_magreb";
            }
            else if (id == 5)
            {
                alarmName = "com.syretec.ACTION_ALARM_isha";
            }
            // Request code 2000+id gives ids 0 to 5 the codes 2000 to 2005, apart from the azkar
            // range that starts at 3000.
            var newAlarmID = 2000 + id;
            // With time12 false, setTimeFormat is not called, so the string comes in PrayTime's
            // default format; only the hour and minute of the parsed value are used below.
            string[] time = GetPrayTime(false , context);
            DateTime newTime;
            newTime = Convert.ToDateTime(time[id]);
            // Starts from the current instant in the device zone and overwrites hour, minute and
            // second, so the date stays today's.
            Java.Util.Calendar calendar = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
            calendar.Set(Java.Util.CalendarField.HourOfDay, newTime.Hour);
            calendar.Set(Java.Util.CalendarField.Minute, newTime.Minute);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            // If that moment has already passed, the first trigger moves to tomorrow: at 14:00, a
            // 05:10 time first fires tomorrow at 05:10, while an 18:30 time fires today.
            if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
            {
                calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
            }

            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);

            var intent = new Intent(context, typeof(AlarmReceiver));
            intent.SetAction(alarmName);
            // CancelCurrent cancels any existing pending intent with the same action and request
            // code before creating this one, so a repeated call replaces the scheduled broadcast
            // instead of adding a second.
            var pendingIntent = PendingIntent.GetBroadcast(context, newAlarmID, intent, PendingIntentFlags.CancelCurrent);
            // Repeats every AlarmManager.IntervalDay from the first trigger; the clock time is
            // computed once here, so later days keep this hour and minute until startAlarm runs
            // again.
            alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }
        /// <summary>
        /// Cancels the alarm that startAlarm set for the same id by rebuilding an intent with the
        /// same receiver, action and request code, the fields AlarmManager uses to match it.
        /// </summary>
        public static void stopAlarm(Context context, int id)
        {
            var alarmName = "noName";
            if (id == 0)
            {
                alarmName = "com.syretec.ACTION_ALARM_fajer";
            }
            else if (id == 1)
            {
                alarmName = "com.syretec.ACTION_ALARM_shorok";
            }
            else if (id == 2)
            {
                alarmName = "com.syretec.ACTION_ALARM_douhr";
            }
            else if (id == 3)
            {
                alarmName = "com.syretec.ACTION_ALARM_asr";
            }
            else if (id == 4)
            {
                alarmName = "com.syretec.ACTION_ALARM_magreb";
            }
            else if (id == 5)
            {
                alarmName = "com.syretec.ACTION_ALARM_isha";
            }
            var newAlarmID = 2000 + id;
            var intent = new Intent(context, typeof(AlarmReceiver));
            intent.SetAction(alarmName);
            // The new pending intent matches the scheduled one by receiver, action and request
            // code, not by instance, so AlarmManager.Cancel finds it; the pending intent itself is
            // then cancelled too.
            var pendingIntent = PendingIntent.GetBroadcast(context, newAlarmID, intent, PendingIntentFlags.CancelCurrent);
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(pendingIntent);
            pendingIntent.Cancel();
        }
        /// <summary>
        /// Four azkar flags in the key order azkarSabah, azkarMasa, azkarUp, azkarSleep, matching
        /// startAzkarAlarm ids 0 to 3; each reads false when unset.
        /// </summary>
        public static bool[] getAppliedAzkarNotify(Context context)
        {
            var preference = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            return new[] {
                            preference.GetBoolean("azkarSabah", false)
                          , preference.GetBoolean("azkarMasa", false)
                          , preference.GetBoolean("azkarUp", false)
                          , preference.GetBoolean("azkarSleep", false)
                      };
        }
        /// <summary>
        /// Stored times with fixed defaults in H:mm form, the shape TimePickerFragment produces and
        /// startAzkarAlarm parses.
        /// </summary>
        public static string getAzkarSabahTime(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetString("azkarSabahTime", "7:00");
        }
        public static string getAzkarMasaTime(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetString("azkarMasaTime", "18:00");
        }
        public static string getAzkarUpTime(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetString("azkarUpTime", "6:00");
        }
        public static string getAzkarSleepTime(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetString("azkarSleepTime", "23:00");
        }

        /// <summary>
        /// Only stores the string; the alarm keeps its old time until startAzkarAlarm is called
        /// with the new value.
        /// </summary>
        public static void setAzkarSabahTime(Context context, string time)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutString("azkarSabahTime", time);
            editor.Apply();
        }
        public static void setAzkarMasaTime(Context context, string time)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutString("azkarMasaTime", time);
            editor.Apply();
        }
        public static void setAzkarUpTime(Context context, string time)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutString("azkarUpTime", time);
            editor.Apply();
        }
        public static void setAzkarSleepTime(Context context, string time)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutString("azkarSleepTime", time);
            editor.Apply();
        }
        /// <summary>
        /// Works like startAlarm, but the time comes from the caller as a string such as 18:00, and
        /// the broadcast goes to azkarAlarmReceiver with request code 3000+id, so ids 0 to 3 use
        /// 3000 to 3003.
        /// </summary>
        public static void startAzkarAlarm(Context context, int id, string time)
        {
            var alarmName = "noName";
            if (id == 0)
            {
                alarmName = "com.syretec.ACTION_ALARM_Sabah";
            }
            else if (id == 1)
            {
                alarmName = "com.syretec.ACTION_ALARM_Masa";
            }
            else if (id == 2)
            {
                alarmName = "com.syretec.ACTION_ALARM_Up";
            }
            else if (id == 3)
            {
                alarmName = "com.syretec.ACTION_ALARM_Sleep";
            }
            var newAlarmID = 3000 + id;
            
            DateTime newTime;
            // Only the hour and minute of the parsed value are used, so 7:00 yields a trigger at
            // 07:00 today or, if that has passed, tomorrow.
            newTime = Convert.ToDateTime(time);
            Java.Util.Calendar calendar = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            calendar.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
            calendar.Set(Java.Util.CalendarField.HourOfDay, newTime.Hour);
            calendar.Set(Java.Util.CalendarField.Minute, newTime.Minute);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            if (calendar.TimeInMillis < Java.Lang.JavaSystem.CurrentTimeMillis())
            {
                calendar.Add(Java.Util.CalendarField.DayOfYear, 1);
            }

            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);

            var intent = new Intent(context, typeof(azkarAlarmReceiver));
            intent.SetAction(alarmName);
            var pendingIntent = PendingIntent.GetBroadcast(context, newAlarmID, intent, PendingIntentFlags.CancelCurrent);
            alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }
        /// <summary>
        /// Counterpart of startAzkarAlarm; cancels by rebuilding the same receiver, action and
        /// request code for the id.
        /// </summary>
        public static void stopAzkarAlarm(Context context, int id)
        {
            var alarmName = "noName";
            if (id == 0)
            {
                alarmName = "com.syretec.ACTION_ALARM_Sabah";
            }
            else if (id == 1)
            {
                alarmName = "com.syretec.ACTION_ALARM_Masa";
            }
            else if (id == 2)
            {
                alarmName = "com.syretec.ACTION_ALARM_Up";
            }
            else if (id == 3)
            {
                alarmName = "com.syretec.ACTION_ALARM_Sleep";
            }
            var newAlarmID = 3000 + id;
            var intent = new Intent(context, typeof(azkarAlarmReceiver));
            intent.SetAction(alarmName);
            var pendingIntent = PendingIntent.GetBroadcast(context, newAlarmID, intent, PendingIntentFlags.CancelCurrent);
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(pendingIntent);
            pendingIntent.Cancel();
        }


        /// <summary>
        /// Stores the label that getCity returns; prayer calculations ignore it and use the saved
        /// coordinates instead.
        /// </summary>
        public static void setCity(Context context, string cityName )
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutString("cityName", cityName);
            editor.Apply();
        }
        /// <summary>
        /// Coordinates are narrowed to float when stored; GetPrayTime treats a stored 0 in either
        /// one as no location.
        /// </summary>
        public static void setLocation(Context context, double lo ,double la)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutFloat("lo", (float)lo);
            editor.PutFloat("la", (float)la);
            editor.Apply();
        }
        /// <summary>
        /// Narrowed to float; a stored value of exactly 100 would be read by GetPrayTime as no
        /// saved zone.
        /// </summary>
        public static void setTimeZone(Context context, double timeZone)
        {
            Android.Content.ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).Edit();
            editor.PutFloat("timeZone", (float)timeZone);
            editor.Apply();
        }
       
        /// <summary>
        /// Returns a fixed placeholder text until setCity has stored a name.
        /// </summary>
        public static string getCity(Context context)
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context).GetString("cityName", "لم يتم تحديد موقعك بعد ..");
         
        }
        /// <summary>
        /// Computes today's six times from the stored settings: the coordinates (with built-in
        /// defaults when unset), the time zone, the translated calculation method, the Asr and
        /// high-latitude indices and the optional Isha delay, then asks PrayTime for the day's
        /// list. With time12 true, the strings use PrayTime format 1; startAlarm passes false.
        /// </summary>
        public static string[] GetPrayTime(bool time12, Context context)
        {
            var preference = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            var lo = preference.GetFloat("lo", 0);
            var la = preference.GetFloat("la", 0);
            var timeZone = preference.GetFloat("timeZone",100);
            PrayTime pt = new PrayTime();
            double Longitude = 30.95428; //longitude
            double Latitude = 30.45052; //latitude
            // Both values must be non-zero. If either one is 0, both built-in coordinates are
            // used, so a place exactly on the equator or the zero meridian falls back to the
            // defaults.
            if (lo != 0 && la != 0)
            {
                Longitude = lo;
                Latitude = la;
            }
            int Year = 0, Month = 0, Day = 0;
            double timeZoneHours=0;
            System.DateTime dt = DateTime.Now;
            Year = dt.Year;
            Month = dt.Month;
            Day = dt.Day;
            // 100 means no time zone has been saved, so the device offset for today's date is
            // used, in hours with their fraction: an offset of +5:30 yields 5.5.
            if(timeZone==100)
            {
                timeZoneHours = System.TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(Year, Month, Day)).TotalHours;
            }
            else
            {
                timeZoneHours = timeZone;
            }
                // The settings order differs from PrayTime's numbering, so the index is
                // translated: the default index 1 becomes method 5, index 0 becomes 4, and any
                // index outside 0 to 6 becomes 1.
                var mPrayMethod = getAppliedPrayMethod(context);
            int prayTimeMathod;
            switch (mPrayMethod)
            {
                case 0:
                    prayTimeMathod = 4;
                    break;
                case 1:
                    prayTimeMathod = 5;
                    break;
                case 2:
                    prayTimeMathod = 1;
                    break;
                case 3:
                    prayTimeMathod = 2;
                    break;
                case 4:
                    prayTimeMathod = 3;
                    break;
                case 5:
                    prayTimeMathod = 7;
                    break;
                case 6:
                    prayTimeMathod = 0;
                    break;
                default:
                   prayTimeMathod = 1;
                    break;
            }
            pt.setCalcMethod(prayTimeMathod);
            var asrMethodID = getAppliedAsrMethod(context);
            pt.setAsrMethod(asrMethodID);

            var northMethodID = getAppliedNorthMethod(context);
            pt.setHighLatsMethod(northMethodID);

            // Without the delay setting, setIshaMinutes is not called and PrayTime's own Isha
            // handling for the chosen method stays.
            if (getApplieddelayMethod(context)==true)
            {
                pt.setIshaMinutes(120);
            }

            if (time12)
            {
                pt.setTimeFormat(1);
            }
            // The date is today's local date, so the result is valid for the current day only.
            string[] times = pt.getDatePrayerTimes(Year, Month, Day, Latitude, Longitude, timeZoneHours);
            // Six slots indexed like the notify flags and alarm ids 0 to 5, filled from seven of
            // PrayTime's entries.
            string[] mTimePray = new string[6];
            for (int i = 0; i < 6; ++i)
            {
                // The Maghrib and Isha slots take times[5] and times[6], so times[4], PrayTime's
                // sunset, is left out of the result.
                if (i >= 4)
                {
                    mTimePray[i] = times[i + 1];
                }
                else
                {
                    mTimePray[i] = times[i];
                }
            }
            return mTimePray;
        }
    }
}
