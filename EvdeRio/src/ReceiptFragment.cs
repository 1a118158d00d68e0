/*
 * Shows the receipt for one order: the items, the delivery and payment details, and a button to
 * cancel the order. The fragment is built either from an Order, whose details LoadOrder fetches,
 * or from an OrderDetail that is ready to use. OnCreateView inflates the layout and wires the
 * cancel button, then starts LoadOrder without awaiting it. LoadOrder stores the progress bar and
 * the fetched detail in fields, and CancelOrder_Click later reads both. A cancel that succeeds
 * closes the host activity.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using String = System.String;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    public class ReceiptFragment : Fragment
    {
        /// <summary>
        /// The source for every label, the cancel rules and the cart adapter. It is either passed
        /// in or filled by LoadOrder from the order field.
        /// </summary>
        OrderDetail orderDetail;
        /// <summary>
        /// Read only when orderDetail is null, to fetch the details by its Id.
        /// </summary>
        Order order;
        ExpandableListView cartList;
        ProgressBar receiptProgressbar;
        IMenu menu;
        Button cancelOrder;
        bool fromHolder = false;
        OrderHistoryAdapter.OrderViewHolder orderViewHolder;
        Toolbar toolbar;
        ImageView toolbarLogo;
        bool isCalledFromOrderHistory;
        bool isOrderConfirmation;
        string toolbarTitleAfterDismiss = "";
        bool showLogoAfterDismiss;
        public bool isCallFromForms = false;
        /// <summary>
        /// Leaves both order fields null. LoadOrder then hits a null orderDetail, its outer catch
        /// runs, and the "Could not retrieve order details" alert is shown.
        /// </summary>
        public ReceiptFragment()
        {
        }
        /// <summary>
        /// The details are fetched later in LoadOrder, and the progress bar shows while that runs.
        /// </summary>
        public ReceiptFragment(Order order)
        {
            this.order = order;
        }

        /// <summary>
        /// When isOrderConfirmation is true and BusinessPlatform.IsFDR holds, the cancel button
        /// shows whatever the order status is.
        /// </summary>
        public ReceiptFragment(OrderDetail orderDetail, bool isOrderConfirmation = false, bool isCallFromForms = false, bool showLogoAfterDismiss = false, string toolbarTitleAfterDismiss = "")
        {
            this.orderDetail = orderDetail;
            this.isOrderConfirmation = isOrderConfirmation;
            this.isCallFromForms = isCallFromForms;
            this.showLogoAfterDismiss = showLogoAfterDismiss;
            this.toolbarTitleAfterDismiss = toolbarTitleAfterDismiss;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The header is added to the expandable list here, before LoadOrder calls SetAdapter.
        /// LoadOrder is async void, so this view is returned while a detail fetch may still be
        /// running.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.receipt, container, false);
            cartList = view.FindViewById<ExpandableListView>(Resource.Id.lv_cart_expandable);
            View header = inflater.Inflate(Resource.Layout.receipt_header, null);
            cancelOrder = view.FindViewById<Button>(Resource.Id.cancel_order);
            cancelOrder.Click += CancelOrder_Click;
            cartList.AddHeaderView(header);
            LoadOrder(view);
            return view;
        }

        /// <summary>
        /// Asks the user to confirm, then calls the cancel service. After a success it hides the
        /// button and, once the final alert is dismissed, closes the activity. It relies on
        /// LoadOrder having set receiptProgressbar and orderDetail.
        /// </summary>
        async void CancelOrder_Click(object sender, EventArgs e)
        {
            string answer = await AlertHelper.ShowAlert("You're canceling?", "It's OK--stuff comes up.", "Nevermind", "Cancel Order").ClickedButtonTask;
            // The result is the label of the button that was tapped, so only the exact "Cancel
            // Order" label goes on with the cancel.
            if (answer != "Cancel Order")
                return;
            receiptProgressbar.Visibility = ViewStates.Visible;

            var errors = await OrderService.Instance.CancelOrder(orderDetail.OrderNumber);
            if (errors.HasErrors)
            {
                // On failure the button stays visible so the user can try again later.
                receiptProgressbar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Your order can't be canceled because it's still making its way to us through the interwebs", "If you realllllly need to cancel, check back again in a few moments or chat with our sidekicks.");
                return;
            }
            // Hiding the button after a successful cancel stops a second request for the same
            // order.
            cancelOrder.Visibility = ViewStates.Gone;
            receiptProgressbar.Visibility = ViewStates.Gone;

            AnalyticsService.OrderCancelled(orderDetail);
            var orderCanceledAnswer = await AlertHelper.ShowAlert("", "Your order has been canceled. Sad face.", "OK").ClickedButtonTask;
            // The fragment may have been detached, or the activity may be closing, while the alert
            // was open. So Activity is checked before Finish.
            if(orderCanceledAnswer == "OK" && Activity != null && !Activity.IsFinishing)
            {
                Activity.Finish();
                // Called right after Finish so the closing activity uses the left-to-right slide
                // animations.
                Activity.OverridePendingTransition(Resource.Animation.enter_from_left, Resource.Animation.exit_to_right);
            }
        }

        /// <summary>
        /// Shows the wine subtotal and wine tax footer only when a cart line item is in the "FD
        /// WINES" group. Otherwise it hides both the footer and the tax row.
        /// </summary>
        void SetWineFooter(View view)
        {
            try
            {
                var wineInfoView = view.FindViewById(Resource.Id.wine_footer_layout);
                var wineWarningRow = view.FindViewById(Resource.Id.wine_warning_row);
                // The warning row is hidden in both cases.
                wineWarningRow.Visibility = ViewStates.Gone;
                TextView wineTotal = (TextView)view.FindViewById(Resource.Id.wine_total_value);
                TextView wineTax = (TextView)view.FindViewById(Resource.Id.wine_tax_value);
                View wineTaxContainer = view.FindViewById(Resource.Id.wine_tax_container);
                if (orderDetail.CartDetail.GetAllLineItems().Exists(c => c.GroupName == "FD WINES"))
                {
                    CartSummaryViewModel model = new CartSummaryViewModel(orderDetail.CartDetail);
                    wineTaxContainer.Visibility = ViewStates.Visible;
                    // Decimal Math.Round uses banker's rounding by default, so 12.345 becomes
                    // 12.34 and 12.355 becomes 12.36. "{0:C}" then formats the value in the
                    // current culture's currency.
                    wineTotal.Text = string.Format("{0:C}", Math.Round(Convert.ToDecimal(model.WineSubtotal), 2));
                    wineTax.Text = string.Format("{0:C}", Math.Round(Convert.ToDecimal(model.WineTax), 2));
                    wineInfoView.Visibility = ViewStates.Visible;

                }
                else
                {
                    wineTaxContainer.Visibility = ViewStates.Gone;
                    wineInfoView.Visibility = ViewStates.Gone;

                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }


        public override void OnResume()
        {
            base.OnResume();
            // The toolbar is looked up on each resume, because the activity owns it rather than
            // this fragment's view.
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
        }
        /// <summary>
        /// Fills the whole receipt from orderDetail and fetches the details first if only an Order
        /// was given. Any exception is logged, hides the progress bar and shows a generic alert.
        /// </summary>
        async void LoadOrder(View view)
        {
            try
            {

                // Stored in a field because CancelOrder_Click shows and hides this same bar.
                receiptProgressbar = view.FindViewById<ProgressBar>(Resource.Id.receipt_progressBar);
                if (orderDetail == null && order != null)
                {
                    receiptProgressbar.Visibility = ViewStates.Visible;
                    orderDetail = await OrderService.Instance.GetOrderDetails(order.Id);
                    receiptProgressbar.Visibility = ViewStates.Gone;
                    // A null result from the service stops here. The labels keep their layout
                    // defaults and no adapter is set.
                    if (orderDetail == null)
                    {
                        AlertHelper.ShowAlert("Could not retrieve order details");
                        return;
                    }
                }
                SetWineFooter(view);
                TextView deliveryDateText = view.FindViewById<TextView>(Resource.Id.receipt_delivery_date_text);
                TextView deliveryDate = view.FindViewById<TextView>(Resource.Id.receipt_delivery_date);
                TextView deliveryAddressText = view.FindViewById<TextView>(Resource.Id.receipt_delivery_address_text);
                TextView deliveryAddress = view.FindViewById<TextView>(Resource.Id.receipt_delivery_address);
                TextView deliveryInstructionsText = view.FindViewById<TextView>(Resource.Id.receipt_delivery_instruction_text);
                TextView deliveryInstructions = view.FindViewById<TextView>(Resource.Id.receipt_delivery_instruction);
                TextView paymentMethodText = view.FindViewById<TextView>(Resource.Id.receipt_payment_method_text);
                TextView paymentMethod = view.FindViewById<TextView>(Resource.Id.receipt_payment_method);
                ImageView payPalImage = view.FindViewById<ImageView>(Resource.Id.image_paypal_payment);
                payPalImage.Visibility = ViewStates.Gone;
                TextView contactNumberText = view.FindViewById<TextView>(Resource.Id.receipt_contact_number_text);
                TextView contactNumber = view.FindViewById<TextView>(Resource.Id.receipt_contact_number);
                TextView orderedOnText = view.FindViewById<TextView>(Resource.Id.receipt_ordered_on_text);
                TextView orderNumber = view.FindViewById<TextView>(Resource.Id.receipt_order_number);
                TextView orderStatusText = view.FindViewById<TextView>(Resource.Id.receipt_order_status_text);
                TextView orderStatus = view.FindViewById<TextView>(Resource.Id.receipt_order_status);

                deliveryDateText.Typeface = FontHelper.PrimaryTypeface;
                deliveryDate.Typeface = FontHelper.PrimaryTypeface;
                // Example: the long date string followed by a space and the time range, as in
                // "<long date> 10:00am - 12:00pm".
                deliveryDate.Text = orderDetail.ReservationDateTime.ToLongDateString() + " " + orderDetail.ReservationTimeRange;
                deliveryAddressText.Typeface = FontHelper.PrimaryTypeface;
                // DeliveryAddress is null-checked, so a missing address leaves these labels empty.
                // PaymentMethod and CartDetail are used without a check.
                deliveryAddressText.Text = orderDetail.DeliveryAddress?.FullName;
                deliveryAddress.Typeface = FontHelper.SecondaryTypeface;
                deliveryAddress.Text = orderDetail.DeliveryAddress?.ToAddressString();
                deliveryInstructionsText.Typeface = FontHelper.PrimaryTypeface;
                deliveryInstructions.Typeface = FontHelper.SecondaryTypeface;
                deliveryInstructions.Text = orderDetail.DeliveryAddress?.Instructions;
                paymentMethodText.Typeface = FontHelper.PrimaryTypeface;
                paymentMethodText.Text = orderDetail.PaymentMethod.CardTypeFormatted;
                paymentMethod.Typeface = FontHelper.SecondaryTypeface;
                paymentMethod.Text = orderDetail.PaymentMethod.FormattedFullPayment;
                
                if (orderDetail.PaymentMethod.IsPayPal)
                {
                    payPalImage.Visibility = ViewStates.Visible;
                }
                else if (orderDetail.PaymentMethod.IsMasterPass)
                {
                    paymentMethodText.Text = orderDetail.PaymentMethod.CardTypeFormatted;
                    paymentMethod.Text = orderDetail.PaymentMethod.FormattedActnumExpDate;
                }

                contactNumberText.Typeface = FontHelper.PrimaryTypeface;
                contactNumber.Typeface = FontHelper.SecondaryTypeface;
                contactNumber.Text = orderDetail.CartDetail.MobileNumber;
                orderedOnText.Typeface = FontHelper.PrimaryTypeface;
                orderNumber.Typeface = FontHelper.PrimaryTypeface;
                orderNumber.Text = Convert.ToString(orderDetail.OrderNumber);
                orderStatusText.Typeface = FontHelper.SecondaryTypeface;
                orderStatus.Typeface = FontHelper.SecondaryTypeface;
                orderStatus.Text = orderDetail.Status;


                // With IsFDR, the button shows unless the status is one of the five listed
                // strings. isOrderConfirmation overrides this, so a "Delivered" confirmation still
                // shows it. Otherwise the button shows when the order is Modifiable and not
                // "Canceled".
                if (BusinessPlatform.IsFDR)
                {
                    if ((orderDetail.Status != "Canceled" && orderDetail.Status != "Delivered" && orderDetail.Status != "En-route" && orderDetail.Status != "In process" && orderDetail.Status != "Pending Cancellation") || isOrderConfirmation)
                        cancelOrder.Visibility = ViewStates.Visible;
                    else
                        cancelOrder.Visibility = ViewStates.Gone;
                }
                else
                {
                    if (orderDetail.Modifiable && orderDetail.Status != "Canceled")
                        cancelOrder.Visibility = ViewStates.Visible;
                    else
                        cancelOrder.Visibility = ViewStates.Gone;
                }

                // Leaves room at the bottom of the list for the cancel button: 50 dp when it is
                // visible, 0 dp when it is hidden. ConvertDPToPixel turns that into pixels.
                LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(cartList.LayoutParameters);
                int marginBottom = HelperMethods.ConvertDPToPixel(Activity, cancelOrder.Visibility == ViewStates.Visible ? 50 : 0);
                param.BottomMargin = marginBottom;
                cartList.LayoutParameters = param;
                
                // Not every layout has the legend, so it is only filled when the view exists.
                var legendTxt = (TextView)(view.FindViewById(Resource.Id.payment_legend_text));
                if (legendTxt != null)
                {
                    legendTxt.Text = "ᵀ = TAXABLE ITEM\n₫ = STATE BOTTLE DEPOSIT\n❊ = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE";
                    // Screen readers read ContentDescription. It holds a plain-text version of the
                    // legend with ASCII markers.
                    legendTxt.ContentDescription = "T = TAXABLE ITEM\ndyet = STATE BOTTLE DEPOSIT\n* = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE"; 
                }
                var deliveryTimeContainer = view.FindViewById<RelativeLayout>(Resource.Id.delivery_time_container);
                var orderNumberContainer = view.FindViewById<RelativeLayout>(Resource.Id.order_number_container);
                var deliveryPassKeyTextView = (TextView)(view.FindViewById(Resource.Id.delPassKeyText));
                var ordTotalKeyTextView = (TextView)(view.FindViewById(Resource.Id.ordTotalKeyText));

                // A cart that holds only a DeliveryPass hides the delivery date, instructions,
                // status and order number. It also relabels the summary keys.
                if (orderDetail.CartDetail.DeliveryPassCartOnly)
                {
                    deliveryTimeContainer.Visibility = ViewStates.Gone;
                    orderNumberContainer.Visibility = ViewStates.Gone;
                    deliveryDate.Visibility = ViewStates.Gone;
                    deliveryInstructionsText.Visibility = ViewStates.Gone;
                    deliveryInstructions.Visibility = ViewStates.Gone;
                    orderStatusText.Visibility = ViewStates.Gone;
                    orderStatus.Visibility = ViewStates.Gone;
                    deliveryPassKeyTextView.Text = "DeliveryPass:";
                    ordTotalKeyTextView.Text = "Total:";
                }

                // CartHelper first binds the summary views into the holder, then writes the
                // figures from the model. That order matters, because the second call fills the
                // views the first one found.
                CartSummaryHolder cartSummaryHolder = new CartSummaryHolder();
                CartSummaryViewModel cartSummary = new CartSummaryViewModel(orderDetail.CartDetail);
                CartHelper.SetCartSummaryViews(cartSummaryHolder, view);
                CartHelper.SetCartSummary(cartSummaryHolder, cartSummary);

                // Read-only cart: no add-to-cart, and dividers are drawn manually. The list's
                // built-in group indicator and dividers are turned off below so the two don't
                // double up.
                CartAdapter adapter = new CartAdapter(new CartViewModel(orderDetail.CartDetail), Activity, true);
                adapter.showManualDivider = true;
                adapter.disableAddToCart = true;
                cartList.SetGroupIndicator(null);
                cartList.SetAdapter(adapter);
                cartList.SetChildDivider(null);
                cartList.DividerHeight = 0;
                receiptProgressbar.Visibility = ViewStates.Gone;

                // Only reached once the receipt has been filled without an exception.
                AnalyticsService.PageView("Order Reciept", "My Orders");
            }
            catch(Exception e)
            {
                InsightsHelper.Warn(e);
                if (receiptProgressbar != null)
                    receiptProgressbar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Could not retrieve order details");
            }
        }
    }
}
