/*
 * Receives broadcasts for the two actions declared in its intent filter. For the custom action it
 * shows the "MyData" extra in a toast, or fixed fallback text when the extra is absent.
 */
using Android.App;
using Android.Content;
using Android.Widget;

namespace slidingTap
{

    [BroadcastReceiver(Label = "MyBroadCast Receiver")]
    [IntentFilter(new[] { "android.provider.Telephony.SMS_RECEIVED", "com.syretec.text" })]
    public class MyBroadCastReciver : BroadcastReceiver
    {
        const string Tag = "SMSBroadcastReceiver";
        const string IntentAction = "android.provider.Telephony.SMS_RECEIVED";

        public override void OnReceive(Context context, Intent intent)
        {
            // Only the custom action is handled; for any other action, the SMS one included,
            // OnReceive does nothing.
            if (intent.Action == "com.syretec.text")
            {

                string incomingSMS = intent.GetStringExtra("MyData") ?? "Data not available";
                Toast.MakeText(context, incomingSMS, ToastLength.Short).Show();

            }
        }
    }
}
