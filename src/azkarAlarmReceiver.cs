/*
 * Turns remembrance alarms into notifications. For each action it picks a message, a notification
 * id and a row of the prayers table by position. The row's name and details become extras on an
 * intent for douaDetails. Tapping the notification opens that intent.
 */
using Android.App;
using Android.Content;
using System;
using System.Collections.Generic;
using slidingTap.DbHelper;


namespace slidingTap
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.syretec.ACTION_ALARM_Sabah", "com.syretec.ACTION_ALARM_Masa", "com.syretec.ACTION_ALARM_Up", "com.syretec.ACTION_ALARM_Sleep" })]
    public class azkarAlarmReceiver : BroadcastReceiver
    {
        private QuranDB sq;
        private List<prayesTable> table;
        public override void OnReceive(Context context, Intent intent)
        {

            string message = "";

            // An unrecognised action keeps id -1 and adds no extras, but a notification is still
            // posted.
            int notificationId = -1;
            sq = new QuranDB();
            // The whole table is loaded on every alarm only to pick rows by index, so it must hold
            // at least three rows or the indexing throws.
            table = sq.selectAllPrayes();
            Intent notifyIntent = new Intent(context, typeof(douaDetails));

            if (intent.Action.Equals("com.syretec.ACTION_ALARM_Sabah"))
            {
                message = "عزيزي المسلم حان الان وقت اذكار الصباح";
                notificationId = 11;
                notifyIntent.PutExtra("titel", table[2].pName);
                notifyIntent.PutExtra("details", table[2].details);


            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_Masa"))
            {
                message = "عزيزي المسلم حان الان وقت اذكار المساء";
                notificationId = 22;
                notifyIntent.PutExtra("titel", table[2].pName);
                notifyIntent.PutExtra("details", table[2].details);

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_Up"))
            {
                message = "عزيزي المسلم حان الان وقت اذكار الاستيقاظ";
                notificationId = 33;
                // Up uses row 0 and Sleep uses row 1.
                notifyIntent.PutExtra("titel", table[0].pName);
                notifyIntent.PutExtra("details", table[0].details);

            }
            else if (intent.Action.Equals("com.syretec.ACTION_ALARM_Sleep"))
            {
                message = "عزيزي المسلم حان الان وقت اذكار النوم";
                notificationId = 44;
                notifyIntent.PutExtra("titel", table[1].pName);
                notifyIntent.PutExtra("details", table[1].details);

            }
           
                // The notification id is the request code, so each remembrance kind has its own
                // PendingIntent and tapping an older one opens its own extras.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, notificationId, notifyIntent, PendingIntentFlags.UpdateCurrent);
                Notification n = new Notification.Builder(context).SetContentIntent(pendingIntent).SetContentTitle("موعد الأذكار").SetContentText(message).SetAutoCancel(true).SetPriority((int)NotificationPriority.High).SetVibrate(new long[0]).SetDefaults(NotificationDefaults.Sound).SetSmallIcon(Resource.Drawable.icon).Build();

                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
                // Ids 11, 22, 33 and 44 differ from AlarmReceiver's prayer ids 0–5, so remembrance
                // and prayer notifications never replace each other.
                notificationManager.Notify(notificationId, n);
            



        }


    }
}
