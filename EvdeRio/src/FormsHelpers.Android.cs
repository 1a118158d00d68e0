/*
 * Carries out requests from the shared Forms pages as Android screen changes on whatever activity
 * RegisterActivity.CurrentActivity holds. A request becomes an Intent with JSON-serialized extras
 * and slide animations, a fragment transaction into a known container, or a dialog. Add-to-cart
 * runs as a chain. AddToCart may first ask for an address, ShowAddToCart resolves the product,
 * CheckForPDP chooses between the detail screen and a direct add, UpdateProductConfiguration works
 * out the quantity, and AddProductToCart calls the cart service. Instance fields hold the button
 * parameters, the current product and the alcohol dialog, so the alcohol-warning retry can resume
 * that chain. Checkout goes through Checkout, SaveModifyOrder and PlaceOrder, which handle login,
 * terms, verification and a follow-up screen for each kind of error.
 */
using Android.Content;
using Android.OS;
using Android.Provider;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using EvdeRio.Views;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Services;
using SharedForms.Interfaces;
using SharedForms.Models;
using SharedForms.Models.Enums;
using SharedForms.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Content.PM.PackageManager;
using AndroidNet = Android.Net;
using AndroidWebkit = Android.Webkit;
using static Android.Views.View;
using FDIntent = global::Android.Content.Intent;
using BrowserIntent = global::Android.Content.Intent;
using FDContext = global::Android.Content.Context;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;

namespace EvdeRio
{
    /// <summary>
    /// Implements IFormsHelper against RegisterActivity.CurrentActivity. Most methods read that
    /// property afresh, so they act on whichever activity is in front at the time of the call.
    /// Several of them check for a null or finishing activity before starting a screen.
    /// </summary>
    public class FormsHelperAndroid : IFormsHelper
    {
        /// <summary>
        /// The alcohol health-warning dialog on screen. alcoholDialogBox sets it, and the close,
        /// dismiss and verify handlers read it, so they depend on it having been set first.
        /// </summary>
        private AlertDialog alcoholDialog;
        private AlertDialog deliveryInstructionDialog;
        /// <summary>
        /// Button parameters of the latest AddToCart call. They are kept so that login and the
        /// alcohol-warning retry can pick the same add up again after control has left this method.
        /// </summary>
        private AnimationButtonParams buttonParams;
        /// <summary>
        /// Invoked when the alcohol dialog closes while the unavailable-product replacement overlay
        /// was open, so the owner can show that overlay again.
        /// </summary>
        public Action ShowOverlay { get; set; }
        /// <summary>
        /// Invoked after UpdateCartItem has applied a change directly to the cart and reloaded the
        /// cached cart.
        /// </summary>
        public Action UpdateCartCompleted { get; set; }
        /// <summary>
        /// The product the add-to-cart chain is working on. It is cleared after a successful add
        /// but stays set after a health-warning error, which lets AlcoholVerify retry with it.
        /// </summary>
        private Product CurrentProduct;
        /// <summary>
        /// Receives the out value of the featured-product lookups in ShowPDP and ShowAddToCart, so
        /// it holds the last featured product found.
        /// </summary>
        private Product featuredProduct;
        /// <summary>
        /// Created by SaveModifyOrder just before it waits on address verification. Its result
        /// decides whether checkout continues, and it is set back to null afterwards.
        /// </summary>
        public TaskCompletionSource<bool> AddressVerification { get; set; }

        /// <summary>
        /// Works as a toggle: called for the order already being modified, it cancels the
        /// modification instead of starting it again. A null order is ignored. The current activity
        /// must implement OrderHistoryFragment.OnModifyOrderListener, or the cast throws.
        /// </summary>
        public void ModifyOrder(Order order)
        {
            if (order != null)
            {
                var activity = RegisterActivity.CurrentActivity;
                if (OrderService.Instance.InModifyMode && OrderService.Instance.CurrentModifyingOrderId == order.Id)
                {
                    CancelModifyOrder();
                    return;
                }

                ((OrderHistoryFragment.OnModifyOrderListener)activity).OnOrderModify(order.Id, 0, false);
            }
        }

        /// <summary>
        /// Starts modification directly by id with no toggle check. The flag is passed on to the
        /// listener to say whether to go through the checkout page.
        /// </summary>
        public void ModifyOrder(long orderId, bool modifyWithCheckoutPage = false)
        {
            ((OrderHistoryFragment.OnModifyOrderListener)RegisterActivity.CurrentActivity).OnOrderModify(orderId, 0, modifyWithCheckoutPage);
        }

        /// <summary>
        /// Fetches tracking data and branches three ways. Data without an error opens WismoActivity
        /// with the data as JSON. Data carrying an error means the order is still in process. A
        /// null reply is treated as a failure. The spinner is hidden after whichever branch ran.
        /// Being async void, it cannot be awaited, and its exceptions do not reach the caller.
        /// </summary>
        public async void TrackOrder(Order order, bool fromOrderHistory = false)
        {
            if (order != null)
            {

                AppCompatActivity activity = RegisterActivity.CurrentActivity;
                var spinner = ProgressHelper.ShowGlobalProgressSpinner();

                OrderData trackingInfo = await OrderService.Instance.TrackOrder(order.Id);
                if (trackingInfo != null && trackingInfo.Error == null)
                {
                    var intent = new Intent(activity, typeof(WismoActivity));
                    intent.PutExtra("OrderId", order.Id);
                    intent.PutExtra("orderData", JsonHelper.Serialize(trackingInfo));
                    // The request code lets the calling activity recognise the result when
                    // WismoActivity returns.
                    activity.StartActivityForResult(intent, HelperMethods.Request_Code_Order_Stop);
                    activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                }
                else if (trackingInfo != null && trackingInfo.Error != null)
                {
                    // A call from order history shows a "processing" alert. A call from anywhere
                    // else sends the user to the Shop tab's Order History option instead.
                    if (fromOrderHistory)
                    {
                        AlertHelper.ShowAlert("Processing Order", "Your order is currently in process.Check back in a few minutes");
                    }
                    else
                    {
                        SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Shop, "Order History");
                    }
                }
                else
                {
                    AlertHelper.ShowAlert("An error has occurred, please try again.");
                }

                spinner.HideSpinner();
            }
        }

        /// <summary>
        /// Same flow as the Order overload but keyed only by id. An error reply always switches to
        /// the Order History option and never shows the processing alert.
        /// </summary>
        public async void TrackOrder(long orderId)
        {
            AppCompatActivity activity = RegisterActivity.CurrentActivity;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            OrderData trackingInfo = await OrderService.Instance.TrackOrder(orderId);
            if (trackingInfo != null && trackingInfo.Error == null)
            {
                var intent = new Intent(activity, typeof(WismoActivity));
                intent.PutExtra("OrderId", orderId);
                intent.PutExtra("orderData", JsonHelper.Serialize(trackingInfo));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Order_Stop);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
            else if (trackingInfo != null && trackingInfo.Error != null)
            {
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Shop, "Order History");
            }
            else
            {
                AlertHelper.ShowAlert("An error has occurred, please try again.");
            }

            spinner.HideSpinner();
        }

        /// <summary>
        /// Passes the order and its detail as JSON extras. A null order does nothing.
        /// </summary>
        public void ShopFromOrder(Order order, OrderDetail orderDetail)
        {
            if (order != null)
            {
                var context = RegisterActivity.CurrentActivity;
                var intent = new Intent(context, typeof(ShopFromOrderActivity));
                intent.PutExtra("order", JsonHelper.Serialize(order));
                intent.PutExtra("orderDetail", JsonHelper.Serialize(orderDetail));
                context.StartActivityForResult(intent, FDConstants.START_SHOPFROMORDERACTIVITY);
                context.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Loads the order details before opening ReceiptActivity. The two extra values tell the
        /// receipt screen what to restore when it is dismissed. The spinner is hidden whether or
        /// not the screen opened.
        /// </summary>
        public async void ViewReceipt(long orderId, bool showLogoAfterDismiss = false, string toolbarTitleAfterDismiss = "")
        {
            AppCompatActivity activity = RegisterActivity.CurrentActivity;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var orderDetail = await OrderService.Instance.GetOrderDetails(orderId, false);
            // The screen opens only if details came back. The finishing check matters because the
            // await can outlast the activity.
            if (!activity.IsFinishing && orderDetail != null)
            {
                var intent = new Intent(activity, typeof(ReceiptActivity));
                intent.PutExtra("showLogoAfterDismiss", showLogoAfterDismiss);
                intent.PutExtra("toolbarTitleAfterDismiss", toolbarTitleAfterDismiss);
                intent.PutExtra("orderDetail", JsonHelper.Serialize(orderDetail));
                activity.StartActivity(intent);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
            spinner.HideSpinner();
        }

        /// <summary>
        /// Timeslot reservation is refused with an alert in the express context. A null addressId
        /// is still serialized and passed. The chef's table flag is true only when source is
        /// exactly "ChefTableBenefitsPage".
        /// </summary>
        public void ShowTimeslotsForReservation(long? addressId = null, string source = null)
        {
            if (ExpressService.Instance.ExpressContextEnabled)
            {
                AlertHelper.ShowAlert("", "Not Available in Express Delivery.");
                return;
            }

            AppCompatActivity activity = RegisterActivity.CurrentActivity;
            if (!activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(TimeslotReservationActivity));
                intent.PutExtra("addressId", JsonHelper.Serialize(addressId));
                intent.PutExtra("source", source);
                intent.PutExtra("isFromChefTableBenefit", source == "ChefTableBenefitsPage");
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Timeslot);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Reuses TimeslotReservationActivity in confirmation mode. endTime is passed as a JSON
        /// string.
        /// </summary>
        public void ShowTimeslotReservationConfirmation(bool isNewReservation, DateTime endTime)
        {
            AppCompatActivity activity = RegisterActivity.CurrentActivity;
            if (!activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(TimeslotReservationActivity));
                intent.PutExtra("isReservationConfirmed", true);
                intent.PutExtra("isNewReservation", isNewReservation);
                intent.PutExtra("endTime", JsonHelper.Serialize(endTime));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Timeslot_Confirmation);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// The shared-preference flag "isPendingOrdersOpen" stops this screen opening twice. It is
        /// set before the launch, and while it is true later calls do nothing. Nothing in this
        /// class clears it.
        /// </summary>
        public void ShowPendingOrdersAndReservations(OrderPendingResponse orderPendingResponse)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (!HelperMethods.GetSharedBooleanData("isPendingOrdersOpen", activity)
                && activity != null && !activity.IsFinishing && orderPendingResponse != null)
            {
                HelperMethods.PutSharedBooleanData("isPendingOrdersOpen", true, activity);
                var intent = new Intent(activity, typeof(PendingOrdersActivity));
                intent.PutExtra("orderPendingResponse", JsonHelper.Serialize(orderPendingResponse));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Pending_orders_landing);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Runs checks before the checkout screen opens. With a current address and an unverified
        /// user or address, and only while the app is in the foreground, it opens checkout on the
        /// verify-delivery-info section and waits on AddressVerification; a false result ends the
        /// method. It then reviews the order and decides which screen follows. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        public async void SaveModifyOrder()
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;
                if (AddressService.Instance.CurrentAddress != null && AccountService.Instance.IsUnverifiedUserOrAddress)
                {
                    var cloned = AddressService.Instance.CurrentAddress.Clone();

                    if (BaseActivity.isAppInForeGround && !activity.IsFinishing)
                    {
                        GoToCheckout(CheckoutOption.VerifyDeliveryInfo);

                        // The source is created after GoToCheckout has started the screen. The
                        // await below holds this method until something sets its result.
                        this.AddressVerification = new TaskCompletionSource<bool>();
                        var result = await AddressVerification?.Task;
                        this.AddressVerification = null;

                        if (!result)
                            return;
                    }
                }

                var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                // The review runs through Task.Run, so the service call is made off the UI thread.
                var reviewOrderResponce = await Task.Run(() => { return CheckoutService.Instance.ReviewOrderDetail(); });
                // Errors are shown on the main thread. Phones stop here, while tablets go past the
                // errors to the free-trial check below.
                if (reviewOrderResponce != null && reviewOrderResponce.HasErrors)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        AlertHelper.ShowAlert("", reviewOrderResponce.ErrorString);
                    });

                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        spinner.HideSpinner();
                        return;
                    }
                }

                // The offer shows only when the review returned cart details, both free-trial
                // flags are set, and the impression count is below its maximum. With Impressions 2
                // and MaxImpressions 3 it is true. With 3 and 3 it is false, and so it is when
                // either value is missing, since a lifted comparison with null gives false.
                FDRDeliveryPassFreeTrial.ShowOfferBeforeCheckout = reviewOrderResponce != null && reviewOrderResponce?.CartDetail != null &&
                                                                   reviewOrderResponce.CartDetail.ShowDpFreeTrialPopup &&
                                                                   reviewOrderResponce.CartDetail.DpFreeTrialEligible &&
                                                                   (reviewOrderResponce?.FeatureImpressions?.DPTrialOfferCheckout?.Impressions < reviewOrderResponce?.FeatureImpressions?.DPTrialOfferCheckout?.MaxImpressions);
                spinner.HideSpinner();

                if (activity != null)
                {
                    // Phones always go to CheckoutActivity. Tablets open a screen only when the
                    // offer flag is set: the flag is reset, the impression is recorded, and
                    // DeliveryPassActivity opens in free-trial mode. Otherwise a tablet opens
                    // nothing here.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        var intent = new Intent(activity, typeof(CheckoutActivity));
                        activity.StartActivityForResult(intent, FDConstants.START_CHECKOUTACTIVITY);
                        activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                    }
                    else if (Device.Idiom == TargetIdiom.Tablet && FDRDeliveryPassFreeTrial.ShowOfferBeforeCheckout)
                    {
                        FDRDeliveryPassFreeTrial.ShowOfferBeforeCheckout = false;

                        // The viewed impression is recorded before DeliveryPassActivity starts.
                        await AccountService.Instance.ViewedFeatureImpressions();

                        var intent = new Intent(activity, typeof(DeliveryPassActivity));
                        intent.PutExtra("dpType", JsonHelper.Serialize(DeliveryPassType.DPFreeTrial));
                        activity.StartActivityForResult(intent, HelperMethods.Request_Code_DeliveryPass);
                        activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// The current activity must implement IonCancelOrderClick. If the cast or the callback
        /// throws, the user sees a retry alert and the exception is logged. Analytics is recorded
        /// only after the cancel call returns.
        /// </summary>
        public void CancelModifyOrder()
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;
                ((IonCancelOrderClick)activity).OnCancelOrderClick();
                AnalyticsService.TrackModifyOrderCancelClick("view cart cancel changes");
            }
            catch (Exception ex)
            {
                AlertHelper.ShowAlert("Oops, let's try this again");
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// The checks run in order. A logged-out user is sent to LoginActivity and the method ends.
        /// A user who has not accepted the terms sees the terms popup. Only after that does
        /// SaveModifyOrder run, and since it is async void it is started and not awaited.
        /// </summary>
        public async void Checkout()
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;

                if (!AccountService.Instance.IsLoggedIn)
                {
                    // The extras give LoginActivity the source and ask it to wait for
                    // initialization. Nothing past login runs in this call.
                    var intent = new Intent(activity, typeof(LoginActivity));
                    intent.PutExtra("source", "CartFragment");
                    intent.PutExtra("waitForInitialization", true);
                    // We should call LoginActivity from activity context but not from fragment and it is getting handled in LoginActivity.cs class.
                    activity.StartActivityForResult(intent, HelperMethods.Request_Code_Login);
                    activity.OverridePendingTransition(Resource.Animation.anim_open_login_from_right, Resource.Animation.anim_exit_login_out_right);
                    return;
                }
                // The popup's ClickedButtonTask gives the server reply. A null reply leaves
                // AcknowledgedTerms as it was. If the terms are still not accepted, the method
                // returns without dismissing the popup.
                if (!AccountService.Instance.AcknowledgedTerms)
                {
                    var termsPopupView = new TCPopupFragment();
                    termsPopupView.Show(activity.SupportFragmentManager, null);
                    termsPopupView.Cancelable = true;
                    var reponse = await termsPopupView.ClickedButtonTask;
                    if (reponse != null)
                        AccountService.Instance.AcknowledgedTerms = !reponse.HasErrors;
                    if (!AccountService.Instance.AcknowledgedTerms) return;
                    termsPopupView.Dismiss();
                }

                SaveModifyOrder();
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Returns true when the product detail loads and either the configuration is configurable
        /// or the detail has a warning message. UpdateCartItem uses this to route the change
        /// through the detail page. A null detail always gives false, although both awaits still
        /// run before the check.
        /// </summary>
        public async Task<bool> ShouldShowPDP(Product product, ProductConfiguration productConfig)
        {
            var productDetail = await product.GetDetail();

            bool isConfigurableProduct = await productConfig.IsConfigurableProduct();
            bool showWarningAlert = !string.IsNullOrEmpty(HelperMethods.GetProductWarningMsg(productDetail));

            return (productDetail != null && isConfigurableProduct) || (productDetail != null && showWarningAlert);
        }

        /// <summary>
        /// Before opening ProductDetailActivity, it posts the content beacon of a featured product,
        /// marks the detail page as open in shared preferences, and records a product-view event.
        /// updateCartLineItem is serialized as it is, null included. A null product is ignored.
        /// </summary>
        public void ShowPDP(Product product, int containerId = 0, bool ReloadOverlayAfterDismiss = false, LineItem updateCartLineItem = null, bool hideCartSection = false)
        {
            if (product != null)
            {
                var activity = RegisterActivity.CurrentActivity;
                // A match is written into the featuredProduct field. Only entries that have a
                // content beacon lead to a post.
                if (HookLogicHelper.instance.featuredProductSet != null && HookLogicHelper.instance.featuredProductSet.ContainsKey(product.ProdId) && HookLogicHelper.instance.featuredProductSet.TryGetValue(product.ProdId, out featuredProduct))
                {
                    //check if it is featured product
                    if (featuredProduct.ContentBeacon != null)
                        HookLogicHelper.instance.PostContentBeacon(featuredProduct.ContentBeacon);
                }

                // The isPDPOpen flag is written before the activity starts.
                HelperMethods.PutSharedBooleanData(HelperMethods.isPDPOpen, true, activity);
                AnalyticsService.ProductView(product);
                var intent = new Intent(activity, typeof(ProductDetailActivity));
                intent.PutExtra("product", JsonHelper.Serialize(product));
                intent.PutExtra("reloadOverlayAfterDismiss", ReloadOverlayAfterDismiss);
                intent.PutExtra("updateCartLineItem", JsonHelper.Serialize(updateCartLineItem));
                intent.PutExtra("hideCartSection", hideCartSection);
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_pdp);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Shows the group-scale product fragment as an alert fragment over the current activity.
        /// </summary>
        public void ShowGroupSaleOverlay(Product product, bool ReloadOverlayAfterDismiss = false)
        {
            var activity = RegisterActivity.CurrentActivity;

            AlertHelperAndroid.DisplayAlertFragment(new ProductDetailGroupScaleFragment(product, activity, ReloadOverlayAfterDismiss));
        }

        /// <summary>
        /// If the new configuration needs the detail page, the page opens with the line item passed
        /// along and the replacement overlay is dismissed. Otherwise the change goes straight to
        /// the cart with ShowAddedToCartAlert as the message callback. The cached cart is then
        /// reloaded with force true and UpdateCartCompleted is raised. Errors are only logged.
        /// </summary>
        public async void UpdateCartItem(ProductConfiguration NewProductConfig, LineItem lineItem)
        {
            try
            {
                if (await ShouldShowPDP(NewProductConfig.CachedProduct, NewProductConfig))
                {
                    // The overlay's open state is read here, before the next line dismisses the
                    // overlay.
                    ShowPDP(NewProductConfig.CachedProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen, lineItem);
                    UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                }
                else
                {
                    await CartService.Instance.ApplyChangesToCart(NewProductConfig, null, null, ShowAddedToCartAlert);
                    await CartService.Instance.GetCartDetailCached(true);
                    UpdateCartCompleted?.Invoke();
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Shows a short toast on the current activity. UpdateCartItem uses it as the message
        /// callback for ApplyChangesToCart.
        /// </summary>
        public void ShowAddedToCartAlert(string text)
        {
            Toast.MakeText(RegisterActivity.CurrentActivity, text, ToastLength.Short).Show();
        }

        /// <summary>
        /// Chooses the delivery pass screen mode from the cached cart: free trial when the cart
        /// reports eligibility, plans otherwise. It reads CartService.Instance._cachedCartDetail
        /// directly, so that cache must already be loaded. fromCart is passed on as
        /// "fromGetFreeDelivery".
        /// </summary>
        public void GetFreeDelivery(bool fromCart = false)
        {
            AnalyticsService.TrackDeliveryPassLinkClick();
            var activity = RegisterActivity.CurrentActivity;
            DeliveryPassType type = DeliveryPassType.DPPlans;
            if (CartService.Instance._cachedCartDetail.DpFreeTrialEligible)
            {
                type = DeliveryPassType.DPFreeTrial;
            }
            else
            {
                type = DeliveryPassType.DPPlans;
            }

            var intent = new Intent(activity, typeof(DeliveryPassActivity));
            intent.PutExtra("dpType", JsonHelper.Serialize(type));
            intent.PutExtra("fromGetFreeDelivery", fromCart);
            activity.StartActivityForResult(intent, HelperMethods.Request_Code_DeliveryPass);
            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        /// <summary>
        /// Starts the add-to-cart chain. The parameters are stored in the buttonParams field first,
        /// so later login or alcohol flows can resume with them. A busy button or an unavailable
        /// product stops it at once; HomeProduct is checked in preference to Product, and when
        /// neither is set no check applies. Without a current address it opens the address locator
        /// popup, and ShowAddToCart runs once an address is chosen. With an address, ShowAddToCart
        /// runs at once.
        /// </summary>
        public void AddToCart(AnimationButtonParams buttonParams)
        {
            this.buttonParams = buttonParams;
            if (buttonParams.HomeProduct != null)
            {
                if (buttonParams.Sender.IsBusy || !buttonParams.HomeProduct.Available)
                {
                    return;
                }
            }
            else if (buttonParams.Product != null)
            {
                if (buttonParams.Sender.IsBusy || !buttonParams.Product.Available)
                {
                    return;
                }
            }

            if (AddressService.Instance.CurrentAddress == null)
            {
                var activity = RegisterActivity.CurrentActivity;

                // Clean repetitve fragment so that Address Locator Fragment does not shows previously searched item.
                var prevFragment = (activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator") as AddressLocatorModuleFragment);
                if (prevFragment != null && prevFragment.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Remove(prevFragment)
                        .Commit();
                }

                // The popup's three events choose the next step. Login and sign-up go through
                // OnLoginBtnClicked with the matching mode. Choosing an address calls
                // ShowAddToCart with the parameters captured here.
                var addressLocatorModuleFragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, activity, null, null, null);
                addressLocatorModuleFragment.LoginClick += () => { this.OnLoginBtnClicked(HelperMethods.AccessMode.Login); };
                addressLocatorModuleFragment.SignUpClick += () => { this.OnLoginBtnClicked(HelperMethods.AccessMode.CreateAccount); };
                addressLocatorModuleFragment.AddressSelected += () => { this.ShowAddToCart(buttonParams); };
                addressLocatorModuleFragment.disableMenu = true;
                // The fragment goes into addressBookLayout under tag and back-stack name
                // "AddressLocator", which is the tag the lookup above searches for. The layout is
                // then brought to the front so the popup sits above its sibling views. A finishing
                // activity gets no popup.
                if (!activity.IsFinishing)
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Replace(Resource.Id.addressBookLayout, addressLocatorModuleFragment, "AddressLocator").AddToBackStack("AddressLocator")
                        .Commit();
                    activity.FindViewById(Resource.Id.addressBookLayout).BringToFront();
                }
            }
            else
            {
                this.ShowAddToCart(buttonParams);
            }
        }

        /// <summary>
        /// Follows the same address-first pattern as AddToCart, for donations. When an address is
        /// chosen, AddDonation is called again. An address now exists, so that second call goes on
        /// to SetDonation.
        /// </summary>
        public void AddDonation(decimal donationAmount, Action<decimal> donationAddedAction)
        {
            if (AddressService.Instance.CurrentAddress == null)
            {
                AppCompatActivity activity = RegisterActivity.CurrentActivity;

                // Clean repetitve fragment so that Address Locator Fragment does not shows previously searched item.
                var prevFragment = (activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator") as AddressLocatorModuleFragment);
                if (prevFragment != null && prevFragment.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Remove(prevFragment)
                        .Commit();
                }

                var addressLocatorModuleFragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, activity, null, null, null);
                addressLocatorModuleFragment.LoginClick += () => { this.OnLoginClickedFromDonation(HelperMethods.AccessMode.Login, donationAmount, donationAddedAction); };
                addressLocatorModuleFragment.SignUpClick += () => { this.OnLoginClickedFromDonation(HelperMethods.AccessMode.CreateAccount, donationAmount, donationAddedAction); };
                addressLocatorModuleFragment.AddressSelected += () => { this.AddDonation(donationAmount, donationAddedAction); };
                addressLocatorModuleFragment.disableMenu = true;
                if (!activity.IsFinishing)
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Replace(Resource.Id.addressBookLayout, addressLocatorModuleFragment, "AddressLocator").AddToBackStack("AddressLocator")
                        .Commit();
                    activity.FindViewById(Resource.Id.addressBookLayout).BringToFront();
                }
            }
            else
            {
                this.SetDonation(donationAmount, donationAddedAction);
            }
        }

        /// <summary>
        /// Sends the amount to the cart service. On errors it shows a failure alert and does not
        /// invoke the callback. On success the callback receives the amount that was sent.
        /// </summary>
        public async void SetDonation(decimal donationAmount, Action<decimal> donationAddedAction)
        {
            var response = await CartService.Instance.SetDonation(donationAmount);
            if (response.HasErrors)
            {
                AlertHelper.ShowAlert("Failed to Add Donation");
                return;
            }

            donationAddedAction?.Invoke(donationAmount);
        }

        /// <summary>
        /// Passes the pending amount and callback to the activity, which must implement
        /// ICallLoginFromAddDonation. It then opens LoginActivity with the access mode as JSON, and
        /// the login result returns to that activity under Request_Code_Login_From_Donation. Any
        /// exception, including a failed cast, is logged.
        /// </summary>
        void OnLoginClickedFromDonation(HelperMethods.AccessMode mode, decimal donationAmount, Action<decimal> donationAddedAction)
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;
                (activity as ICallLoginFromAddDonation).CallLoginFromAddDonation(donationAmount, donationAddedAction);
                var intent = new Intent(activity, typeof(LoginActivity));
                intent.PutExtra("mode", JsonHelper.Serialize(mode));
                // We should call LoginActivity from activity context but not from fragment and it is getting handled in LoginActivity.cs class.
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Login_From_Donation);
                activity.OverridePendingTransition(Resource.Animation.anim_open_login_from_right, Resource.Animation.anim_exit_login_out_right);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }


        #region Add To Cart
        /// <summary>
        /// Marks the button busy and resolves the product in three steps. It uses the Product on
        /// the parameters, or else a product the service already holds for the id, or else one
        /// built from the API. The id comes from HomeProduct when set, otherwise from Product. With
        /// a product it posts any featured content beacon and continues to CheckForPDP. Without one
        /// it only clears the busy state.
        /// </summary>
        public async void ShowAddToCart(AnimationButtonParams buttonParams)
        {
            buttonParams.Sender.IsBusy = true;
            if (buttonParams.Product != null)
            {
                this.CurrentProduct = buttonParams.Product;
            }
            else
            {
                this.CurrentProduct = null;
            }

            if (this.CurrentProduct == null)
            {
                string productId = buttonParams.HomeProduct != null ? buttonParams?.HomeProduct?.ProductId : buttonParams?.Product?.ProdId;
                // This lookup uses the product service's own store. A null result means none is
                // held for this id, and the next step asks the API.
                this.CurrentProduct = ProductService.Instance.GetProductByIdIfAvailable(productId);
            }

            if (this.CurrentProduct == null)
            {
                // Building the product from the API runs on a background thread through Task.Run.
                this.CurrentProduct = await Task.Run(() => { return ProductService.CreateProductFromApi(buttonParams.HomeProduct != null ? buttonParams?.HomeProduct?.ProductId : buttonParams?.Product?.ProdId); });
            }

            if (this.CurrentProduct != null)
            {
                if (HookLogicHelper.instance.featuredProductSet != null && HookLogicHelper.instance.featuredProductSet.ContainsKey(this.CurrentProduct.ProdId) && HookLogicHelper.instance.featuredProductSet.TryGetValue(this.CurrentProduct.ProdId, out featuredProduct))
                {
                    //check if it is featured product
                    if (featuredProduct.ContentBeacon != null)
                        HookLogicHelper.instance.PostContentBeacon(featuredProduct.ContentBeacon);


                }

                // The busy state is cleared only after CheckForPDP and everything it awaits have
                // finished.
                await CheckForPDP(this.CurrentProduct, buttonParams);

            }
            else
            {
                buttonParams.Sender.IsBusy = false;
                return;
            }
            buttonParams.Sender.IsBusy = false;
        }

        /// <summary>
        /// Decides whether the product needs its detail page instead of a direct add. The detail
        /// page opens, and the replacement overlay is dismissed, when the detail has any
        /// variations, more than one sales unit, or a warning message. For example, two sales units
        /// open the detail page, while a single one falls through to the direct add. A null detail
        /// skips every check and goes straight to UpdateProductConfiguration.
        /// </summary>
        private async Task CheckForPDP(Product CurrentProduct, AnimationButtonParams buttonParams)
        {
            var activity = RegisterActivity.CurrentActivity;

            var productDetail = await CurrentProduct.GetDetail();
            if (productDetail != null)
            {
                if (productDetail.Variations != null && productDetail.Variations.Any())
                {
                    ShowPDP(CurrentProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen);
                    UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                    return;
                }
                else if (productDetail.SalesUnits != null && productDetail.SalesUnits.Any())
                {
                    // Only the number of entries in this list matters below.
                    var SalesUnits = productDetail.SalesUnits.Select(su => Tuple.Create(su.Name, su.Description)).ToList();
                    if (SalesUnits.Any() && SalesUnits.Count > 1)
                    {
                        ShowPDP(CurrentProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen);
                        UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                        return;
                    }
                }

                if (!string.IsNullOrEmpty(HelperMethods.GetProductWarningMsg(productDetail)))
                {
                    ShowPDP(CurrentProduct, 0, UnavailableProductReplacementOverlay.IsOverlayOpen);
                    UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
                    return;
                }
            }

            await UpdateProductConfiguration(CurrentProduct, buttonParams);
        }

        /// <summary>
        /// Works out the quantity, then adds or updates. A product not yet in the cart starts at
        /// its minimum quantity. An existing line is cloned and raised by the increment; quantity 2
        /// with increment 1 becomes 3. When ModifyAddToOrderOverlay.ShouldShow is true, the add
        /// waits for the overlay's answer. A null product does nothing.
        /// </summary>
        private async Task UpdateProductConfiguration(Product product, AnimationButtonParams buttonParams)
        {
            var activity = RegisterActivity.CurrentActivity;

            if (product != null)
            {
                var ExistingLineItem = await UpdateFromCart(product);

                ProductConfiguration productConfig = new ProductConfiguration(product);
                if (ExistingLineItem == null)
                {
                    productConfig = new ProductConfiguration(product) { Quantity = product.QuantityMinimumOrDefault };
                }
                else
                {
                    productConfig = ExistingLineItem.ProductConfiguration.Clone();

                    productConfig.Quantity = productConfig.Quantity + product.QuantityIncrementOrDefault;
                }

                // Quantities below the minimum are raised to it; with minimum 1, a computed 0
                // becomes 1. Above the maximum the user gets an alert and the quantity is left as
                // computed; with maximum 3, a computed 4 shows the limit alert naming 3.
                if (productConfig.Quantity < product.QuantityMinimumOrDefault)
                {
                    productConfig.Quantity = product.QuantityMinimumOrDefault;
                }
                else if (productConfig.Quantity > product.QuantityMaximumOrDefault)
                {
                    AlertHelper.ShowAlert("Sorry, you can't stock up on this! The max limit is " + product.QuantityMaximumOrDefault + " per order.");
                }

                if (await ModifyAddToOrderOverlay.ShouldShow())
                {
                    var modal = new ModifyAddToOrderOverlay(productConfig);
                    // The handler runs after the popup is pushed, once the user answers. Only a
                    // true answer adds the product, and the button is marked busy during that
                    // call.
                    modal.UpdateCart += async (shouldUpdateCart) =>
                        {
                            if (shouldUpdateCart)
                            {
                                if (buttonParams != null)
                                {
                                    buttonParams.Sender.IsBusy = true;
                                }

                                await AddProductToCart(activity, ExistingLineItem, productConfig);

                                if (buttonParams != null)
                                {
                                    buttonParams.Sender.IsBusy = false;
                                }
                            }
                        };

                    await PopupNavigation.Instance.PushAsync(modal);
                }
                else
                {
                    await AddProductToCart(activity, ExistingLineItem, productConfig);
                }
            }
        }

        /// <summary>
        /// Adds a new line when there is no existing line id, otherwise updates that line; both
        /// service calls run on a background thread. On success it reloads the cart cache, chooses
        /// a toast, updates the cart item count through CartHelper and clears CurrentProduct. A
        /// health-warning error opens the alcohol dialog and leaves CurrentProduct set, so
        /// AlcoholVerify can retry. Any other error shows the generic update-error toast.
        /// </summary>
        private async Task AddProductToCart(AppCompatActivity context, LineItem existingLineItem, ProductConfiguration productConfig)
        {
            FdResponse response;
            if (existingLineItem?.CartLineId == null)
            {
                response = await Task.Run(() => { return CartService.Instance.AddToCart(productConfig); });
            }
            else
            {
                // The existing line's CartLineId is passed, so the service changes that line
                // instead of adding a second one.
                response = await Task.Run(() => { return CartService.Instance.UpdateCart(productConfig, existingLineItem.CartLineId); });
            }

            if (!response.HasErrors)
            {
                // The forced reload refreshes the cached cart before the item count is updated
                // below.
                await Task.Run(() => { return CartService.Instance.GetCartDetailCached(true); });

                // A message in ErrorString, else whether a line was added or updated, picks the toast to show.
                if (response.ErrorString?.Contains("Item has been added to cart successfully.") ?? existingLineItem?.CartLineId == null)
                {
                    // Reached when ErrorString contains the success phrase, or when ErrorString is
                    // null and no line existed before. Any other non-null ErrorString leads to the
                    // update toast.
                    Toast.MakeText(context, Resource.String.added_message_part1, ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(context, Resource.String.update_message_part1, ToastLength.Short).Show();
                }

                CartHelper.SetCartItemCount();
                this.CurrentProduct = null;
            }
            else if (response.Errors.ContainsKey(ApiErrors.HealthWarning))
            {
                // The alcohol dialog is shown on the same activity that started the add.
                alcoholDialogBox(context);
            }
            else
            {
                Toast.MakeText(context, Resource.String.update_error_message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Builds the health-warning dialog from alcohol_message_dialog. OK runs AlcoholVerify and
        /// Close runs closePopupClicked. The replacement overlay is dismissed before the dialog is
        /// shown. The dialog is stored in alcoholDialog so the handlers can reach it.
        /// </summary>
        private void alcoholDialogBox(AppCompatActivity context)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            Android.Views.View dialogAlcoholView = context.LayoutInflater.Inflate(Resource.Layout.alcohol_message_dialog, null);
            AndroidWebkit.WebView webview = dialogAlcoholView.FindViewById<global::Android.Webkit.WebView>(Resource.Id.webviewAlcohol);
            TextView addButton = dialogAlcoholView.FindViewById<TextView>(Resource.Id.btnOK);
            TextView closeButton = dialogAlcoholView.FindViewById<TextView>(Resource.Id.btnClose);

            addButton.Visibility = ViewStates.Visible;
            closeButton.Visibility = ViewStates.Visible;

            AndroidWebkit.WebViewClient client = new AndroidWebkit.WebViewClient();
            webview.SetWebViewClient(client);
            webview.Settings.JavaScriptEnabled = true;
            // The warning HTML is loaded with JavaScript enabled and an empty base URL and history
            // URL.
            webview.LoadDataWithBaseURL("", AlcoholAcknowledgeHealthWarningRequest.HtmlWarning, "text/html", "UTF-8", "");

            builder.SetView(dialogAlcoholView);
            addButton.Click += AlcoholVerify;
            closeButton.Click += closePopupClicked;
            UnavailableProductReplacementOverlay.DismissOverlay?.Invoke();
            alcoholDialog = builder.Show();
            alcoholDialog.DismissEvent += AlcoholDialog_DismissEvent;
        }

        /// <summary>
        /// Sends any dismissal of the dialog through the close handler, the same one the Close
        /// button uses.
        /// </summary>
        private void AlcoholDialog_DismissEvent(object sender, EventArgs e)
        {
            closePopupClicked(null, null);
        }

        /// <summary>
        /// Acts only while the dialog is still showing, so a second call after dismissal does
        /// nothing. If the replacement overlay was open, ShowOverlay asks for it back before the
        /// dialog closes.
        /// </summary>
        void closePopupClicked(object sender, EventArgs e)
        {
            if (alcoholDialog.IsShowing)
            {
                if (UnavailableProductReplacementOverlay.IsOverlayOpen)
                {
                    ShowOverlay?.Invoke();
                }

                alcoholDialog.Dismiss();
            }
        }

        /// <summary>
        /// Closes the dialog and records the acknowledgement with AlcoholService. If that succeeds,
        /// it reruns UpdateProductConfiguration with the CurrentProduct and buttonParams fields
        /// left by the failed add, marking the button busy while it runs. A false acknowledgement
        /// ends the flow without a message.
        /// </summary>
        async void AlcoholVerify(object sender, EventArgs e)
        {
            alcoholDialog.Dismiss();
            if (await AlcoholService.Instance.AcknowledgeAlcoholWarning())
            {
                buttonParams.Sender.IsBusy = true;
                await UpdateProductConfiguration(this.CurrentProduct, buttonParams);
                buttonParams.Sender.IsBusy = false;
            }
        }

        /// <summary>
        /// Waits for login, then reads the cached cart without forcing a reload and looks for an
        /// existing line for the product. A line for a configurable product is ignored and null is
        /// returned. Such products therefore always get a new line instead of a quantity increase.
        /// </summary>
        private async Task<LineItem> UpdateFromCart(Product CurrentProduct)
        {
            await AccountService.Instance?.WaitForLogin();
            LineItem ExistingLineItem = null;
            var cartDetailCairesult = await CartService.Instance?.GetCartDetailCached(false); //get once to make sure a cart exists... Cart will be retreived later as needed.....
            if (cartDetailCairesult != null && CurrentProduct != null)
            {
                ExistingLineItem = cartDetailCairesult.FindItem(CurrentProduct.ProdId);
                if (ExistingLineItem != null && await ExistingLineItem.ProductConfiguration?.IsConfigurableProduct() == true)
                {
                    ExistingLineItem = null;
                }

            }

            return ExistingLineItem;
        }

        /// <summary>
        /// Works like OnLoginClickedFromDonation, but the activity must implement
        /// ICallLoginFromAddToCart. It receives the stored buttonParams and mode, and the login
        /// result returns under Request_Code_Login_From_AddToCart.
        /// </summary>
        void OnLoginBtnClicked(HelperMethods.AccessMode mode)
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;
                (activity as ICallLoginFromAddToCart).CallLoginFromAddToCart(this.buttonParams, mode);
                var intent = new Intent(activity, typeof(LoginActivity));
                intent.PutExtra("mode", JsonHelper.Serialize(mode));
                // We should call LoginActivity from activity context but not from fragment and it is getting handled in LoginActivity.cs class.
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Login_From_AddToCart);
                activity.OverridePendingTransition(Resource.Animation.anim_open_login_from_right, Resource.Animation.anim_exit_login_out_right);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Both LearnMore methods open the same terms popup with DP_TERMS_URL.
        /// </summary>
        public void LearnMoreDP()
        {
            var activity = RegisterActivity.CurrentActivity;
            HelperMethods.LoadWebViewPopup("Terms and Conditions", FdApiClientUrl.DP_TERMS_URL, activity);
        }

        public void LearnMoreAutoRenewal()
        {
            var activity = RegisterActivity.CurrentActivity;
            HelperMethods.LoadWebViewPopup("Terms and Conditions", FdApiClientUrl.DP_TERMS_URL, activity);
        }

        #endregion

        /// <summary>
        /// Either finishes the current activity or pops one entry off its fragment back stack.
        /// Nothing happens without a live activity. When finishing, the two animation flags choose
        /// the transition: fade and zoom, fade only, zoom only (the default), or neither. A
        /// resultCode, when given, is set as the activity result before Finish.
        /// </summary>
        public void NavigateBack(bool finishActivity = false, bool fadeAnimation = false, bool zoomAnimation = true, string resultCode = null)
        {
            if (RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
            {
                if (finishActivity)
                {
                    int enter = -1, exit = -1;

                    if (fadeAnimation && zoomAnimation)
                    {
                        enter = Resource.Animation.go_back_fade_zoom_in;
                        exit = Android.Resource.Animation.FadeOut;
                    }
                    else if (fadeAnimation)
                    {
                        enter = Resource.Animation.fade_out;
                        exit = Android.Resource.Animation.FadeOut;
                    }
                    else if (zoomAnimation)
                    {
                        enter = Resource.Animation.go_back_fade_zoom_in;
                        exit = Resource.Animation.anim_slide_out_left;
                    }
                    else
                    {
                        enter = Resource.Animation.fade_out;
                        exit = Resource.Animation.anim_slide_out_left;
                    }

                    if (!string.IsNullOrEmpty(resultCode))
                    {
                        Android.App.Result result;

                        // "Ok", "Canceled" and "FirstUser" map to the Android result of the same
                        // name. Any other text, such as "ok" in lower case, becomes Canceled.
                        switch (resultCode)
                        {
                            case "Ok":
                                result = Android.App.Result.Ok;
                                break;
                            case "Canceled":
                                result = Android.App.Result.Canceled;
                                break;
                            case "FirstUser":
                                result = Android.App.Result.FirstUser;
                                break;
                            default:
                                result = Android.App.Result.Canceled;
                                break;
                        }

                        RegisterActivity.CurrentActivity.SetResult(result);
                    }

                    // The transition is overridden after Finish so that it applies to this
                    // activity's exit.
                    RegisterActivity.CurrentActivity.Finish();
                    RegisterActivity.CurrentActivity.OverridePendingTransition(enter, exit);
                }
                else
                {
                    try
                    {
                        // A PopBackStack failure is logged rather than passed to the caller.
                        RegisterActivity.CurrentActivity.SupportFragmentManager.PopBackStack();
                    }
                    catch (Exception ex)
                    {
                        InsightsHelper.Warn(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the toolbar by id in the current activity; if the layout has none, the call
        /// does nothing. The title is set on the main thread, so callers may run on another thread.
        /// </summary>
        public void SetToolbarTitle(string title)
        {
            var activity = RegisterActivity.CurrentActivity;
            var toolBar = activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

            if (toolBar != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    toolBar.Title = title;
                });
            }
        }

        /// <summary>
        /// Maps the checkout section to a string resource id and passes it as the "CheckoutOption"
        /// extra. For example, VerifyDeliveryInfo sends the addNewAddress resource id. A section
        /// without a case sends 0.
        /// </summary>
        public void GoToCheckout(CheckoutOption checkoutOption)
        {
            int option = 0;
            switch (checkoutOption)
            {
                case CheckoutOption.DeliveryAddress:
                    option = Resource.String.address;
                    break;
                case CheckoutOption.DeliveryTime:
                    option = Resource.String.deliveryTime;
                    break;
                case CheckoutOption.Payment:
                    option = Resource.String.payment;
                    break;
                case CheckoutOption.VerifyDeliveryInfo:
                    option = Resource.String.addNewAddress;
                    break;
                case CheckoutOption.Tip:
                    option = Resource.String.addATip;
                    break;
                case CheckoutOption.DeliveryInstructions:
                    option = Resource.String.deliveryinstructionsChange;
                    break;
                case CheckoutOption.MobileNumber:
                    option = Resource.String.editpushnotifications;
                    break;
            }

            var activity = RegisterActivity.CurrentActivity;
            var intent = new Intent(activity, typeof(CheckoutActivity));
            intent.PutExtra("CheckoutOption", option);
            activity.StartActivityForResult(intent, HelperMethods.Request_Code_Checkout);
            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        /// <summary>
        /// Subscribes a handler that reloads the payments page and refreshes checkout when the
        /// PayPal helper reports an action, then hands the helper the current activity. Each call
        /// adds another subscription. The spinner is shown and hidden synchronously, so it covers
        /// only the time until SetPayPalPaymentOption returns.
        /// </summary>
        public void SetPayPalPaymentOption()
        {
            var progressSpinner = ProgressHelper.ShowGlobalProgressSpinner();
            PayPalHelperAndroid.Instance.OnPayPalAction += () =>
            {
                PaymentsPage.PaymentReload?.Invoke();
                CheckoutPage.RefreshCheckout?.Invoke(false);
            };
            PayPalHelperAndroid.Instance.SetPayPalPaymentOption(RegisterActivity.CurrentActivity);
            progressSpinner.HideSpinner();
        }

        /// <summary>
        /// Same pattern for Venmo, through OnVenmoAction.
        /// </summary>
        public void SetVenmoPaymentOption()
        {
            var progressSpinner = ProgressHelper.ShowGlobalProgressSpinner();
            PayPalHelperAndroid.Instance.OnVenmoAction += () =>
            {
                PaymentsPage.PaymentReload?.Invoke();
                CheckoutPage.RefreshCheckout?.Invoke(false);
            };
            PayPalHelperAndroid.Instance.SetVenmoPaymentOption(RegisterActivity.CurrentActivity);
            progressSpinner.HideSpinner();
        }

        /// <summary>
        /// Submits the order and turns the reply into the next screen. The bottom buttons are
        /// disabled first; a page that is not a DPCheckoutPage is treated as a CheckoutPage. An
        /// order being modified goes through OrderModifySubmit unless the cart holds only a
        /// delivery pass, in which case it is submitted as a new checkout. The reply is handled
        /// only while the app is in the foreground and the activity is alive. Each path hides the
        /// spinner, and exceptions are logged.
        /// </summary>
        public async Task PlaceOrder(Page checkoutPage)
        {
            if (checkoutPage is DPCheckoutPage)
            {
                (checkoutPage as DPCheckoutPage).SetUpBottomButtonsState(false);
            }
            else
            {
                (checkoutPage as CheckoutPage).SetUpBottomButtonsState(false);
            }


            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                var activity = RegisterActivity.CurrentActivity;
                string orderType;
                SubmitOrderResponse result;
                // orderType, "Modify" or "Checkout", is passed to the order-complete screen and
                // chooses the accessibility announcement.
                if (OrderService.Instance.InModifyMode && !CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
                {
                    orderType = "Modify";
                    result = await OrderService.Instance.OrderModifySubmit(true);
                }
                else
                {
                    orderType = "Checkout";
                    result = await OrderService.Instance.SubmitOrder(true, CartService.Instance.IsDeliveryPassCart);
                }

                AlcoholFragment dialogFragment = null;

                if (activity != null && BaseActivity.isAppInForeGround && !activity.IsFinishing && result != null)
                {
                    // Age, address and timeslot problems each build an AlcoholFragment in the
                    // matching mode, which is shown after this if-chain. A retry from the fragment
                    // calls PlaceOrder again and then turns the bottom buttons back on. Declining
                    // the address or timeslot fix opens checkout at that section.
                    if (result.UnverifiedAge)
                    {
                        dialogFragment = new AlcoholFragment(AlcoholMode.AgeVerify, activity);
                        dialogFragment.alcoholActionComplete += async retry =>
                        {
                            // For age verification the checkout page is refreshed whatever the
                            // user chose, before any retry.
                            CheckoutPage.RefreshCheckout?.Invoke(false);
                            if (retry)
                            {
                                var retrySpinner = ProgressHelper.ShowGlobalProgressSpinner();
                                await PlaceOrder(checkoutPage);
                                if (checkoutPage is DPCheckoutPage)
                                {
                                    (checkoutPage as DPCheckoutPage).SetUpBottomButtonsState(true);
                                }
                                else
                                {
                                    (checkoutPage as CheckoutPage).SetUpBottomButtonsState(true);
                                }
                                retrySpinner.HideSpinner();
                            }
                        };
                    }
                    else if (result.InvalidAddress)
                    {
                        dialogFragment = new AlcoholFragment(AlcoholMode.Address, activity);
                        dialogFragment.alcoholActionComplete += async retry =>
                        {
                            if (retry)
                            {
                                var retrySpinner = ProgressHelper.ShowGlobalProgressSpinner();
                                await PlaceOrder(checkoutPage);
                                if (checkoutPage is DPCheckoutPage)
                                {
                                    (checkoutPage as DPCheckoutPage).SetUpBottomButtonsState(true);
                                }
                                else
                                {
                                    (checkoutPage as CheckoutPage).SetUpBottomButtonsState(true);
                                }
                                retrySpinner.HideSpinner();
                            }
                            else
                            {
                                GoToCheckout(CheckoutOption.DeliveryAddress);
                            }
                        };
                    }
                    else if (result.InvalidTimeslot)
                    {
                        dialogFragment = new AlcoholFragment(AlcoholMode.Timeslot, activity);
                        dialogFragment.alcoholActionComplete += async retry =>
                        {
                            if (retry)
                            {
                                var retrySpinner = ProgressHelper.ShowGlobalProgressSpinner();
                                await PlaceOrder(checkoutPage);
                                if (checkoutPage is DPCheckoutPage)
                                {
                                    (checkoutPage as DPCheckoutPage).SetUpBottomButtonsState(true);
                                }
                                else
                                {
                                    (checkoutPage as CheckoutPage).SetUpBottomButtonsState(true);
                                }
                                retrySpinner.HideSpinner();
                            }
                            else
                            {
                                GoToCheckout(CheckoutOption.DeliveryTime);
                            }
                        };
                    }
                    else if (result.Errors.ContainsKey(ApiErrors.InvalidReservation))
                    {
                        // The cached timeslots are dropped and loaded again, so later reads get
                        // the current slots. The alert then names pickup or delivery, depending on
                        // the selected mode.
                        TimeSlotService.Instance.ClearTimeslotCache();
                        await TimeSlotService.Instance.GetTimeslotsCached();
                        AlertHelper.ShowAlert($"{(AddressService.PickupIsSelected ? "Pickup" : "Delivery")} Time Expired", $"The {(AddressService.PickupIsSelected ? "pickup" : "delivery")} timeslot you selected is no longer available.");
                        spinner.HideSpinner();
                    }
                    else if (result.Errors.ContainsKey(ApiErrors.CreditCardFailedUponCheckout))
                    {
                        // Opens checkout on the payment-method section in failed-payment mode and
                        // waits on PaymentsPage.PaymentTask. An error in that reply is shown as an
                        // alert. The spinner is hidden before the wait.
                        spinner.HideSpinner();

                        if (BaseActivity.isAppInForeGround && !activity.IsFinishing)
                        {
                            var intent = new Intent(activity, typeof(CheckoutActivity));
                            intent.PutExtra("CheckoutOption", Resource.String.checkout_payment_method);
                            intent.PutExtra("paymentViewType", JsonHelper.Serialize(PaymentViewType.FailedPayment));
                            activity.StartActivityForResult(intent, HelperMethods.Request_Code_Checkout);
                            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);

                            var response = await PaymentsPage.PaymentTask.Task;
                            if (response.HasErrors)
                            {
                                FdAlertHelper.ShowResponseAlert(response);
                            }
                        }
                    }
                    else if (result.ATPError)
                    {
                        // ATPPage.HandleATPErrors decides whether to continue. On proceed, the
                        // page is handed to ATPActivity through its static field before that
                        // activity starts.
                        var atpPage = new ATPPage();
                        var proceed = await atpPage.HandleATPErrors(result);
                        if (proceed && BaseActivity.isAppInForeGround && !activity.IsFinishing)
                        {
                            ATPActivity.ATPPage = atpPage;
                            var atpIntent = new Intent(activity, typeof(ATPActivity));
                            activity.StartActivity(atpIntent);
                            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                        }

                        spinner.HideSpinner();
                    }
                    else
                    {
                        if (result.HasErrors)
                        {
                            FdAlertHelper.ShowResponseAlert(result);
                            spinner.HideSpinner();
                        }
                        else if (result.OrderDetails != null && result.OrderDetails.CartDetail != null && result.OrderDetails.CartDetail.DeliveryPassCartOnly)
                        {
                            if (BaseActivity.isAppInForeGround && !activity.IsFinishing)
                            {
                                ShowOrderCompletePage(result.OrderDetails, orderType);
                            }

                            // These reloads are started but not awaited, and the spinner is hidden
                            // without waiting for them.
                            CartService.Instance.GetCartDetailCached(true);
                            spinner.HideSpinner();
                        }
                        else
                        {
                            // After a successful order, a MasterPass payment is cleared from
                            // PaymentService.
                            if (PaymentService.Instance.CurrentPayment.IsMasterPass)
                            {
                                PaymentService.Instance.CurrentPayment = null;
                            }

                            if (BaseActivity.isAppInForeGround && !activity.IsFinishing)
                            {
                                ShowOrderCompletePage(result.OrderDetails, orderType);

                                string announcement = orderType == "Modify" ? "Order Changed" : "Order Confirmed";
                                ProgressHelperAndroid.ProgressSpinner?.AnnounceForAccessibility(announcement);
                            }

                            CartService.Instance.GetCartDetailCached(true);
                            OrderService.Instance.GetOrderHistory(true);

                            // When the reply allows it, a Play review flow is requested, and the
                            // completion listener receives the manager.
                            if (result.AppReviewEnabled)
                            {
                                var manager = Com.Google.Android.Play.Core.Review.ReviewManagerFactory.Create(RegisterActivity.CurrentActivity);
                                manager.RequestReviewFlow().AddOnCompleteListener(new OnCompleteListener(manager));
                            }

                            spinner.HideSpinner();
                        }
                    }

                    // The fragment built in the age, address or timeslot branch is shown last. Its
                    // tag "alcoholFragment" is also used by AlcoholAgeVerification.
                    if (dialogFragment != null)
                    {
                        dialogFragment.ShowsDialog = true;
                        dialogFragment.Show(activity?.SupportFragmentManager, "alcoholFragment");
                        spinner.HideSpinner();
                    }
                }
                else
                {
                    spinner.HideSpinner();
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                spinner.HideSpinner();
            }
        }

        /// <summary>
        /// Opens the completion screen for a result, with orderType and the order detail as JSON.
        /// </summary>
        public void ShowOrderCompletePage(OrderDetail orderDetail, string orderType)
        {
            var activity = RegisterActivity.CurrentActivity;
            var intent = new Intent(activity, typeof(OrderCompleteActivity));
            intent.PutExtra("orderType", orderType);
            intent.PutExtra("orderDetail", JsonHelper.Serialize(orderDetail));
            activity.StartActivityForResult(intent, HelperMethods.Request_Code_OrderComplete);
            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        /// <summary>
        /// Opens the product list for a home section, with the section passed as JSON.
        /// </summary>
        public void ViewAllProducts(HomeDetail homeDetail)
        {
            var context = RegisterActivity.CurrentActivity;
            var intent = new Intent(context, typeof(FDRProductListActivity));
            intent.PutExtra("homeDetail", JsonHelper.Serialize(homeDetail));
            context.StartActivityForResult(intent, HelperMethods.Request_Code_FDShopFragment);
            context.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        /// <summary>
        /// The search term is passed as a plain string extra.
        /// </summary>
        public void ShowSearchResults(string searchTerm)
        {
            var context = RegisterActivity.CurrentActivity;
            var intent = new Intent(context, typeof(SearchActivity));
            intent.PutExtra("SearchTerm", searchTerm);
            context.StartActivityForResult(intent, HelperMethods.Request_Code_SearchActivity);
            context.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        public void HideKeyboard()
        {
            HelperMethods.HideKeyboard(RegisterActivity.CurrentActivity);
        }

        /// <summary>
        /// Guarded by the isMyStoreOpen flag in shared preferences. The flag is set before
        /// MyStoreActivity starts, and while it is true later calls do nothing, so the screen
        /// cannot open twice.
        /// </summary>
        public void SelectMyStoreOption(string option)
        {
            var activity = RegisterActivity.CurrentActivity;

            if (!HelperMethods.GetSharedBooleanData(HelperMethods.isMyStoreOpen, activity))
            {
                HelperMethods.PutSharedBooleanData(HelperMethods.isMyStoreOpen, true, activity);
                var intent = new Intent(activity, typeof(MyStoreActivity));
                intent.PutExtra("MyStoreOption", option);
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_MyStoreSelection);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Opens only for a category with an id and a live activity. A category page view is first
        /// sent to BloomReachProvider with the lower-cased name.
        /// </summary>
        public void StartSubCategoryActivity(Category category)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (category?.CatId != null && activity != null && !activity.IsFinishing)
            {
                new BloomReachProvider().CategoryPageView(category, category.Name.ToLower());

                Intent intent = new Intent(activity, typeof(SubCategoryActivity));
                intent.PutExtra("categoryId", category.CatId);
                intent.PutExtra("category", JsonHelper.Serialize(category));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_SubCategoryActivity);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// The page is stored in SearchActivity's static field and then loaded as a fragment into
        /// the current activity's container.
        /// </summary>
        public void ShowProductsByCategory(SearchProductsPage searchProductsPage)
        {
            SearchActivity.searchProductsPage = searchProductsPage;

            this.LoadFormsPageAsFragment(SearchActivity.searchProductsPage);
        }

        /// <summary>
        /// The new ProductsPage is stored in SubCategoryActivity's static field. The fragment is
        /// added under the back-stack name "FDShopFragment-" plus the category name, for example
        /// "FDShopFragment-Dairy", and the toolbar takes that name. The fragment is created even
        /// when the activity is not in a state to show it.
        /// </summary>
        public void ShowProductsByCategory(Category category)
        {
            var activity = RegisterActivity.CurrentActivity;
            SubCategoryActivity.productsPage = new ProductsPage();
            SubCategoryActivity.productsPage.SelectedCategory = category;

            var fragment = SubCategoryActivity.productsPage.CreateSupportFragment(activity);
            if (activity != null && BaseActivity.isAppInForeGround && !activity.IsFinishing)
            {
                activity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.container, fragment).AddToBackStack("FDShopFragment-" + category.Name).Commit();
                SetToolbarTitle(category.Name);
            }
        }

        /// <summary>
        /// Same pattern for a subcategory list, with an unnamed back-stack entry.
        /// </summary>
        public void ShowSubCategories(Category category, List<Category> subcategories)
        {
            var activity = RegisterActivity.CurrentActivity;
            var fragment = new DepartmentCategoriesPage() { NavigationBarTitle = category.Name, Subcategories = subcategories }.CreateSupportFragment(activity);
            if (BaseActivity.isAppInForeGround && !activity.IsFinishing)
            {
                activity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.container, fragment).AddToBackStack(null).Commit();

                SetToolbarTitle(category.Name);
            }
        }

        /// <summary>
        /// Inside BottomNavigationMainActivity, the tab and any My Store option are selected in
        /// place. From any other activity, both go into one intent, and the activity finishes with
        /// Ok and that intent as its result, so the activity below can act on it. For example,
        /// SwitchToTab(Shop, "Order History") from WismoActivity builds an intent with the Shop
        /// item id and the option, then finishes.
        /// </summary>
        public void SwitchToTab(GlobalTabSection tabSection, string myStoreOption = null)
        {
            FDIntent intent = null;

            int navItemId = HelperMethods.GetNavItemId(tabSection);
            // A section without a nav item (id 0) goes only through the My Store part below.
            if (navItemId != 0)
            {
                if (RegisterActivity.CurrentActivity?.GetType() == typeof(BottomNavigationMainActivity))
                {
                    BottomNavigationMainActivity.Instance?.SelectBottomNavigationItem(navItemId);
                }
                else
                {
                    // The same intent variable passes through both builders, so the nav id and the
                    // option end up on one intent.
                    intent = HelperMethods.GetIntentWithNavItemId(navItemId, intent);
                }
            }

            if (!string.IsNullOrEmpty(myStoreOption))
            {
                if (RegisterActivity.CurrentActivity?.GetType() == typeof(BottomNavigationMainActivity))
                {
                    SelectMyStoreOption(myStoreOption);
                }
                else
                {
                    intent = HelperMethods.GetIntentWithMyStoreOption(myStoreOption, intent);
                }
            }

            // Nothing finishes when neither part produced an intent, as inside the main activity.
            if (intent != null && RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
            {
                RegisterActivity.CurrentActivity?.SetResult(Android.App.Result.Ok, intent);
                RegisterActivity.CurrentActivity?.Finish();
                RegisterActivity.CurrentActivity?.OverridePendingTransition(Resource.Animation.go_back_fade_zoom_in, Resource.Animation.anim_slide_out_left);
            }
        }

        public void StartCreditRequestActivity(SelfCreditOrder selectedOrder, SelfCreditGetOrderDetailsResponse detailsResponse)
        {
            var activity = RegisterActivity.CurrentActivity;
            var intent = new Intent(activity, typeof(CreditRequestActivity));
            intent.PutExtra("selectedOrder", JsonHelper.Serialize(selectedOrder));
            intent.PutExtra("detailsResponse", JsonHelper.Serialize(detailsResponse));
            activity.StartActivityForResult(intent, HelperMethods.Request_Code_CreditRequest);
            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }


        /// <summary>
        /// Replaces the container with a fragment made from the Forms page and records it on the
        /// back stack. A null backStackName gives an unnamed entry. The animated form sets enter,
        /// exit and both pop animations.
        /// </summary>
        public void LoadFormsPageAsFragment(ContentPage page, string backStackName = null, bool isAnimated = true)
        {
            var activity = RegisterActivity.CurrentActivity;


            if (isAnimated)
                activity.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out, Resource.Animation.slide_left_in, Resource.Animation.slide_right_out)
                .Replace(Resource.Id.container, page.CreateSupportFragment(activity)).AddToBackStack(backStackName).Commit();
            else
                activity.SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.container, page.CreateSupportFragment(activity)).AddToBackStack(backStackName).Commit();
        }

        /// <summary>
        /// Shows or hides the support action bar. Nothing happens without an activity or an action
        /// bar.
        /// </summary>
        public void SetToolbarVisibility(bool isVisible)
        {
            if (isVisible)
                RegisterActivity.CurrentActivity?.SupportActionBar?.Show();
            else
                RegisterActivity.CurrentActivity?.SupportActionBar?.Hide();
        }

        /// <summary>
        /// Empty or null URLs are ignored. Any other URL goes out as a view intent, and Android
        /// picks the app that handles it.
        /// </summary>
        public void OpenBrowser(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                BrowserIntent intent = new BrowserIntent(BrowserIntent.ActionView, AndroidNet.Uri.Parse(url));
                ((FDContext)RegisterActivity.CurrentActivity).StartActivity(intent);
            }
        }

        /// <summary>
        /// Both coupon alert calls run on the main thread, since they work with the snackbar that
        /// IsUnappliedCouponsAlertShown checks.
        /// </summary>
        public void ShowUnappliedCouponsAlert()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CartHelper.ShowUnappliedCouponsAlert();
            });
        }

        public void HideUnappliedCouponsAlert()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CartHelper.HideUnappliedCouponsAlert();
            });
        }

        /// <summary>
        /// True only when the snackbar exists and is currently shown.
        /// </summary>
        public bool IsUnappliedCouponsAlertShown()
        {
            return CartHelper.UnappliedCouponsSnackbar != null && CartHelper.UnappliedCouponsSnackbar.IsShown;
        }

        /// <summary>
        /// Stores in shared preferences, under isRgPopupOpen, whether an Rg popup is open.
        /// </summary>
        public void MarkRgPopupOpen(bool isOpen)
        {
            HelperMethods.PutSharedBooleanData(HelperMethods.isRgPopupOpen, isOpen, RegisterActivity.CurrentActivity);
        }

        /// <summary>
        /// Opens login with plain StartActivity, so no result comes back to the calling activity.
        /// </summary>
        public void ShowLoginPage(bool waitForInitialization = false, bool isFromDeliveryPass = false)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(LoginActivity));
                intent.PutExtra("waitForInitialization", waitForInitialization);
                intent.PutExtra("isFromDeliveryPass", isFromDeliveryPass);
                activity.StartActivity(intent);
                activity.OverridePendingTransition(Resource.Animation.anim_open_login_from_right, Resource.Animation.anim_exit_login_out_right);
            }
        }

        /// <summary>
        /// Opens My Store on the "Payment Methods" option, with the view type passed as JSON.
        /// </summary>
        public void ShowPaymentsPage(PaymentViewType paymentViewType = PaymentViewType.Standard)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(MyStoreActivity));
                intent.PutExtra("MyStoreOption", "Payment Methods");
                intent.PutExtra("paymentViewType", JsonHelper.Serialize(paymentViewType));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_MyStoreSelection);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// The URL and type are passed as plain strings. The exit animation is fade_out instead of
        /// the usual slide.
        /// </summary>
        public void StartHPFActivity(string url, string type)
        {
            var activity = RegisterActivity.CurrentActivity;
            var intent = new Intent(activity, typeof(HPFActivity));
            intent.PutExtra("url", url);
            intent.PutExtra("type", type);
            activity.StartActivityForResult(intent, HelperMethods.Request_Code_HPF_Activty);
            activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.fade_out);
        }

        /// <summary>
        /// Starts the card scanner requiring expiry and CVV but not postal code, with its logo
        /// shown. The result arrives in the current activity under request code 101.
        /// </summary>
        public void ScanCard()
        {
            var scanCardIntent = new Intent(RegisterActivity.CurrentActivity, typeof(Card.IO.CardIOActivity));
            scanCardIntent.PutExtra(Card.IO.CardIOActivity.ExtraRequireExpiry, true);
            scanCardIntent.PutExtra(Card.IO.CardIOActivity.ExtraRequireCvv, true);
            scanCardIntent.PutExtra(Card.IO.CardIOActivity.ExtraRequirePostalCode, false);
            scanCardIntent.PutExtra(Card.IO.CardIOActivity.ExtraUseCardioLogo, true);

            RegisterActivity.CurrentActivity.StartActivityForResult(scanCardIntent, 101);
        }

        /// <summary>
        /// Opens My Store on the "Delivery Addresses" option, with the view type passed as JSON.
        /// </summary>
        public void ShowAddressPage(AddressViewType addressViewType = AddressViewType.Standard)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(MyStoreActivity));
                intent.PutExtra("MyStoreOption", "Delivery Addresses");
                intent.PutExtra("addressViewType", JsonHelper.Serialize(addressViewType));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_MyStoreSelection);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Opens checkout with no section extra, under the delivery-pass request code.
        /// </summary>
        public void ShowDPCheckout()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(CheckoutActivity));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_Checkout_DP);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Pushes the free-trial settings page as a fragment in the container, on an unnamed
        /// back-stack entry.
        /// </summary>
        public void ShowDPFreeTrialSettings()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var fragment = new DPFreeTrialOptedPage().CreateSupportFragment(activity);
                activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_right_in, Resource.Animation.slide_out_left, Resource.Animation.slide_left_in, Resource.Animation.slide_right_out).Replace(Resource.Id.container, fragment).AddToBackStack(null).Commit();
            }
        }

        /// <summary>
        /// The success screen uses FDConstants.DELIVERY_PASS_SUCCESS as its request code, not
        /// Request_Code_DeliveryPass.
        /// </summary>
        public void ShowDPFreeTrialSuccess()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(DeliveryPassActivity));
                intent.PutExtra("dpType", JsonHelper.Serialize(DeliveryPassType.DPFreeTrialSuccess));
                activity.StartActivityForResult(intent, FDConstants.DELIVERY_PASS_SUCCESS);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// The error page is pushed under the back-stack name "DeliveryPassError".
        /// </summary>
        public void ShowDPErrorPage()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var fragment = new GenericError().CreateSupportFragment(activity);
                activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_right_in, Resource.Animation.slide_out_left, Resource.Animation.slide_left_in, Resource.Animation.slide_right_out)
                    .Replace(Resource.Id.container, fragment).AddToBackStack("DeliveryPassError").Commit();
            }
        }

        /// <summary>
        /// The mode starts as settings. It changes to plans only when the account has no pass
        /// status at all and the cart is not free-trial eligible. With no status and eligibility,
        /// it stays on settings.
        /// </summary>
        public void ShowDPSettings()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                DeliveryPassType type = DeliveryPassType.DPSettings;
                if (AccountService.Instance.IsDPActiveOrPending())
                {
                    type = DeliveryPassType.DPSettings;
                }
                else if (AccountService.Instance.DeliveryPassInfo?.DeliveryPassStatus == null && !CartService.Instance._cachedCartDetail.DpFreeTrialEligible)
                {
                    type = DeliveryPassType.DPPlans;
                }

                var intent = new Intent(activity, typeof(DeliveryPassActivity));
                intent.PutExtra("dpType", JsonHelper.Serialize(type));
                activity.StartActivityForResult(intent, HelperMethods.Request_Code_DeliveryPass);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Opens ContactUsActivity with plain StartActivity when the activity is alive.
        /// </summary>
        public void ShowContactUs()
        {
            var activity = RegisterActivity.CurrentActivity;

            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(ContactUsActivity));
                activity.StartActivity(intent);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Both calendar permissions must be granted. If either is missing, both are requested with
        /// code 115 and no event is made in this call. With both granted, the event is created
        /// through the shared FormsHelper, from the timeslot's start to its end.
        /// </summary>
        public void CheckCalenderPermissions(Timeslot currentTimeslots)
        {
            var activity = RegisterActivity.CurrentActivity;
            string[] permissions = { Android.Manifest.Permission.ReadCalendar, Android.Manifest.Permission.WriteCalendar };
            bool hasPermissions = true;
            foreach (var permission in permissions)
            {
                // Folds both checks into one flag, so one denied permission makes it false.
                hasPermissions = hasPermissions && ContextCompat.CheckSelfPermission(activity, permission) == Android.Content.PM.Permission.Granted;
            }

            if (!hasPermissions)
            {
                ActivityCompat.RequestPermissions(activity, permissions, 115);
            }
            else
            {
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.CreateCalenderEvent("EvdeRio Delivery", currentTimeslots.Start, currentTimeslots.End);
            }
        }

        /// <summary>
        /// Inserts an event directly into the calendar provider with calendar_id 1, the alarm flag
        /// set, and "America/New_York" as the zone for start and end. A null URI from Insert means
        /// the provider stored no row, and the user is told so.
        /// </summary>
        public void CreateCalenderEvent(string eventName, DateTime startDateTime, DateTime endDateTime)
        {
            ContentValues eventValues = new ContentValues();
            eventValues.Put("calendar_id", 1);
            eventValues.Put("title", eventName);
            eventValues.Put("description", eventName);
            // Start and end are converted to epoch milliseconds by GetDateTimeMS, which reads them
            // in the device's default zone.
            eventValues.Put("dtstart", this.GetDateTimeMS(startDateTime.Year, startDateTime.Month, startDateTime.Day, startDateTime.Hour, startDateTime.Minute));
            eventValues.Put("dtend", this.GetDateTimeMS(endDateTime.Year, endDateTime.Month, endDateTime.Day, endDateTime.Hour, endDateTime.Minute));
            eventValues.Put("hasAlarm", true);
            eventValues.Put("eventTimezone", "America/New_York");
            eventValues.Put("eventEndTimezone", "America/New_York");

            // The insert goes through the current activity's ContentResolver.
            var uri = RegisterActivity.CurrentActivity.ContentResolver.Insert(Android.Provider.CalendarContract.Events.ContentUri, eventValues);

            if (uri != null)
            {
                AlertHelper.ShowAlert("Evderio delivery succesfully saved to Calendar.");
            }
            else
            {
                AlertHelper.ShowAlert("Evderio delivery event was not succesfully saved to Calendar.");
            }
        }

        /// <summary>
        /// Builds the time with a Java Calendar in the default zone. Java months start at 0, so
        /// month is reduced by one: 12 becomes 11, December. Seconds and milliseconds are not set
        /// here, so they keep the values GetInstance took from the current time.
        /// </summary>
        private long GetDateTimeMS(int yr, int month, int day, int hr, int min)
        {
            global::Java.Util.Calendar c = global::Java.Util.Calendar.GetInstance(global::Java.Util.TimeZone.Default);

            c.Set(Java.Util.CalendarField.DayOfMonth, day);
            c.Set(Java.Util.CalendarField.HourOfDay, hr);
            c.Set(Java.Util.CalendarField.Minute, min);
            c.Set(Java.Util.CalendarField.Month, month - 1);
            c.Set(Java.Util.CalendarField.Year, yr);

            return c.TimeInMillis;
        }

        /// <summary>
        /// Opens the chat screen with plain StartActivity when the activity is alive.
        /// </summary>
        public void OpenBoldChat()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(BoldChatActivity));
                activity.StartActivity(intent);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        /// <summary>
        /// Same plain launch for the send-message screen.
        /// </summary>
        public void StartSendMessageActivity()
        {
            var activity = RegisterActivity.CurrentActivity;
            if (activity != null && !activity.IsFinishing)
            {
                var intent = new Intent(activity, typeof(SendMessageActivity));
                activity.StartActivity(intent);
                activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
            }
        }

        public void ShowShoppingListProducts(string shopListTitle, List<Product> products)
        {
            var intent = new Intent(RegisterActivity.CurrentActivity, typeof(MyStoreActivity));
            intent.PutExtra("MyStoreOption", "Shopping Lists Products");
            intent.PutExtra("newProdList", JsonHelper.Serialize(products));
            intent.PutExtra("FDRShopListTitle", shopListTitle);
            RegisterActivity.CurrentActivity.StartActivityForResult(intent, HelperMethods.Request_Code_MyStoreSelection);
            RegisterActivity.CurrentActivity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
        }

        /// <summary>
        /// Synchronous overload for an order detail that is already loaded. Failures are logged.
        /// </summary>
        public void ViewReceipt(OrderDetail orderDetail)
        {
            try
            {
                var activity = RegisterActivity.CurrentActivity;

                if (!activity.IsFinishing)
                {
                    var intent = new Intent(activity, typeof(ReceiptActivity));
                    intent.PutExtra("orderDetail", JsonHelper.Serialize(orderDetail));
                    activity.StartActivity(intent);
                    activity.OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);
                }

            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// The completion callback ignores the retry flag. Any outcome finishes the current
        /// activity with Ok and the default zoom transition.
        /// </summary>
        public void AlcoholAgeVerification()
        {
            AlcoholFragment dialogFragment = new AlcoholFragment(AlcoholMode.AgeVerify, RegisterActivity.CurrentActivity);
            dialogFragment.alcoholActionComplete += retry =>
            {
                NavigateBack(true, false, true, "Ok");
            };
            dialogFragment.ShowsDialog = true;
            dialogFragment.Show(RegisterActivity.CurrentActivity.SupportFragmentManager, "alcoholFragment");
        }

        /// <summary>
        /// Dismissing the overlay finishes the current activity with Ok, in the same way.
        /// </summary>
        public void DeliveryAreaChange()
        {
            var deliveryAreaChangeOverlay = new DeliveryAreaChangeOverlay();
            deliveryAreaChangeOverlay.OverlayDismissed += () =>
            {
                NavigateBack(true, false, true, "Ok");
            };
            deliveryAreaChangeOverlay.Show(RegisterActivity.CurrentActivity.SupportFragmentManager, "DeliveryAreaChangeOverlay");
        }

        /// <summary>
        /// Completes the task source with the user's choice from SelectOrderTypeOverlay. It
        /// completes with false when the overlay should not show, or when the activity reports its
        /// state already saved; Android does not allow a fragment to be shown after that point. The
        /// handler is attached after Show, and the answer comes from a later user action.
        /// </summary>
        public void CheckModifyAddToOrder(ProductConfiguration productConfig, TaskCompletionSource<bool> taskCompletionSource)
        {
            var activity = RegisterActivity.CurrentActivity;
            if (SelectOrderTypeOverlay.ShouldShow)
            {
                var SelectOrderTypeModal = new SelectOrderTypeOverlay(activity, productConfig);
                if (!((BaseActivity)activity).isSavedInstanceStateDone())
                    SelectOrderTypeModal.Show(activity.SupportFragmentManager, "SelectOrderTypeOverlay");
                else
                {
                    taskCompletionSource.SetResult(false);
                    return;
                }

                SelectOrderTypeModal.orderTypeSelected += async (addtocart) =>
                    taskCompletionSource.SetResult(addtocart);
                return;
            }

            taskCompletionSource.SetResult(false);
        }

        /// <summary>
        /// Implemented by activities that start login for a donation. It receives the pending
        /// amount and callback before LoginActivity opens.
        /// </summary>
        public interface ICallLoginFromAddDonation
        {
            void CallLoginFromAddDonation(decimal donationAmount, Action<decimal> donationAddedAction);
        }
        /// <summary>
        /// Same as above for add-to-cart; it receives the stored button parameters and the access
        /// mode.
        /// </summary>
        public interface ICallLoginFromAddToCart
        {
            void CallLoginFromAddToCart(AnimationButtonParams buttonParams, HelperMethods.AccessMode mode);
        }
        /// <summary>
        /// Same as above for the product detail page; it receives the page object and is used by
        /// ShowAddressLocatorPopup.
        /// </summary>
        public interface ICallLoginFromPDP
        {
            void CallLoginFromPDP(ProductDetailsPage pdpObj, HelperMethods.AccessMode mode);
        }

        /// <summary>
        /// Shows the address-first popup for the product detail page. It announces "One More Thing
        /// Alert" to accessibility, removes any earlier locator fragment and shows a new one. Login
        /// and sign-up go to the activity's ICallLoginFromPDP, and choosing an address calls
        /// AddToCartClick on the page again. With an address already set, it does nothing.
        /// </summary>
        public void ShowAddressLocatorPopup(ProductDetailsPage pdpObj)
        {
            if (AddressService.Instance.CurrentAddress == null)
            {
                Xamarin.Forms.DependencyService.Get<Shared.Forms.Interfaces.IAccessibilityManager>().sendAccessibility("One More Thing Alert");

                var activity = RegisterActivity.CurrentActivity;
                ICallLoginFromPDP callLoginListner = (activity as ICallLoginFromPDP);

                // Clean repetitve fragment so that Address Locator Fragment does not shows previously searched item.
                Fragment prevFragment = activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                if (prevFragment != null && prevFragment.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Remove(prevFragment)
                        .Commit();
                }

                var addressLocatorModuleFragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.POPUP, true, activity, null, null, null);
                addressLocatorModuleFragment.LoginClick += () => { callLoginListner.CallLoginFromPDP(pdpObj, HelperMethods.AccessMode.Login); };
                addressLocatorModuleFragment.SignUpClick += () => { callLoginListner.CallLoginFromPDP(pdpObj, HelperMethods.AccessMode.CreateAccount); };
                addressLocatorModuleFragment.AddressSelected += () => { pdpObj.AddToCartClick(); };
                addressLocatorModuleFragment.disableMenu = true;
                if (!activity.IsFinishing)
                {
                    activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_up_in, Resource.Animation.slide_down_out, Resource.Animation.slide_up_in, Resource.Animation.slide_down_out)
                        .Replace(Resource.Id.addressBookLayout, addressLocatorModuleFragment, "AddressLocator").AddToBackStack("AddressLocator")
                        .Commit();
                    activity.FindViewById(Resource.Id.addressBookLayout).BringToFront();
                }
            }
        }

        /// <summary>
        /// Invalidates the options menu, then sets the refine flag on both SubCategoryActivity and
        /// SearchActivity to the inverse of isHidden.
        /// </summary>
        public void RefreshRefineButton(bool isHidden)
        {
            var activity = RegisterActivity.CurrentActivity;
            activity.InvalidateOptionsMenu();
            SubCategoryActivity.shouldShowRefine = !isHidden;
            SearchActivity.shouldShowRefine = !isHidden;
        }

        /// <summary>
        /// Acts only when the main bottom-navigation activity exists and has the express container.
        /// Gone removes the container from the layout instead of only hiding it.
        /// </summary>
        public void SetExpressVisibility(bool isVisible)
        {
            var expressContainer = BottomNavigationMainActivity.Instance?.FindViewById<FrameLayout>(Resource.Id.expressContainer);
            if (expressContainer != null)
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    expressContainer.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
                });
            }
        }
    }
}
