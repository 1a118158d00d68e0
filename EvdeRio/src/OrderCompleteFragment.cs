/*
 * Shows the confirmation screen after an order is placed or modified: a header with delivery and
 * payment details, the cart as an expandable list, and a footer with subtotals. OrderDetail
 * arrives through the constructor and is read while the view is built; analytics are sent at the
 * same time. The modify buttons fetch fresh order details and, if the order can still be changed,
 * set the static isModifyButtonClicked flag and hand off to the host activity through
 * OnModifyOrderListener. While a fetch runs, the window ignores touches. That flag is cleared when
 * the order cannot be modified, and otherwise in OnDestroy. OnResume reacts to shared boolean
 * flags stored under fixed keys.
 */
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using static SharedForms.Interfaces.FormsHelperMethods;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using System.Linq;
using EvdeRio.Views;
using Android.Content;
using Talvador.Core;
using static EvdeRio.OrderHistoryFragment;

namespace EvdeRio
{
    /// <summary>
    /// The host activity must implement OnModifyOrderListener. containerId must be the id of the
    /// layout that the contact-us fragment replaces.
    /// </summary>
    public class OrderCompleteFragment : Fragment
    {
        private long orderNumber;
        private int containerId;
        /// <summary>
        /// This is set by the caller before the view is built. "Checkout" or null gives the
        /// confirmation titles, and any other value gives the modified titles. Only "Modify"
        /// reorders the cart sections.
        /// </summary>
        public string orderType;
        private Dictionary<string, decimal> subTotals;
        OnModifyOrderListener modifyListener;
        private ProgressBar loadingProgress;
        /// <summary>
        /// This static flag is set when a modify hand-off starts. ModifyInstructionsOverlay resets
        /// it when it is destroyed.
        /// </summary>
        public static bool isModifyButtonClicked = false;

        private View view;
        private OrderDetail orderDetail;
        private ExpandableListView cartList;
        private TextView subtotal;
        private TextView subtotalValue;

        private bool isFromDeepLink;
        /// <summary>
        /// This constructor leaves orderDetail null, and OnStart then shows the service-unavailable
        /// alert.
        /// </summary>
        public OrderCompleteFragment() { }

        public OrderCompleteFragment(OrderDetail orderDetails, long orderNumber = 0, int containerId = 0, bool isFromDeepLink = false)
        {
            this.orderDetail = orderDetails;
            this.orderNumber = orderNumber;
            this.containerId = containerId;
            this.isFromDeepLink = isFromDeepLink;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Each flag is cleared before it is acted on, so it is handled only once. If both are
            // set, the track-order flag wins, and the modify flag stays set until a later resume.
            if (HelperMethods.GetSharedBooleanData("isFromTrackOrder", Activity))
            {
                HelperMethods.PutSharedBooleanData("isFromTrackOrder", false, Activity);
                OpenMyOrdersPage();
            }
            else if (HelperMethods.GetSharedBooleanData("isModifyFromTrackOrder", Activity))
            {
                HelperMethods.PutSharedBooleanData("isModifyFromTrackOrder", false, Activity);
                // Passing null sender and args is enough, because ModifyOrder reads neither.
                this.ModifyOrder(null, null);
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            // orderDetail is only ever null here if none was passed in or a modify fetch returned
            // nothing.
            if (IsAdded && orderDetail == null)
            {
                AlertHelper.ShowAlert("", this.Resources.GetString(Resource.String.service_not_available_message));
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            try
            {
                // If the host does not implement the interface, the cast throws. The exception is
                // logged and modifyListener stays null.
                modifyListener = (OnModifyOrderListener)context;
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e, null);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_order_complete, container, false);

            // The header and footer are inflated without a parent because they are added to the
            // list view later as its header and footer.
            View headerView = inflater.Inflate(Resource.Layout.view_order_complete_header, null);
            View footerView = inflater.Inflate(Resource.Layout.view_order_complete_footer, null);

            TextView orderCompleteTextView = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_complete_title_label);
            TextView orderDeadline = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_complete_modify_label);
            TextView viewReceipt = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_view_receipt);
            TextView modifyButton = headerView.FindViewById(Resource.Id.oc_checkout_confirmation_modify_button) as TextView;
            TextView modifyLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_label);
            TextView orderConfirm = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_label);
            TextView deliveryWindow = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label1);
            TextView deliveryAddress = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label3);
            TextView deliveryInstructions = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label4);
            TextView paymentMethod = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label6);
            TextView backToHomeOrContinueShopping = headerView.FindViewById<TextView>(Resource.Id.txtBackToHomeOrContinueShopping);
            TextView backToMyOrderButton = headerView.FindViewById<TextView>(Resource.Id.btnBackToMyOrder);
            TextView confirmationInfoLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_info_label);
            TextView confirmationInfoLabel2 = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_info_label2);
            TextView deliveryWindowLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_delivery_window_label);
            TextView deliveryAddressLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label2);
            TextView deliveryInstructionsLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_delivery_instructions_label);
            TextView paymentMethodLabel = headerView.FindViewById<TextView>(Resource.Id.oc_checkout_confirmation_modify_my_order_label5);

            var headerTool = Activity?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // A null orderType is treated the same as a fresh checkout.
            if (orderType == "Checkout" || orderType == null)
            {
                if (headerTool != null) headerTool.Title = this.Resources.GetString(Resource.String.order_complete_confirm_title).ToUpper();
                orderConfirm.Text = this.Resources.GetString(Resource.String.order_complete_confirm_title);
            }
            else
            {
                if (headerTool != null) headerTool.Title = this.Resources.GetString(Resource.String.order_complete_modified_title);
                orderConfirm.Text = this.Resources.GetString(Resource.String.order_complete_modified_label);
            }
            //
            // Set font.
            //
            orderCompleteTextView.Typeface = FontHelper.PrimaryTypeface;
            orderDeadline.Typeface = FontHelper.SecondaryTypeface;
            orderConfirm.Typeface = FontHelper.SecondaryTypeface;
            deliveryWindow.Typeface = FontHelper.SecondaryTypeface;
            deliveryAddress.Typeface = FontHelper.SecondaryTypeface;
            deliveryInstructions.Typeface = FontHelper.SecondaryTypeface;
            paymentMethod.Typeface = FontHelper.SecondaryTypeface;
            confirmationInfoLabel.Typeface = FontHelper.PrimaryTypeface;
            confirmationInfoLabel2.Typeface = FontHelper.PrimaryTypeface;
            backToHomeOrContinueShopping.Typeface = FontHelper.PrimaryTypeface;
            confirmationInfoLabel.Typeface = FontHelper.PrimaryTypeface;
            deliveryWindowLabel.Typeface = FontHelper.PrimaryTypeface;
            deliveryAddressLabel.Typeface = FontHelper.PrimaryTypeface;
            deliveryInstructionsLabel.Typeface = FontHelper.PrimaryTypeface;
            paymentMethodLabel.Typeface = FontHelper.PrimaryTypeface;

            // Populate values.
            if (orderDetail != null)
            {
                // Without CartDetail none of the header fields are filled, even if other order
                // data is present.
                if (orderDetail?.CartDetail != null)
                {
                    orderDeadline.Text = orderDetail.ModificationCutOffLabel;
                    orderCompleteTextView.Text = orderDetail.EstTotalLabel;
                    deliveryWindow.Text = orderDetail.DeliveryWindowFormatted;
                    deliveryAddress.Text = orderDetail.DeliveryAddress.ToLongAddressStringFormatted();
                    deliveryInstructions.Text = orderDetail.DeliveryAddress.Instructions;
                    if (orderDetail.PaymentMethod != null)
                    {
                        switch (orderDetail.PaymentMethod.Source)
                        {
                            case PaymentMethodSource.User:
                                // The X mask characters are stripped, so "XXXX1234" is shown as "…
                                // ending in 1234".
                                paymentMethod.Text = orderDetail.PaymentMethod.CardTypeFormatted + " ending in " + orderDetail.PaymentMethod.MaskedAccountNumber.Replace("X", "");
                                break;
                            case PaymentMethodSource.PayPal:
                                paymentMethod.Text = "PayPal, " + orderDetail.PaymentMethod.FormattedFullPayment;
                                break;
                            case PaymentMethodSource.GooglePay:
                                paymentMethod.Text = orderDetail.PaymentMethod.FormattedFullPayment;
                                break;
                            default:
                                paymentMethod.Text = orderDetail.PaymentMethod.FormattedFullPayment;
                                break;
                        }
                    }
                }
            }
            
            viewReceipt.Typeface = FontHelper.PrimaryTypeface;
            modifyButton.Typeface = FontHelper.PrimaryTypeface;

            viewReceipt.Click += ViewReceipt;
            modifyButton.Click += ModifyOrder;
            backToMyOrderButton.Click += ModifyOrder;
            // The header's own buttons both call ModifyOrder. This button uses the variant that
            // passes true to the listener and leaves orderDetail unchanged.
            backToHomeOrContinueShopping.Click += ModifyOrder_Checkout;

            // These analytics calls run even when orderDetail is null, in which case null is
            // passed on.
            AnalyticsService.PageView("Order Confirmation", "Checkout");

            ImageView logoImageView = Activity.FindViewById<ImageView>(Resource.Id.logoImageView);
            if (logoImageView != null && logoImageView.Visibility == ViewStates.Visible) 
                logoImageView.Visibility = ViewStates.Gone;

            //
            // Analytics code to track sales.
            //
            AnalyticsService.OrderConfirm(orderDetail);
            AnalyticsService.OrderDetails(orderDetail);

            AnalyticsService.UserIdentified(AccountService.Instance.CurrentUserName, null, null, null, null, orderDetail);

            modifyLabel.Typeface = FontHelper.PrimaryTypeface;

            TextView orderTotalBreakDownLabel = footerView.FindViewById<TextView>(Resource.Id.order_total_breakdown_label);
            TextView everythingElseLabel = footerView.FindViewById<TextView>(Resource.Id.shopping_cart_everything_else_label);
            TextView productsLabel = footerView.FindViewById<TextView>(Resource.Id.shopping_cart_member_label);
            subtotal = footerView.FindViewById<TextView>(Resource.Id.subtotal_label);
            subtotalValue = footerView.FindViewById<TextView>(Resource.Id.shopping_cart_subtotal_everything_else);

            orderTotalBreakDownLabel.Typeface = FontHelper.SecondaryTypeface;
            everythingElseLabel.Typeface = FontHelper.SecondaryTypeface;
            productsLabel.Typeface = FontHelper.SecondaryTypeface;
            subtotal.Typeface = FontHelper.SecondaryTypeface;
            subtotalValue.Typeface = FontHelper.NewslabBold;
            // The subtotals must be collected before SetSubtotals reads the dictionary.
            GetCartSubtotals();
            SetSubtotals();

            everythingElseLabel.Click += (sender, e) =>
            {
                FDRContactUsFragment everythingElseFragment = new FDRContactUsFragment();

                // The contact-us page replaces whatever sits in containerId and is put on the back
                // stack, so Back returns here.
                Activity.SupportFragmentManager
                    .BeginTransaction()
                    .Replace(this.containerId, everythingElseFragment, "ContactUsFragment")
                    .AddToBackStack(null)
                    .Commit();
            };

            cartList = view.FindViewById<ExpandableListView>(Resource.Id.listView_cart);
            cartList.AddHeaderView(headerView);

            // More than one affiliate turns on the subtotal rows. A null or missing list gives
            // false, because a lifted comparison with null is false.
            bool showSubtotal = orderDetail?.CartDetail?.Affiliates?.Count > 1;

            var cartViewModel = new CartViewModel(orderDetail?.CartDetail, false, showSubtotal);

            // Only modified orders get their new items regrouped. All other order types record a
            // conversion page view instead.
            if (orderType == "Modify" && cartViewModel != null)
                cartViewModel.CartItems = UpdateCartItemSections(cartViewModel.CartItems, showSubtotal);
            else
                new BloomReachProvider().ConversionPageView(orderDetail);



            // The header is added before the adapter is set, and the footer after it.
            CartAdapter adapter = new CartAdapter(cartViewModel, Activity, isCalledfromOrder: true);
            adapter.showManualDivider = true;
            adapter.disableAddToCart = true;

            cartList.SetGroupIndicator(null);
            cartList.SetAdapter(adapter);
            cartList.SetChildDivider(null);
            cartList.DividerHeight = 0;

            cartList.AddFooterView(footerView);
            return view;
        }

        /// <summary>
        /// Moves items flagged NewItem out of their departments into "Just Added" sections, and
        /// puts the wine sections at the end. Take departments Produce {A new, B}, "FD WINES &amp;
        /// SPIRITS" {W new} and Subtotal. The result is Just Added {A}, Produce {B}, then Subtotal
        /// if showSubtotal is true, then "FD Wines &amp; Spirits\nJust Added" {W}.
        /// </summary>
        private List<CartLineItemSection> UpdateCartItemSections(List<CartLineItemSection> cartItemSections, bool showSubtotal)
        {
            List<CartLineItemSection> cartLineItemSections = new List<CartLineItemSection>();
            CartLineItemSection subTotalSection = new CartLineItemSection();
            CartLineItemSection wineSection = new CartLineItemSection();
            CartLineItemSection newItems = new CartLineItemSection { DepartmentName = "Just Added" };
            CartLineItemSection newWineItem = new CartLineItemSection { DepartmentName = "FD Wines & Spirits\nJust Added" };

            int newItemCount = 0;
            List<CartLineItem> newItemsToAddData = new List<CartLineItem>();
            foreach (var cartLineItemSection in cartItemSections)
            {
                // The counters are reset for each department, so the test below compares each
                // department only with its own new items.
                newItemCount = 0;
                newItemsToAddData.Clear();
                if (cartLineItemSection.DepartmentName == "Subtotal")
                {
                    // The Subtotal section is held back so it can be placed after the grocery
                    // sections. If none exists, an empty section is used.
                    subTotalSection = cartLineItemSection;
                    continue;
                }
                foreach (var cartLineItem in cartLineItemSection)
                {
                    if (cartLineItem.Item.NewItem)
                    {
                        if (cartLineItemSection.DepartmentName == "FD WINES & SPIRITS")
                            newWineItem.Add(cartLineItem);
                        else
                            newItems.Add(cartLineItem);
                        newItemCount++;
                        newItemsToAddData.Add(cartLineItem);
                    }
                }

                // A department whose items are all new is dropped here, before any removal. Its
                // items live on only in the Just Added sections.
                if (cartLineItemSection.Count == newItemCount) continue;
                if (newItemCount != 0 && newItemsToAddData != null)
                    foreach (var data in newItemsToAddData)
                        cartLineItemSection.Remove(data);

                // Each later wine department replaces the one kept earlier, so only the last
                // survives.
                if (cartLineItemSection.DepartmentName == "FD WINES & SPIRITS")
                    wineSection = cartLineItemSection;
                else
                    cartLineItemSections.Add(cartLineItemSection);
            }

            if (newItems.Count > 0) cartLineItemSections.Insert(0, newItems);
            // The Subtotal section is added only when the list already has a section, counting
            // Just Added. It is placed before the wine sections.
            if (showSubtotal && cartLineItemSections.Count != 0) cartLineItemSections.Add(subTotalSection);
            if (newWineItem.Count > 0) cartLineItemSections.Add(newWineItem);
            if (wineSection.Count > 0)
            {
                // The department name is changed on the section object itself before it is
                // re-added.
                wineSection.DepartmentName = "FD Wines & Spirits";
                cartLineItemSections.Add(wineSection);
            }

            return cartLineItemSections;
        }

        private void GetCartSubtotals()
        {
            // Affiliate names become the keys. Two affiliates with the same name would make Add
            // throw.
            subTotals = new Dictionary<string, decimal>();
            if (orderDetail?.CartDetail?.Affiliates != null)
            {
                if (orderDetail?.CartDetail?.Affiliates.Count > 0)
                {
                    foreach (var affiliate in orderDetail?.CartDetail?.Affiliates)
                    {
                        if (affiliate != null)
                            subTotals.Add(affiliate.Name, affiliate.Subtotal);
                    }
                }
            }
        }

        private void SetSubtotals()
        {
            // The wine affiliate's subtotal is used first, then "EVDERIO", then the first
            // affiliate.
            if (subTotals.TryGetValue("FD WINES", out decimal wineSubtotal))
                subtotalValue.Text = string.Format("{0:C}", wineSubtotal);
            else if (subTotals.TryGetValue("EVDERIO", out decimal fdSubtotal))
                subtotalValue.Text = string.Format("{0:C}", fdSubtotal);
            else
            {
                try
                {
                    // A null or empty affiliate list throws here, and the exception is caught
                    // below. A null CartDetail instead yields null, which formats as an empty
                    // string. Currency formatting follows the current culture.
                    subtotalValue.Text = string.Format("{0:C}", orderDetail?.CartDetail?.Affiliates[0]?.Subtotal);
                }
                catch (System.Exception ex)
                {
                    var properties = new StringPairs();
                    // FirstOrDefault keeps the log call from throwing again when the list is
                    // empty.
                    properties.Add("affiliateName", orderDetail?.CartDetail?.Affiliates?.FirstOrDefault()?.Name);
                    InsightsHelper.Warn(ex, properties);
                }
            }
        }

        void ViewReceipt(object sender, EventArgs e)
        {
            TrackOrder(orderNumber);
        }

        async void TrackOrder(long orderId)
        {
            // The activity that starts the tracking screen comes from
            // RegisterActivity.CurrentActivity, not from this fragment.
            AppCompatActivity activity = RegisterActivity.CurrentActivity;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var orderData = await OrderService.Instance.TrackOrder(orderId);
            spinner.HideSpinner();

            // There are three outcomes. Data with no error opens the tracking screen with the data
            // serialised as JSON, a reported error sends the user to order history, and no data at
            // all shows a generic alert.
            if (orderData != null && orderData.Error == null)
            {
                Intent intent = new Intent(activity, typeof(WismoActivity));
                intent.PutExtra("OrderId", orderId);
                intent.PutExtra("orderData", JsonHelper.Serialize(orderData));
                activity.StartActivityForResult(intent, FDConstants.START_WISMO_ACTIVITY);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_right, Resource.Animation.anim_slide_out_left);
            }
            else if (orderData != null && orderData.Error != null)
                OpenMyOrdersPage();
            else
                AlertHelper.ShowAlert("An error has occurred, please try again.");
        }

        private void OpenMyOrdersPage()
        {
            // The tab is switched only while the fragment is still attached.
            if (Activity != null)
            {
                FormsHelper.SwitchToTab(GlobalTabSection.MyStore, "Order History");
            }
        }

        private async void ModifyOrder(object sender, EventArgs e)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            // Blocks touches while the fetch runs. The flag is cleared when the order cannot be
            // modified, and otherwise in OnDestroy.
            this.Activity?.Window?.AddFlags(WindowManagerFlags.NotTouchable);
            // The fetched details replace the field, so a failed fetch leaves orderDetail null.
            orderDetail = await OrderService.Instance.GetOrderDetails(orderNumber, false);
            spinner.HideSpinner();

            if (orderDetail != null && orderDetail.Modifiable)
            {
                isModifyButtonClicked = true;
                // The listener is called with true in the checkout variant below and with false
                // here.
                modifyListener.OnOrderModify(orderNumber, 0, false);
            }
            else
                this.Activity?.Window?.ClearFlags(WindowManagerFlags.NotTouchable);
        }
      
        private async void ModifyOrder_Checkout(object sender, EventArgs e)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            this.Activity?.Window?.AddFlags(WindowManagerFlags.NotTouchable);
            // The result is kept in a local, so the details shown on screen are left as they were.
            var order = await OrderService.Instance.GetOrderDetails(orderNumber, false);
            spinner.HideSpinner();

            if (order != null && order.Modifiable)
            {
                isModifyButtonClicked = true;
                modifyListener.OnOrderModify(orderNumber, 0, true);
            }
            else
                this.Activity?.Window?.ClearFlags(WindowManagerFlags.NotTouchable);

        }

        public override void OnDestroy()
        {
            // This clears the no-touch flag that a successful modify hand-off leaves set, so the
            // window accepts touches again once this screen is gone.
            this.Activity?.Window?.ClearFlags(WindowManagerFlags.NotTouchable);
            base.OnDestroy();
        }

       

    }
}
