/*
 * Declares the fields of the partial douaDetails activity: a WebView, an HTML string, and title
 * and details text.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using slidingTap.DbHelper;
using slidingTap.helperClasses;
using static slidingTap.GlobalClass;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Webkit;
using System;
using Android.Gms.Ads;
using Android.Media;
using Android.Icu.Util;
using static Android.Provider.AlarmClock;
using Android.Content.Res;


namespace slidingTap
{
    [Activity(Label = "DouaDetails", Icon = "@drawable/douaIcon2", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class douaDetails : MyCustomActivity
    {

        #region

        WebView wv1;

        /// <summary>
        /// azkarAlarmReceiver opens this activity with "titel" and "details" extras, which match
        /// these fields by name.
        /// </summary>
        private String m_html;
        private string titel;
        private string details;
        #endregion






    }
}
