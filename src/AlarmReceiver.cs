using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Runtime;
using slidingTap.helperClasses;

namespace slidingTap
{
    /// <summary>
    /// The filter lists only the fajer and shorok actions; the other branches match only when an
    /// intent names this receiver directly.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.syretec.ACTION_ALARM_fajer", "com.syretec.ACTION_ALARM_shorok" })]
    public class AlarmReceiver : BroadcastReceiver
    {


        public override void OnReceive(Context context, Intent intent)
        {
            // An unrecognised action leaves s empty and i at 0, so the fajr notification id is
            // reused.
            string s = "";

            int i=0;
            if (intent.Action.Equals("com.syretec.ACTION_ALARM_fajer"))
            {
                s = "عزيزي المسلم حان الان موعد صلاة الفجر";
                i = 0;
                
            
        }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_shorok"))
            {
                s = "عزيزي المسلم حان الان موعد الشروق";
                i = 1;
                
                

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_douhr"))
            {
                i = 2;
                s = "عزيزي المسلم حان الان موعد صلاة الظهر";
               

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_asr"))
            {           
                
                i = 3;
                s = "عزيزي المسلم حان الان موعد صلاة العصر";

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_magreb"))
            {             
                
                i = 4;
                s = "عزيزي المسلم حان الان موعد صلاة المغرب";

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_isha"))
            {                
                i = 5;
                s = "عزيزي المسلم حان الان موعد صلاة العشاء";

            }
            // Type 0 opens the full-screen azan; any other value posts a notification.
            if(generalMethods.getAppliedNotifyType(context)==0)
            {
                Intent notifyIntent1 = new Intent(context, typeof(azanActivity));
                notifyIntent1.PutExtra("titel", s);
                // NewTask is required when starting an activity from a receiver context.
                notifyIntent1.AddFlags(ActivityFlags.NewTask | ActivityFlags.MultipleTask);

                context.StartActivity(notifyIntent1);
            }
           else
            {
                Intent notifyIntent = new Intent(context, typeof(MainActivity));
                
                notifyIntent.PutExtra("location", "true");
                MainActivity.fromWhere = "location";
             
                
                
                // Fixed request code 12 with UpdateCurrent means every prayer notification shares
                // one PendingIntent, whose extras are replaced each time.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, 12, notifyIntent, PendingIntentFlags.UpdateCurrent);
                Notification n = new Notification.Builder(context).SetContentIntent(pendingIntent).SetContentTitle("موعد الصلاة").SetContentText(s).SetAutoCancel(true).SetPriority((int)NotificationPriority.High).SetVibrate(new long[0]).SetDefaults(NotificationDefaults.Sound).SetSmallIcon(Resource.Drawable.icon).Build();

                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
                // Notification id is the prayer index 0–5, so a newer alert for the same prayer
                // replaces the old one while different prayers stack.
                notificationManager.Notify(i, n);
            }
            // Writes back the current applied-notify value after each alarm.
            generalMethods.setAppliedNotify(context, generalMethods.getAppliedNotify(context));




        }


    }
}
