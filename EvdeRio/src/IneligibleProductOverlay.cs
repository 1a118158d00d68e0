/*
 * Shows a dialog telling the shopper how many line items cannot go by Express Delivery, with
 * actions to learn more, open the Bag tab or close. The count comes from the list passed to the
 * constructor and is also stored in Arguments, so a fragment recreated through the parameterless
 * constructor still shows it. OnCreateDialog sizes a transparent window by device idiom, OnStart
 * sets the window animation, and OnCreateView fills in the message and wires each button to
 * dismiss the dialog.
 */
using System;

using Android.App;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace EvdeRio
{
    public class IneligibleProductOverlay : AndroidX.Fragment.App.DialogFragment
    {
        public static bool ShowCart;

        System.Collections.Generic.List<LineItem> nonExpressLineItems;

        /// <summary>
        /// Parameterless constructor for the fragment manager to recreate the dialog; in that case
        /// nonExpressLineItems stays null and OnCreateView reads the count from Arguments.
        /// </summary>
        public IneligibleProductOverlay()
        {
        }

        public IneligibleProductOverlay(System.Collections.Generic.List<LineItem> nonExpressLineItems)
        {
            this.nonExpressLineItems = nonExpressLineItems;
            Arguments = new Bundle();
            // A null list is stored as a count of 0.
            Arguments.PutInt("nonExpressCount", nonExpressLineItems?.Count ?? 0);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The Dialog exists by OnStart because OnCreateDialog has already run; the null check
            // covers a fragment that is not shown as a dialog.
            if (Dialog != null)
            {
                Dialog.Window.SetWindowAnimations(Resource.Style.overlayAnimation);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            RelativeLayout root = new RelativeLayout(Activity);
            ViewGroup.LayoutParams lparams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            root.LayoutParameters = lparams;
            Android.App.Dialog dialog = new Android.App.Dialog(Activity);
            dialog.SetContentView(root);
            // The window background is made transparent, so no default dialog background shows
            // behind the inflated content.
            dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            // Other Params
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
            {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                DisplayMetrics metrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(metrics);
                // Multiplying before dividing keeps the integer result: a display 1600 px wide
                // gives 1600 * 45 / 100 = 720 px, whereas computing 45 / 100 first would give 0.
                // Idioms other than phone and tablet keep the dialog's default size.
                int width = metrics.WidthPixels * 45 / 100;
                dialog.Window.SetLayout(width, ViewGroup.LayoutParams.MatchParent);
            }

            // Touching outside the window does not close the dialog; the buttons and the close
            // icon dismiss it.
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.overlay_ineligible_products, container, false);

            TextView message = view.FindViewById<TextView>(Resource.Id.msg_txt);
            TextView learnMore = view.FindViewById<TextView>(Resource.Id.learn_more_txt);
            Button cartBtn = view.FindViewById<Button>(Resource.Id.cart_btn);
            Button dismissBtn = view.FindViewById<Button>(Resource.Id.dismiss_btn);
            ImageView close = view.FindViewById<ImageView>(Resource.Id.close);

            // Uses the live list when it is present and falls back to the saved argument after the
            // fragment is recreated.
            int nonExpressCount = nonExpressLineItems != null ? nonExpressLineItems.Count : (Arguments?.GetInt("nonExpressCount") ?? 0);
            // Only counts above one take the plural, so 3 gives "3 items are unavailable for
            // Express Delivery", while 1 or 0 gives the singular form.
            string itemSingularOrPlural1 = nonExpressCount > 1 ? " items are" : " item is";
            string firstStringForSpan1 = nonExpressCount.ToString() + itemSingularOrPlural1 + " unavailable for ";
            string testString = firstStringForSpan1 + "Express Delivery";
            var ss = new SpannableString(testString);
            // The bold span runs from the end of the prefix to the end of the string, covering
            // only "Express Delivery". ExclusiveExclusive keeps text inserted at either edge from
            // being bolded.
            ss.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), firstStringForSpan1.Length, testString.Length, SpanTypes.ExclusiveExclusive);

            message.MovementMethod = new LinkMovementMethod();
            message.TextFormatted = ss;

            learnMore.Click += OnLearnMoreLinkClick;
            cartBtn.Click += ViewCart;
            dismissBtn.Click += CloseOverlay;
            close.Click += CloseOverlay;

            return view;
        }

        private void OnLearnMoreLinkClick(object sender, EventArgs e)
        {
            // The tooltip is shown through the activity's fragment manager before this dialog is
            // dismissed, so it does not depend on this dialog staying open.
            new ExpressSwitchTooltipOverlay().Show(Activity.SupportFragmentManager, "ExpressSwitchTooltipOverlay"); // toggle tip
            Dismiss();
        }

        /// <summary>
        /// Closes the overlay and then selects the Bag tab through the Forms helper.
        /// </summary>
        private void ViewCart(object sender, EventArgs e)
        {
            Dismiss();
            FormsHelper.SwitchToTab(GlobalTabSection.Bag, null); // go to cart tab            
        }

        private void CloseOverlay(object sender, EventArgs e)
        {
            Dismiss();
        }
    }
}
