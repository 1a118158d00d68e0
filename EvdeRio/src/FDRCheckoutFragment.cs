/*
 * Runs the checkout summary screen, where the user reviews delivery date, address, payment and
 * tip, then places, modifies or cancels an order. Each selector click records the chosen option in
 * selectedOption and opens CheckoutActivity for it. OnActivityResult reads that value to decide
 * between reloading the whole summary and refreshing the selected values. On every resume the
 * fragment logs analytics for the step the user just returned from, and rebuilds the Mastercard
 * checkout button from a fresh payment-service response kept in mpresponse. PlaceOrder submits the
 * order and sends the response to one of several places: an age, address or timeslot dialog, an
 * alert, the failed-payment or availability screens, or the order-complete page.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Com.Mastercard.Commerce;
using Talvador.Core;
using BELLERIA.Data;
using SharedForms.Interfaces;





#endregion

namespace EvdeRio
{
    /// <summary>
    /// Implements IonCancelOrderClick only to forward cancel requests to the host activity, and
    /// ICheckoutCallback to supply the Mastercard SDK with a checkout request.
    /// </summary>
    public class FDRCheckoutFragment : BaseCheckoutFragment, IonCancelOrderClick, ICheckoutCallback
    {
        /// <summary>
        /// The host activity, cast in OnAttach; OnCancelOrderClick depends on it being set.
        /// </summary>
        private IonCancelOrderClick ionCancelOrderClick;
        /// <summary>
        /// Static, so it is shared by all instances and keeps the activity passed to the last
        /// constructor. InitializeMasterpass uses the fragment's current activity instead.
        /// </summary>
        static AppCompatActivity mContext;
        /// <summary>
        /// Static result of the older Masterpass checkout call, passed to FDRMasterPassFragment;
        /// shared by all instances of this fragment.
        /// </summary>
        static MasterPassCheckoutResponse _checkoutResponse;
        /// <summary>
        /// The visited flags make each analytics step fire at most once for this fragment instance;
        /// the navigating flags are set by the selector clicks and are never cleared.
        /// </summary>
        bool visitedAddressSelectionView;
        bool visitedTimeSlotSelectionView;
        bool visitedPaymentSelectionView;
        bool navigatingFromAddressSelectionView;
        bool navigatingFromTimeSlotSelectionView;
        bool navigationfromPaymentSelectionView;
        /// <summary>
        /// Holds the last submit or modify result; ShowOrderCompleteFragment reads it, and
        /// OnDestroyView clears it.
        /// </summary>
        private SubmitOrderResponse response = new SubmitOrderResponse();
        /// <summary>
        /// Set to "Checkout" or "Modify" by PlaceOrder and passed on to the order-complete page.
        /// </summary>
        private string orderType = "";

        public FDRCheckoutFragment()
        {
        }

        /// <summary>
        /// addressId and source are accepted but not stored; only containerId (through the base)
        /// and the activity are kept.
        /// </summary>
        public FDRCheckoutFragment(AppCompatActivity context,int containerId, string addressId, string source)
            : base(containerId)
        {
            mContext = context;
        }

        /// <summary>
        /// MasterPassCheckoutData is started without being awaited, so the resume finishes before
        /// the payment response arrives; the button appears later.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            AnalyticsService.PageView("CHECKOUT:Step 2", "checkout");
            TrackCheckoutStepsIfNeeded();
            MasterPassCheckoutData();
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            // Throws InvalidCastException if the host activity does not implement
            // IonCancelOrderClick, so every host must implement it.
            ionCancelOrderClick = (IonCancelOrderClick)Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);

            // The three selector handlers below each set selectedOption before navigating, because
            // OnActivityResult uses it to choose how to refresh, and each sets its navigating flag
            // for TrackCheckoutStepsIfNeeded.
            deliverySelector.Click += (sender, e) =>
                                             {
                                                 selectedOption = Resource.String.fdr_deliveryDateLabel;
                                                 navigatingFromTimeSlotSelectionView = true;
                                                 GoToCheckout(Resource.String.fdr_deliveryDateLabel);
                                             };

            addressSelector.Click += (sender, e) =>
                                         {
                                             selectedOption = Resource.String.fdr_deliveryaddress_label;                                            
                                             navigatingFromAddressSelectionView = true;
                                             GoToCheckout(Resource.String.fdr_deliveryaddress_label);
                                         };
            paymentSelector.Click += (sender, e) =>
                                         {
                                             selectedOption = Resource.String.fdr_paymentMethodLabel;
                                             navigationfromPaymentSelectionView = true;
                                             GoToCheckout(Resource.String.fdr_paymentMethodLabel);
                                         };

            // The tip selector sets no navigating flag, so returning from it records no analytics
            // step.
            fdrTipSelector.Click += (sender, e) =>
                                         {
                                             selectedOption = Resource.String.fdr_deliverySpendLabel;
                                             GoToCheckout(Resource.String.fdr_deliverySpendLabel);
                                         };

            // In normal checkout only continueButton submits; in modify mode the cancel and submit
            // buttons are restyled and wired to Cancel and Modify instead.
            if (!OrderService.Instance.InModifyMode)
            {
                continueButton.Click += (sender, e) => PlaceOrder(PlaceOrderType.Checkout);
            }
            else
            {
                cancelModifyButton.SetBackgroundResource(Resource.Drawable.ModifyOrder_CancelBtn_Background);
                cancelModifyButton.SetTextColor(HelperMethods.GetColor(Resource.Color.ModifyOrder_CancelBtn_Color, null));
                submitModifyButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.ModifyOrder_SubmitBtn_BGColor, Activity));
                cancelModifyButton.Click += (sender, e) => PlaceOrder(PlaceOrderType.Cancel);
                submitModifyButton.Click += (sender, e) => PlaceOrder(PlaceOrderType.Modify);
            }

            payPalOption.Click += SetPayPalPaymentOption;
            masterPassOption.Click += SetMasterpassPaymentOption;
            // purchasePlan places a normal checkout, the same as continueButton.
            purchasePlan.Click += (sender, e) => PlaceOrder(PlaceOrderType.Checkout);
            cancel.Click +=Cancel_Click;
            return v;
        }

        /// <summary>
        /// Fetches the Mastercard checkout configuration and, when it is enabled, replaces the
        /// older Masterpass layout with the SDK's checkout button; when the response reports
        /// errors, an alert is shown instead.
        /// </summary>
        public async Task MasterPassCheckoutData()
        {
            try
            {
                // If the call throws, mpresponse is not reassigned and keeps whatever value it
                // held before, which the checks below then use.
                mpresponse = await PaymentService.Instance.MasterPassCheckoutV7();
            }
            catch(System.Exception ex)
            {                
                Log.Exception(ex);
            }
            if (mpresponse != null)
            {
                if (mpresponse.HasErrors)
                {
                    AlertHelper.ShowAlert(mpresponse.ErrorString);
                }
                else if (mpresponse.SrcEnabled) {
                    
                    // The SDK is initialized before GetCheckoutButton is requested below, which
                    // depends on this order.
                    SetupMassterPassV7();
                    paywithMasterPassLayout.Visibility = Android.Views.ViewStates.Gone;
                    paywithMasterPassV7Layout.Visibility = Android.Views.ViewStates.Visible;
                    // Mastercard SDK checkout button
                    
                    var checkoutButton =
                     Com.Mastercard.Commerce.CommerceWebSdk.Instance.GetCheckoutButton(this);
                    //To Align with the other payment option button width
                    checkoutButton.SetPadding(0, 0, 0, 0);
                    checkoutButton.SetAdjustViewBounds(true);
                    // OnResume runs this on every resume, so any previous button is removed first;
                    // otherwise the layout would collect one more button on each return.
                    if (paywithMasterPassV7Layout.ChildCount > 0)
                    {
                        paywithMasterPassV7Layout.RemoveAllViews();
                    }
                    paywithMasterPassV7Layout.AddView(checkoutButton);
                }
            }
            
        }

        #region MasterPass_v7

        /// <summary>
        /// Configures the Mastercard commerce SDK with the US locale, the merchant checkout id from
        /// mpresponse and four accepted card networks (Visa, Mastercard, Amex, Discover).
        /// </summary>
        public void SetupMassterPassV7()
        {

            var locale = Java.Util.Locale.Us;
            var merchantCheckoutId = mpresponse.MerchantCheckoutId;
            var srcDpaId = "https://src.mastercard.com/srci/";
            var acceptedCardNetworks = new List<CardType>();
            acceptedCardNetworks.Add(CardType.Visa);
            acceptedCardNetworks.Add(CardType.Master);
            acceptedCardNetworks.Add(CardType.Amex);
            acceptedCardNetworks.Add(CardType.Discover);
            var config = new CommerceConfig(locale,
                    merchantCheckoutId, srcDpaId, acceptedCardNetworks);



            // Uses the fragment's current Activity rather than the static mContext.
            CommerceWebSdk.Instance.Initialize(Activity, config);

        }


        /// <summary>
        /// ICheckoutCallback member; builds and starts an SDK checkout only when mpresponse has
        /// both an amount and a cart id, and otherwise does nothing.
        /// </summary>
        public void GetCheckoutRequest(
     ICheckoutCallbackCheckoutRequestListener p0)
        {
            if (!string.IsNullOrEmpty(mpresponse?.Amount))
            {
                if (!string.IsNullOrEmpty(mpresponse?.CartId))
                {

                    string cartId = mpresponse.CartId;

                    // Parsed with the invariant culture, so the amount string must use a dot as
                    // its decimal separator, e.g. "12.50" becomes 12.5.
                    double amount = System.Convert.ToDouble(mpresponse.Amount, System.Globalization.CultureInfo.InvariantCulture);
                    // A zero or negative total is raised to 0.01, so "0.00" produces a checkout
                    // request of 0.01.
                    if (amount <= 0)
                        amount = 0.01;
                    // The request is always in USD and asks the SDK to leave out the shipping
                    // address.
                    var checkoutRequest = new CheckoutRequest.Builder().CartId(cartId).Amount(amount)
                                       .Currency("USD")
                                       .SuppressShippingAddress(true).
                                       Build();
                    CommerceWebSdk.Instance.Checkout(checkoutRequest);
                }

            }
        }

        #endregion

        /// <summary>
        /// Records at most one checkout step per call, checking address, then time slot, then
        /// payment. Example: after an address visit, the first resume records AddressConfirmation;
        /// a later resume after a time-slot visit records DeliveryDate.
        /// </summary>
        public void TrackCheckoutStepsIfNeeded()
        {
           
                // Navigating back to this fragment from Address Selection fragment
                if (!visitedAddressSelectionView && navigatingFromAddressSelectionView)
                {
                    visitedAddressSelectionView = true;

                    AnalyticsService.TrackCheckoutStep(CheckoutStep.AddressConfirmation);
                    return;
                }

                // Navigating back to the fragment from Time Slot Selection fragment
                if (!visitedTimeSlotSelectionView && navigatingFromTimeSlotSelectionView)
                {
                    visitedTimeSlotSelectionView = true;
                    AnalyticsService.TrackCheckoutStep(CheckoutStep.DeliveryDate);
                    return;
                }

                // Navigating back to the fragment from Payment Selection fragment
                if (!visitedPaymentSelectionView && navigationfromPaymentSelectionView)
                {
                    visitedPaymentSelectionView = true;
                    AnalyticsService.TrackCheckoutStep(CheckoutStep.PaymentType);
                    return;
                }
            
        }

        #region Entry Point For Alert

        /// <summary>
        /// Shows progress and starts the PayPal flow on the host activity; the selected values are
        /// refreshed when the helper raises OnPayPalAction.
        /// </summary>
        private void SetPayPalPaymentOption(object sender, System.EventArgs e)
        {
            if (checkoutProgress != null)
                checkoutProgress.Visibility = Android.Views.ViewStates.Visible;
            // The handler is removed before it is added, so it is registered at most once.
            PayPalHelperAndroid.Instance.OnPayPalAction -= OnPayPalActionHandler;
            PayPalHelperAndroid.Instance.OnPayPalAction += OnPayPalActionHandler;
            PayPalHelperAndroid.Instance.SetPayPalPaymentOption((AppCompatActivity)Activity);
        }

        private void OnPayPalActionHandler()
        {
            SetSelectedValues();
        }

        private void SetMasterpassPaymentOption(object sender, System.EventArgs e)
        {
            if (checkoutProgress != null)
                checkoutProgress.Visibility = Android.Views.ViewStates.Visible;
            // The Payment passed back is ignored; the callback only refreshes the displayed
            // selections.
            InitializeMasterpass((payment) =>
            {
                SetSelectedValues();
            });
            
        }

        /// <summary>
        /// Requests an older-style Masterpass checkout, hides the progress indicator, and on
        /// success opens FDRMasterPassFragment over home_rootlayout with a back-stack entry.
        /// </summary>
        private async void InitializeMasterpass(System.Action<Payment> updateCallback)
        {
            try
            {
                // On an exception _checkoutResponse keeps its earlier static value, which may come
                // from a previous call.
                _checkoutResponse = await PaymentService.Instance.MasterPassCheckout();
            }
            catch(System.Exception ex)
            {
                Log.Exception(ex);
            }
            if (checkoutProgress != null && checkoutProgress.Visibility == Android.Views.ViewStates.Visible)
                checkoutProgress.Visibility = Android.Views.ViewStates.Gone;
            if (_checkoutResponse != null)
            {
                if (_checkoutResponse.HasErrors)
                {
                    AlertHelper.ShowAlert(_checkoutResponse.ErrorString);
                }
                else
                {
                    var fragment = new FDRMasterPassFragment(_checkoutResponse, updateCallback);
                    // Activity may be null if the fragment detached during the await; in that case
                    // no navigation happens.
                    Activity?.SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.home_rootlayout, fragment).AddToBackStack(null).Commit();
                }
            }
        }

        #endregion

        /// <summary>
        /// Passes the option's string resource id as "CheckoutOption" so CheckoutActivity knows
        /// which section to open; 0 is the default.
        /// </summary>
        public void GoToCheckout(int checkoutOption = 0)
        {
            var intent = new Android.Content.Intent(Activity, typeof(CheckoutActivity));
            intent.PutExtra("CheckoutOption", checkoutOption);
            StartActivityForResult(intent, CHECKOUT_DATA_UPDATED);
        }

        /// <summary>
        /// resultCode is not checked, so the summary refreshes whether the user saved or backed
        /// out.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == CHECKOUT_DATA_UPDATED)
            {
                // Date, address and tip changes reload the whole summary through FillCheckout;
                // payment, or any other option, only refreshes the selected values.
                if (selectedOption == Resource.String.fdr_deliveryDateLabel || selectedOption == Resource.String.fdr_deliveryaddress_label || selectedOption == Resource.String.fdr_deliverySpendLabel)
                {
                    FillCheckout();
                }
                else
                {
                    SetSelectedValues();
                }
            }
        }

        /// <summary>
        /// Submits, modifies or cancels the order, then sends the response to the right follow-up
        /// UI. The action buttons are disabled first so a second tap can't submit twice while the
        /// request runs.
        /// </summary>
        private async void PlaceOrder(PlaceOrderType type)
        {
            if (continueButton != null)
                continueButton.Enabled = false;
            if (submitModifyButton != null)
                submitModifyButton.Enabled = false;
            // Cancel skips the missing-field check; Checkout and Modify stop here, with the
            // buttons re-enabled, if a required field is missing.
            if (type != PlaceOrderType.Cancel)
            {
                if (AlertUserOnMissingFields())
                {
                    if (continueButton != null)
                        continueButton.Enabled = true;
                    if (submitModifyButton != null)
                        submitModifyButton.Enabled = true;
                    return;
                }
            }
            switch (type)
            {
                case PlaceOrderType.Cancel:
                    OnCancelOrderClick();
                    AnalyticsService.TrackModifyOrderCancelClick("checkout cancel changes");
                    return;

                case PlaceOrderType.Checkout:
                    orderType = "Checkout";
                    // The field response is overwritten here; ShowOrderCompleteFragment later
                    // reads it.
                    response = await OrderService.Instance.SubmitOrder(awaitOrderDetails: true, isDelPassCart: CartService.Instance.IsDeliveryPassCart);
                    break;

                case PlaceOrderType.Modify:
                    orderType = "Modify";
                    response = await OrderService.Instance.OrderModifySubmit(true);
                    break;
            }

            // Started without being awaited, whatever the outcome of the submission.
            ShowPaperlessAlertIfNeeded();

            AlcoholFragment alcoholFragment = null;

            if (checkoutProgress != null)
                checkoutProgress.Visibility = Android.Views.ViewStates.Gone;
            if (continueButton != null)
                continueButton.Enabled = true;
            if (submitModifyButton != null)
                submitModifyButton.Enabled = true;

            // When the UI can't be shown (no activity, app in background, activity finishing) or
            // there is no response, only background updates happen. A fully successful order still
            // clears a Masterpass payment and refreshes the cart, plus order history unless the
            // cart was DeliveryPass-only.
            if (Activity == null || !BaseActivity.isAppInForeGround || Activity.IsFinishing || response == null)
            {
                if (response != null && !response.UnverifiedAge && !response.InvalidAddress && !response.InvalidTimeslot
                    && !response.Errors.ContainsKey(ApiErrors.InvalidReservation)
                    && !response.Errors.ContainsKey(ApiErrors.CreditCardFailedUponCheckout)
                    && !response.ATPError && !response.HasErrors)
                {
                    bool dpOnly = response.OrderDetails?.CartDetail?.DeliveryPassCartOnly == true;
                    if (!dpOnly && PaymentService.Instance.CurrentPayment.IsMasterPass)
                        PaymentService.Instance.CurrentPayment = null;
                    CartService.Instance.GetCartDetailCached(true);
                    if (!dpOnly)
                        OrderService.Instance.GetOrderHistory(true);
                }
                return;
            }
            // The next three branches each build an AlcoholFragment dialog, shown at the end of
            // the method. On retry it calls PlaceOrder again with the same type; without retry it
            // opens the matching checkout section.
            if (response.UnverifiedAge)
            {
                alcoholFragment = new AlcoholFragment(AlcoholMode.AgeVerify, Activity);
                alcoholFragment.alcoholActionComplete += (retry) =>
                {
                    // Age verification reloads the summary before any retry, so the new submission
                    // sees the updated data.
                    FillCheckout();
                    if (retry)
                    {
                        PlaceOrder(type);
                    }
                };
            }
            else if (response.InvalidAddress)
            {
                alcoholFragment = new AlcoholFragment(AlcoholMode.Address, Activity);
                alcoholFragment.alcoholActionComplete += (retry) =>
                {
                    if (retry)
                    { PlaceOrder(type); }
                    else
                    { GoToCheckout(Resource.String.fdr_deliveryaddress_label); }
                };
            }
            else if (response.InvalidTimeslot)
            {
                alcoholFragment = new AlcoholFragment(AlcoholMode.Timeslot, Activity);
                alcoholFragment.alcoholActionComplete += (retry) =>
                {
                    if (retry)
                    { PlaceOrder(type); }
                    else
                    { GoToCheckout(Resource.String.fdr_deliveryDateLabel); }
                };
            }
            else
            {
                // An expired reservation clears the text of the delivery selector's second child
                // and shows an alert worded for the current mode, e.g. "Pickup Time Expired" when
                // pickup is selected.
                if (response.Errors.ContainsKey(ApiErrors.InvalidReservation))
                {
                    //Getting the Spinner ChildAt(1) to ClearText.
                    var deliveryDateSelector = (TextView)((ViewGroup)deliverySelector)?.GetChildAt(1);
                    if (deliveryDateSelector != null)
                    {
                        deliveryDateSelector.Text = "";
                    }
                    AlertHelper.ShowAlert(string.Format("{0} Time Expired", BELLERIA.Data.AddressService.PickupIsSelected ? "Pickup" : "Delivery"),
                        string.Format("The {0} timeslot you selected is no longer available.", BELLERIA.Data.AddressService.PickupIsSelected ? "pickup" : "delivery"));
                }
                else if (response.Errors.ContainsKey(ApiErrors.CreditCardFailedUponCheckout))
                {
                    // A card failure reopens the payment section of CheckoutActivity with the
                    // FailedPayment view type, passed as JSON.
                    if (BaseActivity.isAppInForeGround && !Activity.IsFinishing)
                    {
                        var intent = new Android.Content.Intent(Activity, typeof(CheckoutActivity));
                        intent.PutExtra("CheckoutOption", Resource.String.fdr_paymentMethodLabel);
                        intent.PutExtra("paymentViewType", JsonHelper.Serialize(PaymentViewType.FailedPayment));
                        Activity?.StartActivityForResult(intent, CHECKOUT_DATA_UPDATED);
                        Activity?.OverridePendingTransition(Resource.Animation.pull_in_from_right, Resource.Animation.fade_out);
                    }

                }
                else if (response.ATPError)
                {
                    // Availability errors merge the replaceable and non-replaceable lines. With
                    // none, a generic response alert is shown; otherwise ATPActivity receives the
                    // serialized unavailability data.
                    var relpaceableLineList = new System.Collections.Generic.List<BELLERIA.Data.ReplaceLineItem>();
                    relpaceableLineList.AddRange(response.UnavaialabilityData.Unavailability.ReplaceableLines);
                    relpaceableLineList.AddRange(response.UnavaialabilityData.Unavailability.NonReplaceableLines);
                    if (!relpaceableLineList.Any())
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                    }
                    else
                    {
                        if (BaseActivity.isAppInForeGround && !Activity.IsFinishing)
                        {
                            var intent = new Android.Content.Intent(Activity, typeof(ATPActivity));
                            intent.PutExtra("unavailabilityData", JsonHelper.Serialize(response.UnavaialabilityData));
                            Activity?.StartActivity(intent);
                            Activity?.OverridePendingTransition(Resource.Animation.pull_in_from_right, Resource.Animation.fade_out);
                        }
                    }
                }
                else if (response.HasErrors)
                    FdAlertHelper.ShowResponseAlert(response);
                else
                {
                    
                    // DeliveryPass-only orders refresh only the cart. Other orders also clear a
                    // Masterpass payment and refresh order history.
                    if (response.OrderDetails != null && response.OrderDetails.CartDetail != null && response.OrderDetails.CartDetail.DeliveryPassCartOnly)
                    {
                        if (BaseActivity.isAppInForeGround && Activity != null && !Activity.IsFinishing)
                        {
                            continueButton?.AnnounceForAccessibility("DP Order Placed");
                            FormsHelperMethods.FormsHelper.ShowOrderCompletePage(response.OrderDetails,orderType);
                        }
                        CartService.Instance.GetCartDetailCached(true);
                    }
                    else
                    {
                        if (PaymentService.Instance.CurrentPayment.IsMasterPass)
                            PaymentService.Instance.CurrentPayment = null;
                        if (BaseActivity.isAppInForeGround && Activity != null && !Activity.IsFinishing)
                        {
                            continueButton?.AnnounceForAccessibility("Order Placed");
                            FormsHelperMethods.FormsHelper.ShowOrderCompletePage(response.OrderDetails,orderType);
                        }
                        CartService.Instance.GetCartDetailCached(true);
                        OrderService.Instance.GetOrderHistory(true);
                    }
                }
            }
            // Set only by the age, address and timeslot branches; shown as a dialog on the
            // activity's fragment manager.
            if (alcoholFragment != null)
            {
                alcoholFragment.ShowsDialog = true;
                alcoholFragment.Show(Activity?.SupportFragmentManager, "alcoholFragment");
            }
        }

        /// <summary>
        /// Replaces containerId with the order-complete page built from the response field, so it
        /// must run after a submission and before OnDestroyView clears that field.
        /// </summary>
        public void ShowOrderCompleteFragment()
        {
            OrderCompleteFragment orderCompleteFragment = new OrderCompleteFragment(response.OrderDetails, System.Convert.ToInt64(response.OrderNumber), Resource.Id.home_rootlayout, false);
            orderCompleteFragment.orderType = this.orderType;
            Activity.SupportFragmentManager
                .BeginTransaction().SetCustomAnimations(Resource.Animation.pull_in_from_right
                    , Resource.Animation.pull_out_to_left, Resource.Animation.pull_in_from_right,
                    Resource.Animation.pull_out_to_left).Replace(containerId, orderCompleteFragment).Commit();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Unsubscribes from the PayPal helper's event so it stops calling into this fragment
            // after its view is gone.
            PayPalHelperAndroid.Instance.OnPayPalAction -= OnPayPalActionHandler;
            // Clear Data to Free some Memory
            if (response != null)
            {
                response = null;
            }
        }

        /// <summary>
        /// Uses a cache file as a three-state flag. If the file is missing, nothing happens. "N"
        /// shows the paperless notice and then saves the preference; "Resend" saves it without the
        /// notice. Success writes "Y", which stops further action; failure writes "Resend", so the
        /// next order retries quietly.
        /// </summary>
        public async void ShowPaperlessAlertIfNeeded()
        {
            if (!FileHelper.FileExists(System.IO.Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert")))
                return;

            string hasSeenGoGreenAlert = FileHelper.ReadFile(System.IO.Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"));
            const string RESEND = "Resend";
            if (hasSeenGoGreenAlert == "N")
            {
                var MessageTitle = "Hey, we've gone paperless!";
                string msg = "We’re now 100% paperless on all orders. Your statement was sent to the email address we have on file. All receipts and invoices can be found in Your Orders section.";
                AlertHelper.ShowAlert(MessageTitle, msg, "OK");
            }
            if (hasSeenGoGreenAlert == "N" || hasSeenGoGreenAlert == RESEND)
            {
                // This local response holds the preference call's result and hides the order
                // response field inside this method.
                var response = await AccountService.Instance.SetMobileGoGreenPreferences(true);
                if (response.Success)
                    FileHelper.WriteAllBytes(System.IO.Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), "Y");
                else
                    FileHelper.WriteAllBytes(System.IO.Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), RESEND);
            }
        }

        /// <summary>
        /// Forwards to the host activity assigned in OnAttach.
        /// </summary>
        public void OnCancelOrderClick()
        {
            ionCancelOrderClick.OnCancelOrderClick();
        }

        /// <summary>
        /// Closes the whole host activity, not just this fragment.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            Activity.Finish();
        }
    }
}
