/*
 * Turns a prayer-time alarm broadcast into an alert for the user. OnReceive maps the intent action
 * to a message and a notification id from 0 to 5. It then reads the stored notify type: 0 opens
 * azanActivity full screen with the message, and any other value posts a high-priority
 * notification whose tap opens MainActivity. Either way, it ends by passing the applied-notify
 * setting back through generalMethods.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Runtime;
using slidingTap.helperClasses;

namespace slidingTap
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.syretec.ACTION_ALARM_fajer", "com.syretec.ACTION_ALARM_shorok" })]
    public class AlarmReceiver : BroadcastReceiver
    {


        public override void OnReceive(Context context, Intent intent)
        {
            // An unrecognised action leaves message empty and notificationId at 0, so the fajr
            // notification id is reused.
            string message = "";

            int notificationId=0;
            if (intent.Action.Equals("com.syretec.ACTION_ALARM_fajer"))
            {
                message = "عزيزي المسلم حان الان موعد صلاة الفجر";
                notificationId = 0;
                
            
        }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_shorok"))
            {
                message = "عزيزي المسلم حان الان موعد الشروق";
                notificationId = 1;
                
                

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_douhr"))
            {
                notificationId = 2;
                message = "عزيزي المسلم حان الان موعد صلاة الظهر";
               

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_asr"))
            {           
                
                notificationId = 3;
                message = "عزيزي المسلم حان الان موعد صلاة العصر";

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_magreb"))
            {             
                
                notificationId = 4;
                message = "عزيزي المسلم حان الان موعد صلاة المغرب";

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_isha"))
            {                
                notificationId = 5;
                message = "عزيزي المسلم حان الان موعد صلاة العشاء";

            }
            // Type 0 means the azan screen, which plays the sound file itself. Other types rely on
            // the notification's default sound.
            if(generalMethods.getAppliedNotifyType(context)==0)
            {
                Intent azanIntent = new Intent(context, typeof(azanActivity));
                azanIntent.PutExtra("titel", message);
                // A receiver's context is not an activity, so Android needs NewTask to start one.
                // MultipleTask opens a fresh task per alarm, which azanActivity removes again with
                // FinishAndRemoveTask.
                azanIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.MultipleTask);

                context.StartActivity(azanIntent);
            }
           else
            {
                Intent notifyIntent = new Intent(context, typeof(MainActivity));
                
                notifyIntent.PutExtra("location", "true");
                // The static field is set at the moment the alarm fires, not when the notification
                // is tapped.
                MainActivity.fromWhere = "location";
             
                
                
                // Request code 12 is shared by every prayer notification. With UpdateCurrent, the
                // newest one's extras replace the earlier ones', which are identical here anyway.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, 12, notifyIntent, PendingIntentFlags.UpdateCurrent);
                Notification n = new Notification.Builder(context).SetContentIntent(pendingIntent).SetContentTitle("موعد الصلاة").SetContentText(message).SetAutoCancel(true).SetPriority((int)NotificationPriority.High).SetVibrate(new long[0]).SetDefaults(NotificationDefaults.Sound).SetSmallIcon(Resource.Drawable.icon).Build();

                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
                // Reusing the per-prayer id replaces an unread notification for the same prayer
                // instead of stacking a second one.
                notificationManager.Notify(notificationId, n);
            }
            // Runs after both branches and passes the currently stored applied-notify value back
            // to its setter.
            generalMethods.setAppliedNotify(context, generalMethods.getAppliedNotify(context));




        }


    }
}
