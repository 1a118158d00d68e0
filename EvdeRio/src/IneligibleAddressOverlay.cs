/*
 * Tells the user that the entered zip code does not qualify, with the phrase "Express Delivery" in
 * bold, and offers three controls. Keeping the current address disables the express context
 * through ExpressService and then dismisses. Entering a new address or tapping the close icon only
 * dismisses. OnCreateDialog builds the window with outside-tap cancel turned off, and OnStart
 * animates it once the dialog exists.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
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

namespace EvdeRio
{
    public class IneligibleAddressOverlay : AndroidX.Fragment.App.DialogFragment
    {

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
                var view = inflater.Inflate(Resource.Layout.IneligibleAddressOverlay, container, false);
                var contentTextView = view.FindViewById<TextView>(Resource.Id.txtDeliveryAreaAvailable);
                var noChange = view.FindViewById<Button>(Resource.Id.btnNoChange);
                var enterAddress = view.FindViewById<Button>(Resource.Id.btEnterNewAddress);
                var closeOverlay = view.FindViewById<ImageView>(Resource.Id.overlayClose);

                var fromStr = "This Zip Code does not qualify for ";
                var toStr = fromStr + "Express Delivery";
                SpannableString ss = new SpannableString(toStr);
                // The span covers the indexes from fromStr.Length to the end of toStr, which is
                // exactly the appended "Express Delivery". The leading sentence keeps regular
                // weight.
                ss.SetSpan(new StyleSpan(TypefaceStyle.Bold), fromStr.Length, toStr.Length, SpanTypes.ExclusiveExclusive);
                contentTextView.MovementMethod = new LinkMovementMethod();
                contentTextView.TextFormatted = ss;
 
                // Of the three controls, only "no change" alters a setting: it disables the
                // express context before closing.
                noChange.Click += TurnOffExpressDelivery;
                enterAddress.Click += EnterNewAddress;
                closeOverlay.Click += CloseOverlay;

                return view;
           
        }

        private async void TurnOffExpressDelivery(object sender, EventArgs e)
        {
            // Dismiss runs only after the awaited call completes. If that call throws, the handler
            // ends before Dismiss and the dialog stays open.
            await ExpressService.Instance.SetExpressContextEnabled(false);
            Dismiss();
        }

        private void EnterNewAddress(object sender, EventArgs e)
        {
            // Closes the dialog without touching the express setting, just as CloseOverlay does.
            Dismiss();
        }

        private void CloseOverlay(object sender, EventArgs e)
        {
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
                // Tablet width is 45 percent of the screen, rounded down by integer division: a
                // 1001 px screen gives 45045 / 100 = 450 px.
                dialog.Window.SetLayout(displayMetrics.WidthPixels * 45 / 100, ViewGroup.LayoutParams.MatchParent);
            }
            // Outside taps are ignored, so the dialog closes only through its own controls or the
            // system back action.
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
