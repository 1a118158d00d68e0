/*
 * Declares the analytics contract that screens call to report page and product views, impressions
 * and clicks, cart changes, order confirm, modify and cancel, login and signup results, checkout
 * steps, delivery-pass screens and self-credit requests. Each member records one kind of user
 * action, passing along the model objects or labels that describe it. Several members take the
 * same three placement strings (channel, location, title) to say where a product or list was
 * shown.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public interface IGoogleAnalyticsProvider
    {
        /// <summary>
        /// searchTerm and searchResultCount are optional and default to null when the page is not a
        /// search result.
        /// </summary>
        void PageView(string pageId, string categoryId, string searchTerm = null,string searchResultCount = null);
        /// <summary>
        /// The three placement strings are optional here and default to null when a caller has no
        /// placement to report.
        /// </summary>
        void ProductView(Product product,string analyticsChannel = null,string analyticsLocation = null,string analyticsTitle = null);
        void OrderConfirm (OrderDetail orderDetails);
        void OrderModified (OrderDetail orderDetails);
        void OrderCancelled (OrderDetail orderDetails);
        /// <summary>
        /// Cart additions pass the full ProductConfiguration rather than a Product, and here the
        /// placement strings must be supplied.
        /// </summary>
        void AddToCart(ProductConfiguration productConfig,string analyticsChannel,string analyticsLocation,string analyticsTitle);
        void RemoveFromCart (Product product);
        /// <summary>
        /// A list lets one call report several removed line items at once; isSilentDelete is passed
        /// through unchanged.
        /// </summary>
        void RemoveMultipleItemsFromCart (List<LineItem> lineItems,bool isSilentDelete);
        void TrackSingleProductImpression(Product product);
        /// <summary>
        /// Impressions for a whole list are reported in one call, sharing one set of placement
        /// strings.
        /// </summary>
        void TrackMultipleProductsImpression(List < Product > productsList,string analyticsChannel,string analyticsLocation,string analyticsTitle);
        void TrackProductClick (Product product,string analyticsChannel,string analyticsLocation,string analyticsTitle);
        void TrackPromoImpressions(List<PicksListBanner> promoBanners);
        void TrackPromoClicks (PicksListBanner promoBanner);
        void LeftNavigationClick (string pageId);
        void TrackFailedLoginEvent();
        void TrackSuccessfulLoginEvent();
        void TrackFailedSignupEvent();
        void TrackSuccessfulSignupEvent();
        /// <summary>
        /// stepNumber is the position of the current step in checkout.
        /// </summary>
        void TrackCheckoutStep(int stepNumber);
        void TrackExpiredTimeslotError();
        void TrackUnavailableTimeslotEvent(bool isPresent);
        void TrackSelectedFilterOption(Refine.FilterOption filterOption);
        void TrackAnonymousDeliveryAddress(Address address);
        void TrackDeliveryPassLinkClick();
        /// <summary>
        /// The modify-order members record clicks from the modify flow, most of them with a
        /// caller-supplied label.
        /// </summary>
        void TrackModifyOrderClick(string label);
        void TrackModifyOrderKeepChangesClick();
        void TrackModifyOrderSaveClick(string label);
        void TrackModifyOrderCancelClick(string label);
        void TrackModifyOrderCreateNew();
        void TrackSearchSuggestionClick(string action,string searchKey);
		void signInWithUser(string userId);

		/// <summary>
		/// Unlike the members that record an event, GetSensorData and GetUserAgent return strings
		/// to the caller.
		/// </summary>
		string GetSensorData();
		string GetUserAgent();
        void TrackSiriShortcuts(string shortcutName,string status);
        void TrackExpressToggleState(string toggleState);
        void TrackDPPlanSignUpClicks (DeliveryPassProduct dpProduct);
        void TrackAnytimeDeliveryPassList (List<DeliveryPassProduct> anytimeDeliveryPasses);
        void TrackMidweekDeliveryPassList (List<DeliveryPassProduct> midweekDeliveryPasses);
        void TrackTermsAndConditionsClick (string label);
        void TrackDPMembershipPlan (DeliveryPassInfoResponse dpProductInfo);
        void TrackDialNumberClick (string label);
        void TrackAutoRenewalSwitchON (string label);
        void TrackAutoRenewalSwitchOFF (string label);
        void TrackSelectPaymentClick(string label);
        void TrackShowRecentDPInvoiceClick(string label);
        void TrackLearnMoreAboutDPClick(string label);
        /// <summary>
        /// The free-trial click is reported with the response from the free-trial request.
        /// </summary>
        void TrackStartDPFreeTrialClick(SetDeliveryPassFreeTrialResponse result);
        void TrackPendingCreditAccountList (List<SelfCreditCreditDetails> pendingCredits);
        void TrackApprovedCreditAccountList (List<SelfCreditCreditDetails> approvedCredits);
        void TrackAccountCreditsReceiptClicks (SelfCreditCreditDetails receiptCredits);
        void TrackSelectedComplaint (SelfCreditComplaintReason selectedComplaint);
        /// <summary>
        /// All selected issues for a credit request are sent together as order-line parameters.
        /// </summary>
        void TrackCreditRequestSelectedIssue (List<SelfCreditOrderLineParam> selectedIssues);
        void TrackSelectedCreditOrder(SelfCreditOrder selectedOrder);
        void TrackCreditRequestResult(SelfCreditIssueCreditResponse result);
    }
}
