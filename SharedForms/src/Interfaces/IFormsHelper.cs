/*
 * Defines the navigation and UI contract that shared Xamarin.Forms code calls through one static
 * slot. Code assigns an implementation to FormsHelperMethods.FormsHelper, and later callers invoke
 * its members to switch tabs, open product, payment, address or receipt pages, drive cart and
 * checkout steps, and show popups or the browser. The field must hold an instance before any call;
 * otherwise the member access throws NullReferenceException. Asynchronous outcomes come back
 * through Tasks, TaskCompletionSource objects or Action callbacks.
 */
using BELLERIA.Data;
using EvdeRio;
using Rg.Plugins.Popup.Pages;
using SharedForms.Models;
using SharedForms.Models.Enums;
using SharedForms.Views;
using SharedForms.Views.Account;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SharedForms.Interfaces
{
    public static class FormsHelperMethods
    {
        /// <summary>
        /// Public mutable static field with no initializer, so it is null until assigned, and every
        /// reader shares whatever instance was stored last.
        /// </summary>
        public static IFormsHelper FormsHelper;
    }
    
    public interface IFormsHelper
    {
        /// <summary>
        /// Settable callback slots; invoking one while it is null throws, so use a null check or
        /// ?.Invoke before calling.
        /// </summary>
        Action UpdateCartCompleted { get; set; }
        Action ShowOverlay { get; set; }
        /// <summary>
        /// One party awaits this source's Task while another completes it with a bool; a source
        /// completes only once, so each new verification needs a fresh instance.
        /// </summary>
        TaskCompletionSource<bool> AddressVerification { get; set; }

        void SetToolbarTitle(string title);
        void ModifyOrder(Order order);
        void TrackOrder(Order order,bool fromOrderHistory=false);
        void ShopFromOrder(Order order, OrderDetail orderDetail);
        /// <summary>
        /// Defaults on interface members are bound at compile time from the static type, so calls
        /// made through IFormsHelper get these values whatever defaults the implementer declares.
        /// </summary>
        void ViewReceipt(long orderId, bool showLogoAfterDismiss = false, string toolbarTitleAfterDismiss = "");
        void ShowTimeslotsForReservation(long? addressId, string source = null);
        void ShowTimeslotReservationConfirmation(bool isNewReservation, DateTime endTime);
        void ShowPendingOrdersAndReservations(OrderPendingResponse orderPendingResponse);
        /// <summary>
        /// The decision is asynchronous; callers must await the Task to read the bool.
        /// </summary>
        Task<bool> ShouldShowPDP(Product product, ProductConfiguration productConfig);
        void ShowPDP(Product product, int containerId = 0, bool ReloadOverlayAfterDismiss = false, LineItem updateCartLineItem = null, bool hideCartSection = false);
        void ShowGroupSaleOverlay(Product product, bool ReloadOverlayAfterDismiss = false);
        void LearnMoreDP();
        void LearnMoreAutoRenewal();
        void StartCreditRequestActivity(SelfCreditOrder selectedOrder, SelfCreditGetOrderDetailsResponse detailsResponse);
        /// <summary>
        /// myStoreOption is a plain string, so the MyStoreMenu string constants can be passed here.
        /// </summary>
        void SwitchToTab(GlobalTabSection tabSection, string myStoreOption = null);
        void NavigateBack(bool finishActivity = false, bool fadeAnimation = false, bool zoomAnimation = true, string resultCode = null);
        void LoadFormsPageAsFragment(ContentPage page, string backStackName = null, bool isAnimated = true);
        void OpenBrowser(string url);
        void MarkRgPopupOpen(bool isOpen);
        void ShowLoginPage(bool waitForInitialization = false, bool isFromDeliveryPass = false);
        void SetToolbarVisibility(bool isVisible);
        void SetExpressVisibility(bool isVisible);
        void ShowAddressLocatorPopup(ProductDetailsPage pdpObj);
        void RefreshRefineButton(bool isHidden);
        void ViewAllProducts(HomeDetail homeDetail);
        void ShowSearchResults(string searchTerm);
        void ShowProductsByCategory(SearchProductsPage searchProductsPage);
        void HideKeyboard();
        void StartSubCategoryActivity(Category category);
        void ShowSubCategories(Category category, List<Category> subcategories);
        void ShowProductsByCategory(Category category);
        void SelectMyStoreOption(string option);
        void ShowAddressPage(AddressViewType addressViewType = AddressViewType.Standard);
        void ShowPaymentsPage(PaymentViewType paymentViewType = PaymentViewType.Standard);
        void ShowShoppingListProducts(string shopListTitle, List<Product> products);
        /// <summary>
        /// Overload that takes an already loaded OrderDetail instead of an order id.
        /// </summary>
        void ViewReceipt(OrderDetail orderDetail);
        void StartHPFActivity(string url, string type);
        void ScanCard();
        void AddToCart(AnimationButtonParams buttonParams);
        void ShowAddToCart(AnimationButtonParams buttonParams);
        void UpdateCartItem(ProductConfiguration productConfig, LineItem lineItem);
        void GetFreeDelivery(bool fromCart = false);
        void SaveModifyOrder();
        void CancelModifyOrder();
        void Checkout();
        void ShowUnappliedCouponsAlert();
        void HideUnappliedCouponsAlert();
        bool IsUnappliedCouponsAlertShown();
        /// <summary>
        /// Because the method returns void, the Action&lt;decimal&gt; callback is the only channel
        /// back to the caller; SetDonation below has the same shape.
        /// </summary>
        void AddDonation(decimal donationAmount, Action<decimal> donationAddedAction);
        void SetDonation(decimal donationAmount, Action<decimal> donationAddedAction);
        void ShowAddedToCartAlert(string text);
        /// <summary>
        /// The caller supplies the completion source, so the bool result arrives through its Task
        /// rather than a return value.
        /// </summary>
        void CheckModifyAddToOrder(ProductConfiguration productConfig,TaskCompletionSource<bool> taskCompletionSource);
        void GoToCheckout(CheckoutOption checkoutOption);
        void SetPayPalPaymentOption();
        void SetVenmoPaymentOption();
        /// <summary>
        /// Returns a Task, so awaiting it tells the caller when the call has finished, and any
        /// exception surfaces at the await.
        /// </summary>
        Task PlaceOrder(Page checkoutPage);
        void ShowOrderCompletePage(OrderDetail orderDetail, string orderType);
        void AlcoholAgeVerification();
        void DeliveryAreaChange();
        void TrackOrder(long orderId);
        void ShowContactUs();
        void ModifyOrder(long orderId, bool modifyWithCheckoutPage = false);
        void CheckCalenderPermissions(Timeslot currentTimeslots);
        void CreateCalenderEvent(string eventName, DateTime startDateTime, DateTime endDateTime);
        void ShowDPCheckout();
        void ShowDPFreeTrialSuccess();
        void ShowDPFreeTrialSettings();
        void ShowDPErrorPage();
        void ShowDPSettings();
        void OpenBoldChat();
        void StartSendMessageActivity();
    }
}
