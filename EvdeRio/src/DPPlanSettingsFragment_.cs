/*
 * Shows a delivery pass member's plan and settings: plan name, purchase date, savings, order
 * count, the renewal or expiry line, an auto-renew switch and the default payment method.
 * OnCreateView binds the views, keeps the payment label's first color and size, reads
 * DeliveryPassInfo from AccountService, fills the static values and only then attaches the
 * handlers. OnResume reads the pass info again and reloads the payment section through
 * GetDefaultPaymentMethod, which picks one of three layouts: card, PayPal, or a "select a payment
 * method" prompt. RestorePaymentMethodLabel and ShowSelectPaymentOption switch the payment label
 * between its normal look and the prompt look. Toggling the switch sends the new flag to the
 * server and rewrites the renewal line if the call succeeds.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Interfaces;
using System;
using System.Linq;
using Talvador.Droid.Shared;
using Plugin.CurrentActivity;
using Android.Graphics;
using SharedForms.Models.Enums;
using Android.Content.PM;

namespace EvdeRio
{
    public class DPPlanSettingsFragment : AndroidX.Fragment.App.Fragment
    {
        View rootView;
        TextView defaultPaymentMethod;
        TextView defaultPaymentMethodDetails;
        TextView planRenewal;
        TextView currentPaymentPaypal;
        TextView currentPaymentMasterPass;
        TextView membershipTerm;
        TextView membershipDate;
        TextView savings;
        TextView savingsText;
        TextView unlimitedFreeDeliveries;
        TextView autoRenewalDescription;
        TextView autoRenewalLearnMore;
        TextView recentDeliveryPassInvoice;
        TextView deliveryPassLearnMore;
        TextView ordersPlaced;
        TextView ordersPlacedCount;
        DeliveryPassInfoResponse deliveryPassInfo;
        Payment paymentDetails;
        Switch autoRenewal;
        string planRenewalDate;
        string planExpDate;
        string planRenewalOrExpiry;
        SpannableString planRenewalExpBoldDate;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        ImageView cardImage;
        ImageView cardImagePaypal;
        ImageView cardImageMasterPass;
        LinearLayout cardContainer;
        LinearLayout paypalContainer;
        LinearLayout masterPassContainer;
        /// <summary>
        /// Holds the label's first colors and pixel size from OnCreateView, so
        /// RestorePaymentMethodLabel can undo the prompt styling set by ShowSelectPaymentOption.
        /// </summary>
        Android.Content.Res.ColorStateList defaultPaymentMethodColors;
        float defaultPaymentMethodTextSize;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.frag_dp_plan_settings, container, false);

            TextView planAndSettingsTitle = rootView.FindViewById<TextView>(Resource.Id.plan_and_settings_title);
            TextView memberShipHeading = rootView.FindViewById<TextView>(Resource.Id.heading_membershipterm);
            TextView subHeading = rootView.FindViewById<TextView>(Resource.Id.subheading_membershipterm);
            TextView ordersHeading = rootView.FindViewById<TextView>(Resource.Id.order_cartheading);
            membershipTerm = rootView.FindViewById<TextView>(Resource.Id.membershipterm);
            unlimitedFreeDeliveries = rootView.FindViewById<TextView>(Resource.Id.unlimitedfreedeliveries);
            TextView unlimitedDeliveriesText = rootView.FindViewById<TextView>(Resource.Id.txt_unlimited_deliveries);
            TextView renewalBold = rootView.FindViewById<TextView>(Resource.Id.renewalbold);
            TextView membershipHeading = rootView.FindViewById<TextView>(Resource.Id.membershipheading);
            membershipDate = rootView.FindViewById<TextView>(Resource.Id.membershipdate);
            savingsText = rootView.FindViewById<TextView>(Resource.Id.savingstext);
            savings = rootView.FindViewById<TextView>(Resource.Id.savings);
            ordersPlaced = rootView.FindViewById<TextView>(Resource.Id.ordersplaced);
            ordersPlacedCount = rootView.FindViewById<TextView>(Resource.Id.ordersplacedcount);
            planRenewal = rootView.FindViewById<TextView>(Resource.Id.planrenewal);
            autoRenewalDescription = rootView.FindViewById<TextView>(Resource.Id.autorenewdescription);
            autoRenewalLearnMore = rootView.FindViewById<TextView>(Resource.Id.autorenewlearnmore);
            defaultPaymentMethod = rootView.FindViewById<TextView>(Resource.Id.def_payment_method);
            // These must be read before any call to ShowSelectPaymentOption, which overwrites both
            // values.
            defaultPaymentMethodColors = defaultPaymentMethod.TextColors;
            defaultPaymentMethodTextSize = defaultPaymentMethod.TextSize;
            cardImage = rootView.FindViewById<ImageView>(Resource.Id.card_image);
            defaultPaymentMethodDetails = rootView.FindViewById<TextView>(Resource.Id.default_payment_details);
            TextView paymentMembershipOrder = rootView.FindViewById<TextView>(Resource.Id.temp);
            recentDeliveryPassInvoice = rootView.FindViewById<TextView>(Resource.Id.recentdeliverypassinvoice);
            deliveryPassLearnMore = rootView.FindViewById<TextView>(Resource.Id.dppmembership);
            autoRenewal = rootView.FindViewById<Switch>(Resource.Id.auto_renew_switch);
            cardContainer = rootView.FindViewById<LinearLayout>(Resource.Id.card_container);
            paypalContainer = rootView.FindViewById<LinearLayout>(Resource.Id.paypal_container);
            masterPassContainer = rootView.FindViewById<LinearLayout>(Resource.Id.masterpass_container);
            cardImagePaypal = rootView.FindViewById<ImageView>(Resource.Id.card_image_paypal);
            cardImageMasterPass = rootView.FindViewById<ImageView>(Resource.Id.card_image_masterpass);
            currentPaymentPaypal = rootView.FindViewById<TextView>(Resource.Id.current_payment_paypal);
            currentPaymentMasterPass = rootView.FindViewById<TextView>(Resource.Id.current_payment_masterpass);

            planAndSettingsTitle.Typeface = FontHelper.NewslabMedium;
            memberShipHeading.Typeface = FontHelper.NewslabMedium;
            subHeading.Typeface = FontHelper.NewslabMedium;
            ordersHeading.Typeface = FontHelper.NewslabMedium;
            membershipTerm.Typeface = FontHelper.PrimaryTypeface;
            unlimitedFreeDeliveries.Typeface = FontHelper.SecondaryTypeface;
            unlimitedDeliveriesText.Typeface = FontHelper.SecondaryTypeface;
            renewalBold.Typeface = FontHelper.SecondaryTypeface;
            membershipHeading.Typeface = FontHelper.PrimaryTypeface;
            membershipDate.Typeface = FontHelper.PrimaryTypeface;
            savingsText.Typeface = FontHelper.PrimaryTypeface;
            savings.Typeface = FontHelper.PrimaryTypeface;
            ordersPlaced.Typeface = FontHelper.PrimaryTypeface;
            ordersPlacedCount.Typeface = FontHelper.PrimaryTypeface;
            planRenewal.Typeface = FontHelper.SecondaryTypeface;
            autoRenewal.Typeface = FontHelper.PrimaryTypeface;
            autoRenewalDescription.Typeface = FontHelper.SecondaryTypeface;
            autoRenewalLearnMore.Typeface = FontHelper.SecondaryTypeface;
            defaultPaymentMethod.Typeface = FontHelper.SecondaryTypeface;
            defaultPaymentMethodDetails.Typeface = FontHelper.SecondaryTypeface;
            paymentMembershipOrder.Typeface = FontHelper.SecondaryTypeface;
            recentDeliveryPassInvoice.Typeface = FontHelper.SecondaryTypeface;
            deliveryPassLearnMore.Typeface = FontHelper.PrimaryTypeface;

            deliveryPassInfo = AccountService.Instance.DeliveryPassInfo;
            // SetValues sets autoRenewal.Checked before the CheckedChange handler is attached
            // below. Setting the first state therefore does not send an auto-renew request to the
            // server.
            SetValues();
            AddCapabilityToCall();

            autoRenewalLearnMore.Click += OnAutoRenewalLearnMoreClick;
            recentDeliveryPassInvoice.Click += OnRecentDeliveryPassInvoiceClick;
            deliveryPassLearnMore.Click += OnDeliveryPassLearnMoreClick;
            autoRenewal.CheckedChange += OnAutoRenewalCheckedChange;
            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The pass info is read again on every resume, so the payment section follows changes
            // made on the payment screen opened by OnSelectPaymentMethodClick.
            deliveryPassInfo = AccountService.Instance.DeliveryPassInfo;
            GetDefaultPaymentMethod(deliveryPassInfo.DefaultPaymentMethodPK);

            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.include_top_toolbar);
            toolbar.SetTitle(Resource.String.title_delivery_pass);
        }

        /// <summary>
        /// Copies the pass fields into the views, hides empty figures and picks the renewal or
        /// expiry wording from HasAutoRenewDP.
        /// </summary>
        void SetValues()
        {
            // Name is changed in place on the object shared through AccountService. The IndexOf
            // check stops " Membership" from being added again when the view is rebuilt with the
            // same object.
            if (deliveryPassInfo.Name.IndexOf("Membership", StringComparison.OrdinalIgnoreCase) < 0)
            {
                deliveryPassInfo.Name += " Membership";
            }
            membershipTerm.Text = deliveryPassInfo.Name;
            membershipDate.Text = deliveryPassInfo.PurchaseDate;
            savings.Text = string.Format("{0:C}", deliveryPassInfo.DPSavings);
            ordersPlacedCount.Text = Convert.ToString(string.Format("{0}", deliveryPassInfo?.NumberOfOrders));
            planRenewalDate = deliveryPassInfo.AutoRenewalDate;
            planExpDate = deliveryPassInfo.ExpDate;

            // Savings of zero or less hide both the label and the amount.
            if (deliveryPassInfo.DPSavings <= 0)
            {
                savingsText.Visibility = ViewStates.Gone;
                savings.Visibility = ViewStates.Gone;
            }
            // Only a negative count hides the orders row; zero orders is still shown.
            if (deliveryPassInfo.NumberOfOrders < 0)
            {
                ordersPlaced.Visibility = ViewStates.Gone;
                ordersPlacedCount.Visibility = ViewStates.Gone;
            }
            // Any value containing "Y" counts as auto-renew on. The renewal date is shown when it
            // is on, and the expiry date when it is off.
            if (deliveryPassInfo.HasAutoRenewDP.Contains("Y"))
            {
                GetRenewalExpText(Resources.GetString(Resource.String.plan_renewal), planRenewalDate);
                autoRenewal.Checked = true;
            }
            else
            {
                GetRenewalExpText(Resources.GetString(Resource.String.plan_expiration), planExpDate);
                autoRenewal.Checked = false;
            }
            if (deliveryPassInfo.IsMidweekPass)
            {
                unlimitedFreeDeliveries.Text = Resources.GetString(Resource.String.midweek_unlimited_deliveries);
            }
        }
        /// <summary>
        /// Makes the phone number at the end of the auto-renew description tappable, and a tap
        /// opens the dialer with that number.
        /// </summary>
        void AddCapabilityToCall()
        {
            var description = Resources.GetString(Resource.String.dp_autorenew_description);
            var cancelPlanPhoneNo = Resources.GetString(Resource.String.cancel_plan_phone);
            SpannableString highlightedPhoneNo = new SpannableString(description);
            ClickablePhoneNo phoneClick = new ClickablePhoneNo(HelperMethods.GetColor(Resource.Color.primaryBlue, null));
            // The span assumes the description ends with the phone number followed by one more
            // character. With a 40-character description and a 14-character number, the span
            // covers indices 25 to 38, the 14 characters before the last one.
            highlightedPhoneNo.SetSpan(phoneClick, description.Length - cancelPlanPhoneNo.Length - 1, description.Length - 1, SpanTypes.ExclusiveExclusive);
            autoRenewalDescription.TextFormatted = highlightedPhoneNo;
            // LinkMovementMethod is what sends taps on the text to the ClickableSpan; without it
            // OnClick never runs.
            autoRenewalDescription.MovementMethod = LinkMovementMethod.Instance;
            // Click is set after the span is attached; this works because OnClick reads the field
            // only when a tap happens.
            phoneClick.Click = new Action<View>(v =>
            {
                var intent = new Intent(Intent.ActionDial);
                // ActionDial fills in the dialer and does not place the call itself.
                intent.SetData(Android.Net.Uri.Parse("tel:" + cancelPlanPhoneNo));
                StartActivity(intent);
            });
        }

        /// <summary>
        /// Cards of any other type leave cardImage showing whatever it showed before.
        /// </summary>
        void GetImageForCardType(CCType cardType)
        {
            switch (cardType)
            {
                case CCType.Amex:
                    cardImage.SetImageResource(Resource.Drawable.ic_card_amex);
                    break;

                case CCType.Discover:
                    cardImage.SetImageResource(Resource.Drawable.ic_card_discover);
                    break;

                case CCType.Mastercard:
                    cardImage.SetImageResource(Resource.Drawable.ic_card_mastercard);
                    break;

                case CCType.Visa:
                    cardImage.SetImageResource(Resource.Drawable.ic_card_visa);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// async void, so callers do not wait for it and any exception is not returned to them. The
        /// full payment list is awaited before the lookup by PaymentId.
        /// </summary>
        async void GetDefaultPaymentMethod(long PaymentId)
        {
            await PaymentService.Instance.GetPayments();
            paymentDetails = await PaymentService.Instance.GetPayment(PaymentId);

            // If the default payment is found, the card layout is used, showing the bank name for
            // bank accounts and the card type for cards, and the PayPal and MasterPass rows are
            // hidden.
            if (paymentDetails != null)
            {
                RestorePaymentMethodLabel();
                // Set up default payment method for credit card types
                defaultPaymentMethod.Text = paymentDetails?.BankAccountType != null ? paymentDetails?.BankName : paymentDetails?.CardTypeFormatted;
                defaultPaymentMethodDetails.Text = paymentDetails?.FormattedActnumExpDate;
                GetImageForCardType(paymentDetails.CCType);
                cardContainer.Visibility = ViewStates.Visible;
                paypalContainer.Visibility = ViewStates.Gone;
                masterPassContainer.Visibility = ViewStates.Gone;
            }
            else if (PaymentService.Instance.CurrentPayment != null)
            {
                if (PaymentService.IsPaypalLinked)
                {
                    cardImagePaypal.SetImageResource(Resource.Drawable.ic_card_paypal);
                    cardImageMasterPass.SetImageResource(Resource.Drawable.ic_card_masterpass);
                    // When PayPal is linked, the card row is hidden first; which wallet row
                    // appears next depends on the flags of CurrentPayment.
                    cardContainer.Visibility = ViewStates.Gone;
                    if (PaymentService.Instance.CurrentPayment.IsPayPal)
                    {
                        paypalContainer.Visibility = ViewStates.Visible;
                        masterPassContainer.Visibility = ViewStates.Gone;
                        currentPaymentPaypal.Text = PaymentService.Instance.CurrentPayment.FormattedFullPayment;
                    }
                    else if (PaymentService.Instance.CurrentPayment.IsMasterPass)
                    {
                        // A MasterPass payment leads to the select-a-payment prompt instead of a
                        // MasterPass row.
                        ShowSelectPaymentOption();
                    }
                }
                else
                {
                    paymentDetails = PaymentService.Instance.CurrentPayment;
                    // This card update is sent to the main thread, unlike the first branch, which
                    // sets the views directly.
                    MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                    {
                        RestorePaymentMethodLabel();
                        defaultPaymentMethod.Text = paymentDetails?.BankAccountType != null ? paymentDetails?.BankName : paymentDetails?.CardTypeFormatted;
                        defaultPaymentMethodDetails.Text = paymentDetails?.FormattedActnumExpDate;
                        GetImageForCardType(paymentDetails.CCType);
                        cardContainer.Visibility = ViewStates.Visible;
                        paypalContainer.Visibility = ViewStates.Gone;
                        masterPassContainer.Visibility = ViewStates.Gone;
                    });
                }

            }
            else
            {
                // With neither a default payment nor a current one, the member is asked to pick a
                // payment method.
                ShowSelectPaymentOption();
            }
        }
        /// <summary>
        /// Undoes ShowSelectPaymentOption: removes the click handler and restores the saved color,
        /// size and details line.
        /// </summary>
        void RestorePaymentMethodLabel()
        {
            defaultPaymentMethod.Click -= OnSelectPaymentMethodClick;
            defaultPaymentMethod.SetTextColor(defaultPaymentMethodColors);
            // TextSize returns pixels, so the size is restored in Px units to avoid scaling it a
            // second time.
            defaultPaymentMethod.SetTextSize(Android.Util.ComplexUnitType.Px, defaultPaymentMethodTextSize);
            defaultPaymentMethodDetails.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Turns the label into a blue, 15dp, tappable "+ SELECT A PAYMENT METHOD" prompt and hides
        /// the details and wallet rows.
        /// </summary>
        void ShowSelectPaymentOption()
        {
            defaultPaymentMethod.Text = "+ SELECT A PAYMENT METHOD";
            defaultPaymentMethod.SetTextColor(HelperMethods.GetColor(Resource.Color.primaryBlue, null));
            defaultPaymentMethod.SetTextSize(Android.Util.ComplexUnitType.Dip, 15);
            defaultPaymentMethodDetails.Visibility = ViewStates.Gone;
            // Removing the handler before adding it keeps exactly one subscription, even though
            // this can run on every resume.
            defaultPaymentMethod.Click -= OnSelectPaymentMethodClick;
            defaultPaymentMethod.Click += OnSelectPaymentMethodClick;
            paypalContainer.Visibility = ViewStates.Gone;
            masterPassContainer.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The Activity check skips the navigation when the fragment is detached or its host is
        /// closing.
        /// </summary>
        void OnSelectPaymentMethodClick(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                Intent intent = new Intent(this.Activity, typeof(MyStoreActivity));
                intent.PutExtra("MyStoreOption", "Payment Methods");
                intent.PutExtra("paymentViewType", JsonHelper.Serialize(PaymentViewType.FromDPSettings));
                // The request is started from the activity, so the activity's OnActivityResult
                // receives the result with FDConstants.MYSTOREACTIVITY.
                Activity.StartActivityForResult(intent, FDConstants.MYSTOREACTIVITY);
                Activity.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_slide_out_bottom);
            }
        }

        void OnAutoRenewalLearnMoreClick(object sender, EventArgs e)
        {
            FormsHelperMethods.FormsHelper.LearnMoreAutoRenewal();
        }

        void OnRecentDeliveryPassInvoiceClick(object sender, EventArgs e)
        {
            // Opens the receipt for the order that bought the pass, using the id stored when the
            // view was built or last resumed.
            FormsHelperMethods.FormsHelper.ViewReceipt(deliveryPassInfo.OriginalOrderId, false, "");
        }

        void OnDeliveryPassLearnMoreClick(object sender, EventArgs e)
        {
            FormsHelperMethods.FormsHelper.LearnMoreDP();
        }

        /// <summary>
        /// Sends the switch's current state to the server. The renewal line is rewritten only if
        /// the response has no errors. On an error the switch keeps its new position and the text
        /// stays as it was.
        /// </summary>
        async void OnAutoRenewalCheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            var res = await FdApiClient.Instance.GetResponse<SetDeliveryPassAutoRenewResponse>(new SetDeliveryPassAutoRenewRequest { AutoRenewFlag = autoRenewal.Checked });
            if (!res.HasErrors)
            {
                if (autoRenewal.Checked)
                {
                        GetRenewalExpText(Resources.GetString(Resource.String.plan_renewal), planRenewalDate);
                }
                else
                {
                        GetRenewalExpText(Resources.GetString(Resource.String.plan_expiration), planExpDate);
                }
            }
        }
        /// <summary>
        /// Builds "&lt;label&gt; &lt;date&gt;." and makes only the date bold.
        /// </summary>
        void GetRenewalExpText(string renewalOrExp, string date)
        {
            planRenewalOrExpiry = renewalOrExp + " " + date + ".";
            planRenewalExpBoldDate = new SpannableString(planRenewalOrExpiry);
            // The bold range starts after the label and the space and stops before the period.
            // With a 9-character label and a 10-character date, the text is 21 characters long and
            // the span is 10 to 20, which is exactly the date.
            planRenewalExpBoldDate.SetSpan(new Android.Text.Style.StyleSpan(Android.Graphics.TypefaceStyle.Bold), renewalOrExp.Length + 1, planRenewalOrExpiry.Length - 1, SpanTypes.ExclusiveExclusive);
            planRenewal.MovementMethod = LinkMovementMethod.Instance;
            planRenewal.TextFormatted = planRenewalExpBoldDate;
        }

    }
    /// <summary>
    /// A clickable text span that calls the Click delegate and is drawn in the given color without
    /// an underline.
    /// </summary>
    class ClickablePhoneNo : ClickableSpan
    {
        public Action<View> Click;
        public Color color;

        public ClickablePhoneNo(Color color)
        {
            this.color = color;
        }

        public override void OnClick(View widget)
        {
            // If no Click delegate is assigned, a tap does nothing.
            if (Click != null)
                Click(widget);
        }

        public override void UpdateDrawState(Android.Text.TextPaint ds)
        {
            base.UpdateDrawState(ds);
            // The base class underlines and colors the span like a link; these two lines replace
            // that with no underline and the chosen color.
            ds.UnderlineText = false;
            ds.Color = this.color;
        }
    }
}
