/*
 * Shows a tooltip that compares two delivery choices, with the trailing part of each line in bold,
 * and closes when either close control is tapped. OnCreateView inflates the layout and keeps the
 * two info text views in fields. It then calls SetSwitchInfo before wiring the close controls.
 * SetSwitchInfo sets the first line before its await and the second only after the cached timeslot
 * lookup completes. The window is built and sized in OnCreateDialog and animated in OnStart.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Square.Picasso;
using Android.OS;
using Android.Content;
using Android;
using Android.Graphics.Drawables.Shapes;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Media;
using Android.Util;
using static Android.Graphics.BitmapFactory;

using AView = Android.Views.View;
using Android.App;
using System.Linq;
using Orientation = Android.Widget.Orientation;
using Android.Provider;
using Android.Runtime;

namespace EvdeRio
{
    public class ExpressSwitchTooltipOverlay : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// These are kept as fields because SetSwitchInfo writes to them after an await, outside
        /// OnCreateView's scope.
        /// </summary>
        private TextView expressOffInfo;
        private TextView expressOnInfo;

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
                Dialog.Window.SetWindowAnimations(Resource.Style.dialog_animation);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);           
        }

        public override AView OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
                var view = inflater.Inflate(Resource.Layout.ExpressSwitchTooltipOverlay, container, false);

                expressOffInfo = view.FindViewById<TextView>(Resource.Id.expressOff);
                expressOnInfo = view.FindViewById<TextView>(Resource.Id.expressOn);

                var gotIt = view.FindViewById<Button>(Resource.Id.btnGotIt);
                var closeOverlay = view.FindViewById<ImageView>(Resource.Id.overlayClose);

                // SetSwitchInfo is async void, so OnCreateView does not wait for the timeslot
                // lookup. It returns the view as soon as the first await yields.
                SetSwitchInfo();

                gotIt.Click += CloseOverlay;
                closeOverlay.Click += CloseOverlay;
                return view;            
        }

        private async void SetSwitchInfo() {
            var firstExpressDeliveryText = "ASAP";
            var expressOnText = $"Partial selection delivered {firstExpressDeliveryText}";
            SpannableString ss = new SpannableString(expressOnText);
            // The span starts at the full length minus the suffix length, so only the trailing
            // "ASAP" is bold. With ExclusiveExclusive, text inserted at either edge of the span is
            // not bolded.
            ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), expressOnText.Length - firstExpressDeliveryText.Length, expressOnText.Length, SpanTypes.ExclusiveExclusive);
            expressOnInfo.MovementMethod = new LinkMovementMethod();
            expressOnInfo.TextFormatted = ss;

                       
            // If the service returns null, the null-conditional call leaves timeSlots null, and
            // the next line then takes the fallback date.
            var timeSlots = (await TimeSlotService.Instance.GetTimeslotsCached(false))?.GetAllDeliveryDates();
            // The last delivery date in the list is used when the list has entries. Otherwise the
            // date six days from the current time is used.
            var nextRegularDelivery = !ListExtensions.IsNullOrEmpty(timeSlots) ? timeSlots?.Last() :  DateTime.Now.AddDays(6);
            // The "dddd " format gives the full weekday name in the current culture followed by a
            // space, so a Friday gives "Friday ". That trailing space ends up inside the bold
            // part.
            var regularDeliveryDay = nextRegularDelivery?.ToString("dddd ");
            var firstRegularDeliveryText = $"Tonight Thru {regularDeliveryDay}";
            var expressOffText = $"Full product selection delivered {firstRegularDeliveryText}";
            SpannableString ss1 = new SpannableString(expressOffText);
            // Bold runs from the start of firstRegularDeliveryText to the end, covering "Tonight
            // Thru" and the weekday name.
            ss1.SetSpan(new StyleSpan(TypefaceStyle.Bold), expressOffText.Length - firstRegularDeliveryText.Length, expressOffText.Length, SpanTypes.ExclusiveExclusive);
            expressOffInfo.MovementMethod = new LinkMovementMethod();
            expressOffInfo.TextFormatted = ss1;

        }

        private void CloseOverlay(object sender, EventArgs e)
        {
            // This tooltip has no close callback; dismissing is the only effect.
            Dismiss();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var rl = new RelativeLayout(Activity);
            var lParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            rl.LayoutParameters = lParams;
            var dialog = new Dialog(Activity);
            dialog.SetContentView(rl);
            dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
            {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                var displayMetrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                // Tablets get 45 percent of the screen width at full height, and phones fill the
                // screen. For example, 1080 px gives 1080 * 45 / 100 = 486 px.
                dialog.Window.SetLayout(displayMetrics.WidthPixels * 45 / 100, ViewGroup.LayoutParams.MatchParent);
            }
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
