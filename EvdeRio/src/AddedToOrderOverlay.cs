/*
 * Shows a dialog telling the user an item was added to the order. The dialog is built from the
 * added_to_order_alert layout, with the app's three typefaces applied to the count, subtotal and
 * button. OnCreateDialog sizes the window: on phones it spans the full width, and on tablets it
 * takes 45 percent of the display width. In both cases touches outside the dialog don't cancel it.
 * The continue-shopping button and the close icon share one handler, which dismisses the dialog
 * and finishes the hosting activity. The inflated view is kept only until OnDestroyView.
 */
using System;
using Android.Content.Res;
using Android.Text.Method;
using Android.Views;
using Talvador.Droid.Shared;
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Util;
using Android.Widget;

namespace EvdeRio {
    public class AddedToOrderOverlay : AndroidX.Fragment.App.DialogFragment {
        private View view;
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            view = inflater.Inflate(Resource.Layout.added_to_order_alert, container, false);

            TextView itemCount = view.FindViewById<TextView>(Resource.Id.itemCount);
            TextView subTotal = view.FindViewById<TextView>(Resource.Id.subTotal);
            Button continueShopping = view.FindViewById<Button>(Resource.Id.continueShopping);
            ImageView close = view.FindViewById<ImageView>(Resource.Id.redX);

            itemCount.Typeface = FontHelper.PrimaryTypeface;
            subTotal.Typeface = FontHelper.SecondaryTypeface;
            continueShopping.Typeface = FontHelper.TertiaryTypeface;
            
            continueShopping.Click += CloseOverlay;
            close.Click += CloseOverlay;
            return view;
        }

        /// <summary>
        /// Closing ends the hosting activity as well, not just the dialog. Activity can be null
        /// once the fragment is detached, hence the null-conditional call.
        /// </summary>
        private void CloseOverlay(object sender, EventArgs e) {
                Dismiss();
                Activity?.Finish();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState) {
            // A full-width, wrap-height RelativeLayout is the dialog's starting content. The card
            // itself comes from OnCreateView.
            var layout = new RelativeLayout(Activity);
            var layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layout.LayoutParameters = layoutParams;

            Dialog dialog = new Dialog(Activity);
            dialog.SetContentView(layout);
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone) {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet) {
                DisplayMetrics metrics = new DisplayMetrics();

                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(metrics);

                // Tablet width is computed in integer pixels. For example, a 1600 px wide display
                // gives 1600 * 45 / 100 = 720 px. An idiom that is neither phone nor tablet keeps
                // the dialog's default size.
                dialog.Window.SetLayout(metrics.WidthPixels * 45 / 100, ViewGroup.LayoutParams.WrapContent);
            }

            

            // Outside touches are ignored, so the dialog closes through the two buttons, both of
            // which also finish the activity.
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }

        public override void OnDestroyView() {
            // Drops the reference so the hierarchy isn't held after the fragment's view is gone.
            view = null;
            base.OnDestroyView();
        }

    }
}
