/*
 * Static front for app analytics: UI code calls these methods, and each forwards to up to two
 * providers stored by Initialize, to InsightsHelper, and for page and product views to a
 * BloomReachProvider made per call. Both provider fields stay null until Initialize runs, and
 * every call through them uses ?., so tracking before that silently skips those providers. Search
 * page names and suggestion keys shaped like an email address are replaced before they reach the
 * IGoogleAnalyticsProvider. OrderModifyStarted saves an item count in static state that the next
 * OrderModified call reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Talvador.Core;

namespace BELLERIA.Data
{
    public static class AnalyticsService
    {
        // Use this for splash screen page view powered by the string constant
        public const string SplashScreenPageView = "Splash Screen";

        // add providers as needed

        private static IGoogleAnalyticsProvider _googleAnalyticsProvider;
        /// <summary>
        /// Set only by Initialize, like the IGoogleAnalyticsProvider field above. While it is null,
        /// the ?. operator skips every Selligent tag call.
        /// </summary>
        private static ISelligentProvider _selligentProvider;
        /// <summary>
        /// Baseline item count saved by OrderModifyStarted. OrderModified subtracts it from the new
        /// quantity total and then resets it to null, so each saved count is used by at most one
        /// OrderModified call.
        /// </summary>
        private static decimal? _orderModifyBeforeItemCount;

        /// <summary>
        /// Either provider may be passed as null, which turns its calls into no-ops. Each call adds
        /// one more Log.WarnEvent handler with +=, so calling Initialize twice reports every
        /// warning twice.
        /// </summary>
        public static void Initialize(IGoogleAnalyticsProvider googleAnalyticsProvider, ISelligentProvider selligentProvider)
        {
            _googleAnalyticsProvider = googleAnalyticsProvider;
            _selligentProvider = selligentProvider;

            // Wraps the warning text in a one-entry StringPairs under the key "Message" and passes
            // the exception through unchanged.
            Log.WarnEvent += (ex, message) => InsightsHelper.Warn(ex, new StringPairs { { "Message", message } });
        }

        public static void UserIdentified(string email, string provider = null, string customerID = null, string firstname = null, string lastname = null, OrderDetail orderDetails = null)
        {
        }

        public static void signInWithUser(string userId)
        {
            _googleAnalyticsProvider?.signInWithUser(userId);
        }

        /// <summary>
        /// Reports the view to BloomReach, to InsightsHelper, for one page name to Selligent, and
        /// last to the IGoogleAnalyticsProvider. pageName is dereferenced by the Equals check, so
        /// it must not be null.
        /// </summary>
        public static void PageView(string pageName, string pageType)
        {
            // A new BloomReachProvider is created on every call, and nothing about it is kept in
            // this class.
            var bpProvider = new BloomReachProvider();
            bpProvider.GenericPageView(pageName, pageType);
            // string.Equals is ordinal and case-sensitive, so only the exact text "DeliveryTime"
            // sends the Selligent tag.
            if(pageName.Equals("DeliveryTime")) _selligentProvider?.TagEvent(pageName);
            InsightsHelper.Track(pageName);
         
            // Redaction applies only when pageType is exactly "search" and pageName is non-empty;
            // other page types pass through untouched.
            if (pageType != null && pageType.Equals("search") && pageName != null && pageName.Length > 0)
            {


                if (System.Text.RegularExpressions.Regex.IsMatch(pageName , @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$"))
                {
                    // The replacement happens after the BloomReach and InsightsHelper calls above,
                    // so only the IGoogleAnalyticsProvider receives the replaced name.
                    pageName = "search_[REDACTED EMAIL]";
                }
            }
            _googleAnalyticsProvider?.PageView(pageName, pageType);

            try
            {
            }
            catch
            {
            }

        }

        public static void TrackSearchSuggestionClick(string action,string searchKey)
        {

            // Uses the same email test as PageView, but on any non-empty key whatever the page
            // type, and replaces it without the "search_" prefix. A null or empty key is forwarded
            // unchanged.
            if (searchKey != null && searchKey.Length > 0)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(searchKey , @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$"))
                {
                    searchKey = "[REDACTED EMAIL]";
                }
            }
            _googleAnalyticsProvider?.TrackSearchSuggestionClick(action, searchKey);            

        }

        public static void LeftNavigationClick(string pageId)
        {
            _googleAnalyticsProvider?.LeftNavigationClick(pageId);
        }

        /// <summary>
        /// Goes only to TrackEventInternal, so custom events reach InsightsHelper and neither
        /// provider.
        /// </summary>
        public static void TrackEvent(string eventName, string eventCategory = null, StringPairs data = null)
        {
            TrackEventInternal(eventName, data);
        }

        public static void TrackFailedLoginEvent()
        {
            _googleAnalyticsProvider?.TrackFailedLoginEvent();
        }

        /// <summary>
        /// A successful login or signup goes to both providers. The failed login and failed signup
        /// events go only to the IGoogleAnalyticsProvider, and logout goes only to Selligent.
        /// </summary>
        public static void TrackSuccessfulLoginEvent()
        {
            _googleAnalyticsProvider?.TrackSuccessfulLoginEvent();
            _selligentProvider?.TagLoginEvent();
        }

        public static void TrackLogoutEvent()
        {
            _selligentProvider?.TagLogoutEvent();
        }

        public static void TrackFailedSignupEvent()
        {
            _googleAnalyticsProvider?.TrackFailedSignupEvent();
        }

        public static void TrackSuccessfulSignupEvent()
        {
            _googleAnalyticsProvider?.TrackSuccessfulSignupEvent();
            _selligentProvider?.TagRegistrationEvent();
        }

        public static void TrackExpiredTimeslotError()
        {
            _googleAnalyticsProvider?.TrackExpiredTimeslotError();
        }

        public static void TrackUnavailableTimeslotEvent(bool isPresent)
        {
            _googleAnalyticsProvider?.TrackUnavailableTimeslotEvent(isPresent);
        }

        public static void TrackSelectedFilterOption(Refine.FilterOption filterOption)
        {
            _googleAnalyticsProvider?.TrackSelectedFilterOption(filterOption);
        }

        public static void TrackAnonymousDeliveryAddress(Address address)
        {
            _googleAnalyticsProvider?.TrackAnonymousDeliveryAddress(address);
        }

        public static void TrackDeliveryPassLinkClick()
        {
            _googleAnalyticsProvider?.TrackDeliveryPassLinkClick();
        }

        /// <summary>
        /// Sends the name and pairs to InsightsHelper, then formats them into text. For "Search
        /// Results" with the pair Search Term "milk" the text is "Event: Search Results ,Search
        /// Term: milk ". The catch-all keeps any exception from either step away from the caller.
        /// </summary>
        public static void TrackEventInternal(string eventName, StringPairs data = null)
        {
            try
            {
                InsightsHelper.Track(eventName, data);
                var sb = new StringBuilder();
                // A null eventName leaves out the "Event: " prefix, and null data leaves out the
                // pairs.
                if (eventName != null)
                {
                    sb.Append("Event: ");
                    sb.Append(eventName);
                    sb.Append(" ");
                }

                if (data != null)
                {
                    foreach (var kvp in data)
                    {
                        sb.Append(",");
                        sb.Append(kvp.Key);
                        sb.Append(": ");
                        sb.Append(kvp.Value);
                        sb.Append(" ");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null while no IGoogleAnalyticsProvider is set; GetSensorData below behaves the
        /// same way.
        /// </summary>
        internal static string GetUserAgent()
        {
            return _googleAnalyticsProvider?.GetUserAgent();
        }

        public static string GetSensorData()
        {
            return _googleAnalyticsProvider?.GetSensorData();
        }
        
        public static void TrackPromoImpressions(List<PicksListBanner> promoBanners)
        {
            _googleAnalyticsProvider?.TrackPromoImpressions(promoBanners);
        }

        public static void TrackPromoClicks(PicksListBanner promoBanner)
        {
            _googleAnalyticsProvider?.TrackPromoClicks(promoBanner);
        }

        /// <summary>
        /// Do not use this unless you have to (for AppDelegate mostly)
        /// Only needed to avoid the optically problematic if and individual nil check in AppDelegate.cs
        /// </summary>
        public static void LifeCycle(string eventName)
        {
            // Lifecycle events reach InsightsHelper only; neither provider is called.
            InsightsHelper.Track(eventName);

            try
            {
                
            }
            catch
            {
            }
        }



        /// <summary>
        /// Sends one product view to four sinks in order: the IGoogleAnalyticsProvider with
        /// channel, location and title, a Selligent "Product View" tag, a fresh BloomReachProvider,
        /// and TrackEventInternal with name, source and price.
        /// </summary>
        public static void ProductView(Product product, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {


                
            _googleAnalyticsProvider?.ProductView(product, analyticsChannel, analyticsLocation,analyticsTitle);
            _selligentProvider?.TagEvent("Product View");

            var bpProvider = new BloomReachProvider();
            bpProvider.ProductPageView(product);

            // The ?. reads let a null product give null pair values instead of throwing, although
            // the providers above still receive the null product.
            TrackEventInternal("Product View", new StringPairs
            {
                { "Item Name", product?.CleanName },
                { "Source", product?.CMSource },
                { "Price", product?.PriceText }
            });
        }

        public static void TrackProductClick(Product product, string analyticsChannel, string analyticsLocation, string analyticsTitle)
        {
            _googleAnalyticsProvider?.TrackProductClick(product, analyticsChannel, analyticsLocation, analyticsTitle);
        }

        public static void TrackSingleProductImpression(Product product)
        {
            _googleAnalyticsProvider?.TrackSingleProductImpression(product);
        }

        public static void TrackMultipleProductsImpression(List<Product> productsList, string channel, string location, string title = null)
        {
            _googleAnalyticsProvider?.TrackMultipleProductsImpression(productsList, channel, location, title);
        }

        /// <summary>
        /// searchResultCount is already text and is forwarded as given. This event skips the
        /// IGoogleAnalyticsProvider.
        /// </summary>
        public static void SearchResults(string searchTerm, string searchResultCount)
        {
            _selligentProvider?.TagEvent("Search Results");

            TrackEventInternal("Search Results", new StringPairs
            {
                { "Search Term", searchTerm },
                { "Result Count", searchResultCount }
            });
        }

        /// <summary>
        /// The IGoogleAnalyticsProvider and Selligent calls run first. The pairs then read
        /// productConfig.CachedProduct without null checks, so both productConfig and CachedProduct
        /// must be non-null.
        /// </summary>
        public static void AddToCart(ProductConfiguration productConfig, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            _googleAnalyticsProvider?.AddToCart(productConfig, analyticsChannel, analyticsLocation, analyticsTitle);
                        
            _selligentProvider?.TagEvent("Add To Cart");
            // These reads are evaluated here in AddToCart, outside TrackEventInternal's catch, so
            // a null CachedProduct throws to the caller.
            TrackEventInternal("Add To Cart", new StringPairs
            {
                { "Item Name", productConfig.CachedProduct.CleanName },
                { "Source", productConfig.CachedProduct.CMSource },
                { "Price", productConfig.CachedProduct.PriceText }
            });
        }

        public static void RemoveFromCart(Product product)
        {
            _googleAnalyticsProvider?.RemoveFromCart(product);
        }
        public static void RemoveMultipleItemsFromCart(List<LineItem> lineItems, bool isSilentDelete)
        {
            _googleAnalyticsProvider?.RemoveMultipleItemsFromCart(lineItems, isSilentDelete);
        }

        /// <summary>
        /// Call this when an order edit begins, passing the item count at that moment, because
        /// OrderModified uses it as the baseline. Passing null clears any baseline.
        /// </summary>
        public static void OrderModifyStarted(decimal? totalCount)
        {
            _orderModifyBeforeItemCount = totalCount;
        }

        public static void TrackCheckoutStep(int stepNumber)
        {
            _googleAnalyticsProvider?.TrackCheckoutStep(stepNumber);
        }

        /// <summary>
        /// After the provider calls, totals ProductConfiguration.Quantity over every line item and
        /// subtracts the baseline. For example, quantities 2 and 3 with a baseline of 4 give 1. A
        /// null orderDetails skips the loop, which leaves 0 minus the baseline. Every exception is
        /// swallowed.
        /// </summary>
        public static void OrderModified(OrderDetail orderDetails)
        {
            try
            {
                _googleAnalyticsProvider?.OrderModified(orderDetails);
                
                _selligentProvider?.TagEvent("Order Modified");
                decimal? points = 0;
                // This is lifted decimal? arithmetic: a line item whose ProductConfiguration is
                // null adds null and leaves points null for the rest of the sum and the
                // subtraction.
                orderDetails?.CartDetail?.GetAllLineItems().Each(li =>
                {
                    points = points + li.ProductConfiguration?.Quantity;
                });

                if (_orderModifyBeforeItemCount != null)
                {
                    points = points - (decimal)_orderModifyBeforeItemCount;
                    // Clearing here ties the baseline to a single OrderModified call; the next
                    // edit needs a new OrderModifyStarted call.
                    _orderModifyBeforeItemCount = null;
                }

                TrackEventInternal("Order Modified");
            }
            catch (Exception)
            {
            }
        }

        public static void TrackModifyOrderClick(string label)
        {
            _googleAnalyticsProvider?.TrackModifyOrderClick(label);
        }

        public static void TrackModifyOrderCancelClick(string label)
        {
            _googleAnalyticsProvider?.TrackModifyOrderCancelClick(label);
        }

        public static void TrackModifyOrderSaveClick(string label)
        {
            _googleAnalyticsProvider?.TrackModifyOrderSaveClick(label);
        }

        public static void TrackModifyOrderKeepChangesClick()
        {
            _googleAnalyticsProvider?.TrackModifyOrderKeepChangesClick();
        }

        public static void TrackModifyOrderCreateNew()
        {
            _googleAnalyticsProvider?.TrackModifyOrderCreateNew();
        }

        /// <summary>
        /// orderDetails and its CartDetail must be non-null. The pairs are built here after the
        /// provider call, so a null throws to the caller once the IGoogleAnalyticsProvider has
        /// already been told.
        /// </summary>
        public static void OrderCancelled(OrderDetail orderDetails)
        {
            _googleAnalyticsProvider?.OrderCancelled(orderDetails);

            TrackEventInternal("Order Cancelled", new StringPairs
            {
                { "Order Number", orderDetails.OrderNumber.ToString() },
                { "Order Subtotal", orderDetails.CartDetail.Subtotal.ToString() },
                { "Shipping Charges", (orderDetails.CartDetail.EstimatedTotal - orderDetails.CartDetail.Subtotal).ToString() },
                { "Customer RegistrationID", AccountService.Instance.CurrentUserID },
                { "Delivery Date",  orderDetails.ReservationDateTime.Date.ToString() },
                { "Delivery DayOfWeek", orderDetails.ReservationDateTime.DayOfWeek.ToString() },
                { "Delivery TimeRange", orderDetails.ReservationTimeRange }
            });
        }

        public static void OrderDetails(OrderDetail orderDetails)
        {
            // Only a null orderDetails is guarded here; any later null inside the loop ends in the
            // catch-all below.
            if (orderDetails == null) return;
            var productNameAmount = new StringPairs();
            try
            {
                // Grouping on SkuCode and taking First keeps one line item per SKU, so repeated
                // lines of the same SKU contribute only the first line's price.
                foreach (var lineItem in orderDetails.CartDetail.GetAllLineItems().GroupBy(p => p.ProductConfiguration.SkuCode).Select(d => d.First()).ToList())
                {
                    string amount;
                    double value;
                    var name = lineItem.ProductConfiguration.CachedProduct.FullName;
                    // Different SKUs with the same FullName share one key, and their prices are
                    // summed through a string round trip. For example, a stored "1.5" plus a price
                    // of 2 stores "3.5". Parse and ToString both use the current culture.
                    if (productNameAmount.TryGetValue(name, out amount))
                    {
                        value = double.Parse(amount) + lineItem.Price;
                        productNameAmount[name] = value.ToString();
                    }
                    else
                    {
                        productNameAmount.Add(name, lineItem.Price.ToString());
                    }                   
                               
                    
                }
            }
            catch (Exception)
            {
            }
    }

    /// <summary>
    /// Returns quietly on a null orderDetails. Otherwise it sends the same seven pairs as
    /// OrderCancelled under "Order Placed", so CartDetail must be non-null.
    /// </summary>
    public static void OrderConfirm(OrderDetail orderDetails)
        {
            if (orderDetails == null) return;

            _selligentProvider?.TagEvent("Order Placed");
            _googleAnalyticsProvider?.OrderConfirm(orderDetails);

            TrackEventInternal("Order Placed", new StringPairs
            {
                { "Order Number", orderDetails.OrderNumber.ToString() },
                { "Order Subtotal", orderDetails.CartDetail.Subtotal.ToString() },
                { "Shipping Charges", (orderDetails.CartDetail.EstimatedTotal - orderDetails.CartDetail.Subtotal).ToString() },
                { "Customer RegistrationID", AccountService.Instance.CurrentUserID },
                { "Delivery Date",  orderDetails.ReservationDateTime.Date.ToString() },
                { "Delivery DayOfWeek", orderDetails.ReservationDateTime.DayOfWeek.ToString() },
                { "Delivery TimeRange", orderDetails.ReservationTimeRange }
           });
        }

        public static void FireLinkClick(string pageId, string linkName, string hReference)
        {
        }

        // extensions
        public static void TagCMSource(this IEnumerable<Product> products, string cmSource)
        {
            // Sets CMSource on each non-null product, and ProductView later reports that value as
            // Source. Null entries are skipped.
            products.Each(p =>
           {
               if (p != null)
               {
                   p.CMSource = cmSource;
               }
           });
        }

        /// <summary>
        /// This method and the ones after it forward straight to the IGoogleAnalyticsProvider and
        /// do nothing while it is unset.
        /// </summary>
        public static void TrackSiriShortcuts(string shortcutName, string status)
        {
            _googleAnalyticsProvider?.TrackSiriShortcuts(shortcutName, status);
        }

        public static void TrackExpressToggleState(string toggleState)
        {
            _googleAnalyticsProvider?.TrackExpressToggleState(toggleState);
        }

        public static void TrackDPPlanSignUpClicks(DeliveryPassProduct dpProduct)
        {
            _googleAnalyticsProvider?.TrackDPPlanSignUpClicks(dpProduct);
        }

        public static void TrackAnytimeDeliveryPassList(List<DeliveryPassProduct> anytimeDeliveryPasses)
        {
            _googleAnalyticsProvider?.TrackAnytimeDeliveryPassList(anytimeDeliveryPasses);
        }

        public static void TrackMidweekDeliveryPassList(List<DeliveryPassProduct> midweekDeliveryPasses)
        {
            _googleAnalyticsProvider?.TrackMidweekDeliveryPassList(midweekDeliveryPasses);
        }

        public static void TrackTermsAndConditionsClick(string label)
        {
            _googleAnalyticsProvider?.TrackTermsAndConditionsClick(label);
        }

        public static void TrackDPMembershipPlan(DeliveryPassInfoResponse dpProductInfo)
        {
            _googleAnalyticsProvider?.TrackDPMembershipPlan(dpProductInfo);
        }

        public static void TrackDialNumberClick(string label)
        {
            _googleAnalyticsProvider?.TrackDialNumberClick(label);
        }

        public static void TrackAutoRenewalSwitchON(string label)
        {
            _googleAnalyticsProvider?.TrackAutoRenewalSwitchON(label);
        }

        public static void TrackAutoRenewalSwitchOFF(string label)
        {
            _googleAnalyticsProvider?.TrackAutoRenewalSwitchOFF(label);
        }

        public static void TrackSelectPaymentClick(string label)
        {
            _googleAnalyticsProvider?.TrackSelectPaymentClick(label);
        }

        public static void TrackShowRecentDPInvoiceClick(string label)
        {
            _googleAnalyticsProvider?.TrackShowRecentDPInvoiceClick(label);
        }

        public static void TrackLearnMoreAboutDPClick(string label)
        {
            _googleAnalyticsProvider?.TrackLearnMoreAboutDPClick(label);
        }

        public static void TrackStartDPFreeTrialClick(SetDeliveryPassFreeTrialResponse result)
        {
            _googleAnalyticsProvider?.TrackStartDPFreeTrialClick(result);
        }

        public static void TrackPendingCreditAccountList(List<SelfCreditCreditDetails> pendingCredits)
        {
            _googleAnalyticsProvider?.TrackPendingCreditAccountList(pendingCredits);
        }

        public static void TrackApprovedCreditAccountList(List<SelfCreditCreditDetails> approvedCredits)
        {
            _googleAnalyticsProvider?.TrackApprovedCreditAccountList(approvedCredits);
        }

        public static void TrackAccountCreditsReceiptClicks(SelfCreditCreditDetails receiptCredits)
        {
            _googleAnalyticsProvider?.TrackAccountCreditsReceiptClicks(receiptCredits);
        }

        public static void TrackSelectedComplaint(SelfCreditComplaintReason selectedComplaint)
        {
            _googleAnalyticsProvider?.TrackSelectedComplaint(selectedComplaint);
        }

        public static void TrackCreditRequestSelectedIssue(List<SelfCreditOrderLineParam> selectedIssues)
        {
            _googleAnalyticsProvider?.TrackCreditRequestSelectedIssue(selectedIssues);
        }

        public static void TrackSelectedCreditOrder(SelfCreditOrder selectedOrder)
        {
            _googleAnalyticsProvider?.TrackSelectedCreditOrder(selectedOrder);
        }

        public static void TrackCreditRequestResult(SelfCreditIssueCreditResponse result)
        {
            _googleAnalyticsProvider?.TrackCreditRequestResult(result);
        }
    }
}
