/*
 * Dialog that asks how the location is chosen. Each of its two buttons reports a fixed string to
 * the callback passed to NewInstance and dismisses the dialog. OnStart then resizes the window.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace slidingTap
{
    class locationWayDilogFragment: DialogFragment
    {
        /// <summary>
        /// The no-op default keeps a click harmless when NewInstance was not used.
        /// </summary>
        Action<String> _waySelectedHandler = delegate { };

        public static locationWayDilogFragment NewInstance(Action<String> OnWaySet)
        {
            var frag = new locationWayDilogFragment();
            frag._waySelectedHandler = OnWaySet;
            return frag;

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //create and inflate the layout
            base.OnCreateView(inflater, container, savedInstanceState);

            View v = inflater.Inflate(Resource.Layout.locationDilogBox, container, false);
            var bt1 = v.FindViewById<Button>(Resource.Id.button1);
            var bt2 = v.FindViewById<Button>(Resource.Id.automaticBt);
            bt1.Click += Bt1_Click;
            bt2.Click += Bt2_Click;
            return v;

        }

        /// <summary>
        /// The automaticBt button reports "auto" and button1 reports "manual"; callers receive
        /// exactly these strings.
        /// </summary>
        private void Bt2_Click(object sender, EventArgs e)
        {
            _waySelectedHandler("auto");
            Dismiss();
        }

        private void Bt1_Click(object sender, EventArgs e)
        {
            _waySelectedHandler("manual");
            Dismiss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {

            // Requested before the base call, since the dialog's content is attached there.
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            base.OnActivityCreated(savedInstanceState);

        }
       
        /// <summary>
        /// The dialog window exists by OnStart, so resizing after base.OnStart takes effect.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            // safety check
            if (Dialog == null)
                return;
            // full screen width, half screen height
            DisplayMetrics dm = this.Resources.DisplayMetrics;
            var width = dm.WidthPixels;
            var height=dm.HeightPixels;
            var newWidth = width;
            // Integer division: a 1080×1921 screen gives a 1080×960 dialog.
            var newHeight = height/2;
            Dialog.Window.SetLayout(newWidth, newHeight);

        }
    }
}
