/*
 * Shows a dismissible notice as a dialog fragment with a transparent, full-height window, and
 * reports the close to a callback the caller supplies. OnCreateDialog builds the window and sizes
 * it for phone or tablet. OnCreateView inflates the notice layout and wires its two close
 * controls, and OnStart applies the window animation once the dialog exists. The button and the
 * close icon both run CloseOverlay, which requests Dismiss and then invokes OverlayDismissed.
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
using Android.Runtime;
using Android.Media;
using Android.Util;
using static Android.Graphics.BitmapFactory;

using AView = Android.Views.View;
using Android.App;

namespace EvdeRio
{
    public class DeliveryAreaChangeOverlay : AndroidX.Fragment.App.DialogFragment
    {
        public static bool ShowOverlayFromCurrentActivity;
        /// <summary>
        /// The caller sets this before showing the overlay, and either close control invokes it
        /// after Dismiss. If it is left null, the invocation is skipped.
        /// </summary>
        public Action OverlayDismissed;

        public override void OnStart()
        {
            base.OnStart();
            // Dialog is null when the fragment is shown without a dialog window, so the animation
            // is applied only when a window exists.
            if (Dialog != null)
                Dialog.Window.SetWindowAnimations(Resource.Style.dialog_animation);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override AView OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
                var view = inflater.Inflate(Resource.Layout.DeliveryAreaChangeOverlay, container, false);
                var gotIt = view.FindViewById<Button>(Resource.Id.btnGotIt);
                var closeOverlay = view.FindViewById<ImageView>(Resource.Id.overlayClose);
                gotIt.Click += CloseOverlay;
                closeOverlay.Click += CloseOverlay;
                return view;
            
        }
        
        private void CloseOverlay(object sender, EventArgs e)
        {
            Dismiss();
            // This runs after Dismiss has been requested, so a handler sees the overlay as already
            // closing. Outside taps never reach this path because outside cancel is turned off in
            // OnCreateDialog.
            OverlayDismissed?.Invoke();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var rl = new RelativeLayout(Activity);
            var lParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            rl.LayoutParameters = lParams;
            var dialog = new Dialog(Activity);
            // An empty full-size layout is the dialog's first content. DialogFragment afterwards
            // sets the view returned by OnCreateView as the dialog's content.
            dialog.SetContentView(rl);
            // The transparent window background keeps the default dialog frame from showing around
            // the layout's own background.
            dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
            {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                var displayMetrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                // Tablets get 45 percent of the screen width, computed with integer arithmetic: a
                // 1200 px wide screen gives 1200 * 45 / 100 = 540 px. Idioms other than phone and
                // tablet skip both branches and keep the window's default size.
                dialog.Window.SetLayout(displayMetrics.WidthPixels * 45 / 100, ViewGroup.LayoutParams.MatchParent);
            }
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
