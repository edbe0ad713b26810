using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System;

namespace slidingTap.helperClasses
{
    /// <summary>
    /// used to display timer view
    /// </summary>
    public class TimePickerFragment : DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// tag
        /// </summary>
        public static readonly string TAG = "X:" + typeof(TimePickerFragment).Name.ToUpper();
        /// <summary>
        /// The empty default lets OnTimeSet run safely when the fragment was not created through
        /// NewInstance.
        /// </summary>
        private Action<string> _timeSelectedHandler = delegate { };
        /// <summary>
        /// create clock dialog to let user select time
        /// </summary>
        /// <param name="OnTimeSet">call back to return selected time</param>
        /// <returns>TimeFragment Object</returns>
        public static TimePickerFragment NewInstance(Action<string> OnTimeSet)
        {
            TimePickerFragment frag = new TimePickerFragment();
            frag._timeSelectedHandler = OnTimeSet;
            return frag;
        }
        /// <summary>
        /// called when timer dialog created
        /// </summary>
        /// <param name="savedInstanceState">Android state handling</param>
        /// <returns>TimePickerDialog object</returns>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currentTime = DateTime.Now;
            // The dialog shows a 12-hour clock, but OnTimeSet still receives hourOfDay from 0 to
            // 23.
            bool is24HourFormat = false;
            TimePickerDialog dialog = new TimePickerDialog(Activity, this, currentTime.Hour, currentTime.Minute, is24HourFormat);
            return dialog;
        }
        /// <summary>
        /// called when time added 
        /// </summary>
        /// <param name="view">current clock</param>
        /// <param name="hourOfDay">hours numbers</param>
        /// <param name="minute">minutes numbers</param>
        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // The hour is not padded and the minute is padded to two digits. For example, 7 and 5
            // give "7:05", matching the stored azkar time strings.
            string timeValue =  string.Format("{0}:{1}",hourOfDay, minute.ToString().PadLeft(2, '0'));
            _timeSelectedHandler(timeValue);
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            ((IDialogInterfaceOnDismissListener)Activity).OnDismiss(dialog);
        }
    }
}
