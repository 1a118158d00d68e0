/*
 * Shows a dialog explaining how to change a placed order, with clickable phrases that close it and
 * then, depending on whether the host activity is the checkout screen, finish that activity or
 * move to another app tab. OnCreateView styles the views and builds the links by placing
 * ClickableLink spans at character ranges counted from the ends of string resources. The dialog
 * window is built in OnCreateDialog and sized by device idiom. OnDestroy clears
 * OrderCompleteFragment.isModifyButtonClicked, the static flag that the confirmation screen sets
 * before it hands off a modify request.
 */
using Android.App;
using System;
using Android.Text;
using Android.Text.Style;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using static SharedForms.Interfaces.FormsHelperMethods;
using Android.Text.Method;
using Android.Graphics;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static EvdeRio.OrderHistoryFragment;

namespace EvdeRio
{
    /// <summary>
    /// Every link and button in this dialog dismisses it first. The host activity's type name then
    /// decides what else happens.
    /// </summary>
    public class ModifyInstructionsOverlay : AndroidX.Fragment.App.DialogFragment
    {
        OnModifyOrderListener modifyListener;

        long orderId;

        protected IMenu menu;
        private Activity context;

        public ModifyInstructionsOverlay()
        {

        }

        /// <summary>
        /// The activity kept here is only used to tell by type name whether the dialog sits over
        /// CheckoutActivity. Built with the empty constructor it is taken from the host activity
        /// in OnCreate.
        /// </summary>
        public ModifyInstructionsOverlay(Activity context)
        {
            this.context = context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The link handlers dereference context, so it must be set before any of them can run.
            // This line covers instances built without an activity.
            if (context == null)
                context = Activity;
            // Turning this on makes the framework call OnCreateOptionsMenu, which empties the
            // host's menu while the dialog is shown.
            HasOptionsMenu = true;
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.modify_instructions_overlay, container, false);
            TextView modifyTitle = view.FindViewById<TextView>(Resource.Id.modify_title);
            TextView modifyMessage = view.FindViewById<TextView>(Resource.Id.modify_message);
            TextView modifyMobileWebMsg = view.FindViewById<TextView>(Resource.Id.modfiyMobileWebMsg);
            TextView closeModifyInfo = view.FindViewById<TextView>(Resource.Id.closeModifyinfo);
            CheckBox dontShowDialogCheckBox = view.FindViewById<CheckBox>(Resource.Id.dontShowDialogCheckBox);
            TextView fdGoback = view.FindViewById<TextView>(Resource.Id.fd_goback);
            TextView fdGoback1 = view.FindViewById<TextView>(Resource.Id.fd_goback1);
            ImageView closeButton = view.FindViewById<ImageView>(Resource.Id.modifyOverlayCloseButton);

            modifyTitle.Typeface = FontHelper.PrimaryTypeface;
            modifyMessage.Typeface = FontHelper.SecondaryTypeface;
            modifyMobileWebMsg.Typeface = FontHelper.SecondaryTypeface;
            closeModifyInfo.Typeface = FontHelper.SecondaryTypeface;
            dontShowDialogCheckBox.Typeface = FontHelper.SecondaryTypeface;
            fdGoback.Typeface = FontHelper.PrimaryTypeface;
            fdGoback1.Typeface = FontHelper.PrimaryTypeface;

            // All three links share this colour, which ClickableLink applies when the span is
            // drawn.
            Color clickableTextColor = HelperMethods.GetColor(Resource.Color.fd_bright_blue, Context);

            var firstString = this.Resources.GetString(Resource.String.modify_confirm_message);
            var switchFdMarketString = this.Resources.GetString(Resource.String.switch_to_fd);
            var cancelOrGoToMyOrderString = this.Resources.GetString(Resource.String.cancel_or_go_back_myorder);
            var changeDeliveryAddressString = this.Resources.GetString(Resource.String.change_delivery_address);
            var cancelOrderAndGoToMyOrderString = this.Resources.GetString(Resource.String.cancel_order_and_go_back_myorder);

            // The first link is found by counting back from the end of the message, so the message
            // must end with the two link phrases in this order. With a message of 100 characters,
            // a "cancel" phrase of 20 and an address phrase of 15, the range is 60 to 80.
            int startIndex = firstString.Length - cancelOrGoToMyOrderString.Length - changeDeliveryAddressString.Length - 5;
            int endIndex = firstString.Length - changeDeliveryAddressString.Length - 5;

            // The second range runs from length − address − 1 to length − 1. With the same numbers
            // that is 84 to 99, so it stops one character before the end.
            int startIndex2 = firstString.Length - changeDeliveryAddressString.Length - 1;
            int endIndex2 = firstString.Length - 1;

            // The third link starts at 0 and covers as many characters of the switch message as
            // the cancel-order string is long.
            int startIndex3 = 0;
            int endIndex3 = cancelOrderAndGoToMyOrderString.Length;

            SpannableString s = new SpannableString(firstString);
            var clickableSpan = new ClickableLink(clickableTextColor);
            var clickableSpan2 = new ClickableLink(clickableTextColor);

            s.SetSpan(clickableSpan, startIndex, endIndex, SpanTypes.ExclusiveExclusive);
            s.SetSpan(clickableSpan2, startIndex2, endIndex2, SpanTypes.ExclusiveExclusive);

            modifyMessage.TextFormatted = s;
            // Without a LinkMovementMethod the TextView never passes touches to its
            // ClickableSpans, so the links would do nothing.
            modifyMessage.MovementMethod = new LinkMovementMethod();

            SpannableString s2 = new SpannableString(switchFdMarketString);
            var clickableSpan3 = new ClickableLink(clickableTextColor);

            s2.SetSpan(clickableSpan3, startIndex3, endIndex3, SpanTypes.ExclusiveExclusive);

            modifyMobileWebMsg.TextFormatted = s2;

            modifyMobileWebMsg.MovementMethod = new LinkMovementMethod();

            // Over checkout, the flag is set to true and the activity is finished. Anywhere else,
            // the app switches to the Home tab.
            clickableSpan.Click += async v =>
            {
                Dismiss();

                if (context.GetType().ToString().Contains("CheckoutActivity"))
                {
                    SharedData.Instance.IsCalledFromReceipt = true;
                    Activity.Finish();
                }
                else
                {
                    FormsHelper.SwitchToTab(GlobalTabSection.Home, null);
                }
            };

            // This link does something beyond dismissing only over checkout. There it sets the
            // receipt flag to false, unlike the first link, and finishes the activity.
            clickableSpan2.Click += v =>
            {
                Dismiss();

                if (context.GetType().ToString().Contains("CheckoutActivity"))
                {
                    SharedData.Instance.IsCalledFromReceipt = false;
                    Activity.Finish();
                }
            };

            // This link saves the modify-order state only when the host is not the checkout
            // activity.
            clickableSpan3.Click += v =>
            {
                Dismiss();

                if (!context.GetType().ToString().Contains("CheckoutActivity"))
                    FormsHelper.SaveModifyOrder();
            };

            // The handler is attached after the views are built, so it fires only when the user
            // toggles the box.
            dontShowDialogCheckBox.CheckedChange += Checkbox_Dontshow_CheckedChange;
            fdGoback.Click += (sender, e) => { Dismiss(); };
            closeButton.Click += (sender, e) => { Dismiss(); };

            return view;
        }

        private void Checkbox_Dontshow_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // The new checked state is not read, so unchecking the box also calls
            // DoNotShowOverlay.
            OrderService.Instance.DoNotShowOverlay();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The base call runs first, then every menu item is removed so no toolbar actions show
            // behind the dialog.
            menu.Clear();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // A bare full-size RelativeLayout fills the dialog. The visible content comes from
            // OnCreateView, and the window background is made transparent.
            var layout = new RelativeLayout(Activity);
            layout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            var dialog = new Dialog(Activity);
            dialog.SetContentView(layout);
            dialog.Window.SetBackgroundDrawableResource(global::Android.Resource.Color.Transparent);
            // Phones get a full-screen window. Other idioms keep the dialog's default size.
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Phone)
            {
                dialog.Window.SetLayout(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
            }
            else if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                DisplayMetrics metrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(metrics);
                var width = metrics.WidthPixels;
                // Tablets get 45% of the screen width and the full height. For example, a 1600 px
                // wide display gives (1600 × 45) / 100 = 720 px.
                dialog.Window.SetLayout((width * 45) / 100, RelativeLayout.LayoutParams.MatchParent);
            }
            // Touches outside do not close the dialog, so only the links and buttons dismiss it.
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
        public override void OnDestroy()
        {
            // The confirmation screen sets this static flag before it starts a modify flow.
            // Clearing it here lets the next tap start one again.
            OrderCompleteFragment.isModifyButtonClicked = false;
            base.OnDestroy();
        }
    }

    /// <summary>
    /// A ClickableSpan whose click goes to a delegate and whose text is drawn in a fixed colour.
    /// </summary>
    class ClickableLink : ClickableSpan
    {
        /// <summary>
        /// This is a public delegate field, so each += adds a handler and all of them run on click.
        /// </summary>
        public Action<View> Click;
        public Color color; 

        public ClickableLink(Color color)
        {
            this.color = color;
        }

        public override void OnClick(View widget)
        {
            // A span with no handler does nothing when tapped.
            if (Click != null)
                Click(widget);
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            // The base styling, such as the underline, is kept. Only the colour is replaced with
            // the one given to the constructor.
            base.UpdateDrawState(ds);
            ds.Color = color;
        }
    }

}
