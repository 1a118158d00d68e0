/*
 * Turns app events into Google Analytics hits on Android. Each public method fills a screen-view
 * or event builder with a category, action and label, or with ecommerce products and promotions,
 * then sends it through the one tracker given to the constructor. Most methods first call
 * SetupCustomDimentionsForBuilder, which reads the account, address and cart singletons, and then
 * SetCDForShoppingMode, which adds the express-or-standard dimension; some login, cart and order
 * methods set their own dimensions instead. CurrentPageName is the shared state:
 * SetupCurrentPageName stores it and sets the tracker's screen name, and later hits use it as a
 * page fallback and as the impression list name. Order confirmation also logs a purchase to
 * Firebase Analytics, and several methods wrap their work in a catch-all so failures inside them
 * do not reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Analytics;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using Akamai;
using Android.OS;
using Xamarin.Forms;
using Talvador.Core;

namespace EvdeRio
{
    /// <summary>
    /// Holds no state beyond the tracker and the current page name; everything else is read from
    /// service singletons at the moment each hit is built.
    /// </summary>
    public class GoogleAnalyticsProviderDroid : IGoogleAnalyticsProvider
    {
        /// <summary>
        /// Set once by the constructor and used by every Send and by SetScreenName; a null tracker
        /// makes each tracking call throw, unless the call sits inside one of the catch-all blocks.
        /// </summary>
        private Tracker mTracker;
        /// <summary>
        /// Public and writable from outside; holds the last value passed to SetupCurrentPageName,
        /// even null or empty. PageView falls back to it when given no page id, and click and
        /// impression methods use it, lowercased, as the list name, so it labels later hits until
        /// the next page view replaces it.
        /// </summary>
        public string CurrentPageName = null;


        #region Constructor

        /// <summary>
        /// The tracker is stored as given, with no null check.
        /// </summary>
        public GoogleAnalyticsProviderDroid(Android.Gms.Analytics.Tracker tracker)
        {
            mTracker = tracker;
        }

        #endregion


        #region GoogleAnalytics Events

        /// <summary>
        /// Google Analytics page view
        /// </summary>
        public void PageView(string pageId, string categoryId, string searchTerm = null, string searchResultCount = null)
        {

            // An empty pageId means "repeat the current page": if no page is stored either,
            // nothing is sent; otherwise the stored name is reused.
            if (string.IsNullOrEmpty(pageId))
            {
                if (string.IsNullOrEmpty(CurrentPageName))
                    return;
                else
                    pageId = this.CurrentPageName;
            }

            //track page view event
            var builder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();
            // Dimensions go on the builder first; the screen name is then set on the tracker,
            // still before Send, so this hit carries the new page name.
            this.SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);

            // Also updates CurrentPageName, so the next click or impression without explicit
            // context uses this page as its list label.
            SetupCurrentPageName(pageId);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// The label is the page id exactly as passed, not lowercased.
        /// </summary>
        public void LeftNavigationClick(string pageId)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("top-left-nav");
            builder.SetAction("leftnav-tile-click");
            builder.SetLabel(pageId);

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        /// <summary>
        /// Dimension 16 is set here and set again by the shared helper using the same rule, so the
        /// value is the same either way; dimensions 1 and 11 appear only if a login response with a
        /// customer id already exists.
        /// </summary>
        public void TrackFailedLoginEvent()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Login");
            builder.SetAction("Failed Login");
            builder.SetLabel("Failed Login");

            // Dimension 16 holds the social sign-in channel in lowercase, so "Google" becomes
            // "google"; with no channel it is "evderio".
            string socialChannel = AccountService.Instance.CurrentSocialType();
            if (!string.IsNullOrEmpty(socialChannel))
            {
                builder.SetCustomDimension(16, socialChannel.ToLower());
            }
            else
            {
                builder.SetCustomDimension(16, "evderio");
            }

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        /// <summary>
        /// Builds its dimensions by hand instead of calling the shared helper, so it sends only 1,
        /// 10, 11, 12, 16 and 28, without 2, 8, 17 or 18. It reads CurrentLoginResponse with no
        /// null check, so it may only run once a login response is stored.
        /// </summary>
        public void TrackSuccessfulLoginEvent()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Login");
            builder.SetAction("login-success");
            builder.SetLabel("login-success");
            builder.SetCustomDimension(1, AccountService.Instance.CurrentLoginResponse.ERPCustomerPK);
            // An order count above zero marks the customer "existing"; a count of zero or less
            // marks "new".
            builder.SetCustomDimension(10, AccountService.Instance.CurrentLoginResponse.OrderCount > 0 ? "existing" : "new");
            builder.SetCustomDimension(11, "Signed in");
            // SelectedServiceType must be non-null here, because ToLower is called on it directly.
            builder.SetCustomDimension(12, AccountService.Instance.CurrentLoginResponse.SelectedServiceType.ToLower());

            string socialChannel = AccountService.Instance.CurrentSocialType();
            if (!string.IsNullOrEmpty(socialChannel))
            {
                builder.SetCustomDimension(16, socialChannel.ToLower());
            }
            else
            {
                builder.SetCustomDimension(16, "evderio");
            }

            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Unlike the successful signup, this uses the shared helper, so customer dimensions appear
        /// only if a login response already exists.
        /// </summary>
        public void TrackFailedSignupEvent()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Signup");
            builder.SetAction("User Signup");
            builder.SetLabel("Failed Signup");
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Dimension 10 is fixed to "new" for a fresh signup. Like the login success path, this
        /// method skips the shared helper and needs a current login response.
        /// </summary>
        public void TrackSuccessfulSignupEvent()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Signup");
            builder.SetAction("User Signup");
            builder.SetLabel("Successful Signup");
            builder.SetCustomDimension(1, AccountService.Instance.CurrentLoginResponse.ERPCustomerPK);
            builder.SetCustomDimension(10, "new");
            builder.SetCustomDimension(11, "Signed in");

            string socialChannel = AccountService.Instance.CurrentSocialType();
            if (!string.IsNullOrEmpty(socialChannel))
            {
                builder.SetCustomDimension(16, socialChannel.ToLower());
            }
            else
            {
                builder.SetCustomDimension(16, "evderio");
            }

            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackExpiredTimeslotError()
        {
            // The label is always "yes"; only the category and action tell this apart from the
            // delivery-box case below.
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("timeslot");
            builder.SetAction("unavailable-from-purchase");
            builder.SetLabel("yes");
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackUnavailableTimeslotEvent(bool isPresent)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            // bool.ToString gives "True" or "False", and lowercasing makes the label "true" or
            // "false".
            builder.SetCategory("timeslot").SetAction("unavailable-from-deliverybox").SetLabel(isPresent.ToString().ToLower());
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackSelectedFilterOption(FilterOption filterOption)
        {
            // A null option sends nothing; otherwise the label is the option's decoded name.
            if (filterOption != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                builder.SetCategory("sort-menu");
                builder.SetAction("click");
                builder.SetLabel(filterOption.NameDecoded);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        public void TrackAnonymousDeliveryAddress(Address address)
        {
            // A null address sends nothing; otherwise the entered postal code is the label.
            if (address != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                builder.SetCategory("delivery-box");
                builder.SetAction("address-entered");
                builder.SetLabel(address.PostalCode);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        public void TrackDeliveryPassLinkClick()
        {
            // A fixed event with no parameters; every value in it is constant apart from the
            // shared dimensions.
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("deliverypass-banner");
            builder.SetAction("deliverypass-banner-tap");
            builder.SetLabel("banner-tapped");
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Stores the name even when it is null or empty, but only pushes a non-empty name to the
        /// tracker. An empty value therefore clears CurrentPageName while the tracker keeps its
        /// last screen name.
        /// </summary>
        public void SetupCurrentPageName(string pageName)
        {
            this.CurrentPageName = pageName;

            if (!string.IsNullOrEmpty(pageName))
            {
                mTracker.SetScreenName(pageName);
            }
        }
        #region Custom Dimensions

        /// <summary>
        /// Adds the dimensions shared by most hits, each only when its source value exists: 1 and
        /// 11 for a signed-in customer id, 2 for the cohort, 12 for the service type, 17 for the
        /// chef table value, 8 for the current postal code, 10 for new or existing, 16 for the
        /// sign-in channel and 18 for the delivery pass flag. Missing values are left off the hit
        /// rather than sent empty. It accepts any HitBuilder, so screen views and events share it.
        /// </summary>
        public void SetupCustomDimentionsForBuilder(Android.Gms.Analytics.HitBuilders.HitBuilder hitBuilder)
        {
            //Add Customer ID and Sign in state if user is signed in.
            if (!string.IsNullOrEmpty(AccountService.Instance.CurrentLoginResponse?.ERPCustomerPK))
            {
                hitBuilder.SetCustomDimension(1, AccountService.Instance.CurrentLoginResponse.ERPCustomerPK);
                hitBuilder.SetCustomDimension(11, "Signed in");
            }

            if (!string.IsNullOrEmpty(AccountService.Instance.CurrentLoginResponse?.Cohort))
            {
                hitBuilder.SetCustomDimension(2, AccountService.Instance.CurrentLoginResponse.Cohort);
            }

            if (!string.IsNullOrEmpty(AccountService.Instance.CurrentLoginResponse?.SelectedServiceType))
            {
                hitBuilder.SetCustomDimension(12, AccountService.Instance.CurrentLoginResponse.SelectedServiceType.ToLower());
            }

            // The conditional access short-circuits the whole chain, so with no login response the
            // string is null and dimension 17 is skipped; otherwise ChefTable's text is sent
            // lowercased.
            if (!string.IsNullOrEmpty(AccountService.Instance.CurrentLoginResponse?.ChefTable.ToString()))
            {
                hitBuilder.SetCustomDimension(17, AccountService.Instance.CurrentLoginResponse.ChefTable.ToString().ToLower());
            }

            if (!string.IsNullOrEmpty(AddressService.Instance.CurrentAddress?.PostalCode))
            {
                hitBuilder.SetCustomDimension(8, AddressService.Instance.CurrentAddress.PostalCode);
            }

            // Dimension 10 is "new" when the last name is "@" or empty, or when the login response
            // reports zero orders, and "existing" otherwise. With no login response the order test
            // is null == 0, which is false, so the result rests on the last name alone.
            // CurrentLastName must not be null, since Equals is called on it.
            if (AccountService.Instance.CurrentLastName.Equals("@") || AccountService.Instance.CurrentLastName.Equals("") || AccountService.Instance.CurrentLoginResponse?.OrderCount == 0)
            {
                hitBuilder.SetCustomDimension(10, "new");
            }
            else
            {
                hitBuilder.SetCustomDimension(10, "existing");
            }

            // With no social sign-in type, the channel defaults to "evderio"; the same rule is
            // repeated in the login and signup methods.
            string socialChannel = AccountService.Instance.CurrentSocialType();
            if (!string.IsNullOrEmpty(socialChannel))
            {
                hitBuilder.SetCustomDimension(16, socialChannel.ToLower());
            }
            else
            {
                hitBuilder.SetCustomDimension(16, "evderio");
            }


            // Dimension 18 is set only while a cart is cached: a DlvPassApplied of false gives
            // "false", and any other value gives "true". With no cached cart the dimension is
            // omitted.
            if (CartService.Instance._cachedCartDetail != null)
            {
                if (CartService.Instance._cachedCartDetail?.DlvPassApplied == false)
                {
                    hitBuilder.SetCustomDimension(18, "false");
                }
                else
                {
                    hitBuilder.SetCustomDimension(18, "true");
                }
            }
        }

        /// <summary>
        /// Dimension 28 records the shopping mode: "express" only when the express service exists
        /// and its context is enabled, otherwise "evderio".
        /// </summary>
        private static void SetCDForShoppingMode(Android.Gms.Analytics.HitBuilders.HitBuilder builder)
        {
            // The null check comes first, so a missing service falls through to "evderio" instead
            // of throwing.
            if (ExpressService.Instance != null && ExpressService.Instance.ExpressContextEnabled)
            {
                builder.SetCustomDimension(28, "express");
            }
            else
            {
                builder.SetCustomDimension(28, "evderio");
            }
        }
        #endregion

        #region Product Events

        /// <summary>
        /// Google Analytics product view event
        /// </summary>
        public void ProductView(Product product)
        {
            // Sends a "detail" product action on a screen-view hit. The page name becomes the
            // product's clean name before Send, so this hit and later list labels refer to the
            // product.
            if (product != null)
            {
                Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("detail");
                var builder = SetupDictionaryBuilder(mProduct, pAction);
                this.SetupCurrentPageName(product.CleanName);
                this.SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// Google Analytics product click event
        /// </summary>
        public void TrackProductClick(Product product, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            if (product != null)
            {
                Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("click");
                // The default list label is the lowercased current page name, which is null if no
                // page has been recorded yet.
                string listViewLabel = this.CurrentPageName?.ToLower();

                if (analyticsChannel != null && analyticsLocation != null)
                {
                    // Explicit context replaces the page label only when both channel and location
                    // are given; the title is optional and has its spaces turned into underscores.
                    // For example, channel "Home", location "Top" and title "Best Sellers" give
                    // "channel_home-loc_top-title_best_sellers", and without a title the label is
                    // "channel_home-loc_top".
                    listViewLabel = "channel_" + analyticsChannel.ToLower() + "-loc_" + analyticsLocation.ToLower() + (analyticsTitle == null ? "" : "-title_" + analyticsTitle.ToLower().Replace(' ', '_'));
                }

                pAction.SetProductActionList(listViewLabel);
                var builder = SetupDictionaryBuilder(mProduct, pAction);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// Google Analytics product impression event for Single Product.
        ///  Used for loading cart product from Detail and List views
        /// </summary>
        public void TrackSingleProductImpression(Product product)
        {
            if (product != null)
            {
                Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                // No product action is passed, so the hit carries the product both as a plain
                // product and as an impression in the current page's list.
                var builder = SetupDictionaryBuilder(mProduct, null);
                string listViewLabel = this.CurrentPageName?.ToLower();
                builder.AddImpression(mProduct, listViewLabel);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }


        /// <summary>
        /// Google Analytics product impression event for Multiple Products at once. 
        /// Limits 50 products per event due to Analytics limitation.
        /// </summary>
        public void TrackMultipleProductsImpression(List<Product> productsList, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            if (productsList != null)
            {
                // For example, 120 products go out as three hits of 50, 50 and 20. Null entries
                // are skipped but still count toward the 50, so a batch can hold fewer
                // impressions.
                int maxProductsCountPerRequest = 50;//need to set the max value to fit in one GA single request
                IEnumerable<Product> products = productsList.Take(maxProductsCountPerRequest);
                // A plain screen-view builder is used rather than SetupDictionaryBuilder, so the
                // hit carries impressions only, with no product action.
                var builder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();

                //send multiple product impression event
                foreach (var product in products)
                {
                    if (product != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                        string listViewLabel = this.CurrentPageName?.ToLower();
                        // Every impression in a batch gets the same list name, the lowercased
                        // current page name.
                        builder.AddImpression(mProduct, listViewLabel);
                    }
                }
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                // Each batch is sent before the rest is handled, so an empty list still sends one
                // hit with no impressions.
                mTracker.Send(builder.Build());

                //send more remaining products
                var remaining = productsList.Skip(maxProductsCountPerRequest);
                // Recursion handles the remainder 50 at a time; each level adds one call, so 120
                // products recurse twice.
                if (remaining.Count() > 0)
                {
                    TrackMultipleProductsImpression(remaining.ToList());
                }
            }
        }
        #endregion

        #region Banner Events

        /// <summary>
        /// Google Analytics impression list event for internal promotion/banners
        /// </summary>
        public void TrackPromoImpressions(List<PicksListBanner> promoBanners)
        {
            // Builds one event that carries every banner as a promotion; promoBanners must not be
            // null, since it is enumerated without a check.
            var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            mEventBuilder.SetCategory("Ecommerce");
            mEventBuilder.SetAction("Promotion");

            int position = 0;
            foreach (var item in promoBanners)
            {
                Android.Gms.Analytics.Ecommerce.Promotion promotion = new Android.Gms.Analytics.Ecommerce.Promotion();
                promotion.SetId(item.DestinationId);
                promotion.SetName(item.PrimaryText);
                promotion.SetCreative(item.FeatureText);

                // Positions are 1-based and sent as text, so the first banner is "1" and the third
                // is "3".
                position += 1;
                promotion.SetPosition(position.ToString());
                mEventBuilder.AddPromotion(promotion);
            }

            SetupCustomDimentionsForBuilder(mEventBuilder);
            SetCDForShoppingMode(mEventBuilder);
            mTracker.Send(mEventBuilder.Build());
        }

        /// <summary>
        /// Google Analytics click event for internal promotion/banners
        /// </summary>
        public void TrackPromoClicks(PicksListBanner promoBanner)
        {
            // Sends two hits per click: an ecommerce promotion click, then a separate navigation
            // event for the same banner. promoBanner must not be null.
            var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            mEventBuilder.SetCategory("Internal Promotions");
            mEventBuilder.SetAction("click");
            mEventBuilder.SetLabel(promoBanner.PrimaryText);
            mEventBuilder.SetPromotionAction("click");

            Android.Gms.Analytics.Ecommerce.Promotion promotion = new Android.Gms.Analytics.Ecommerce.Promotion();
            promotion.SetId(promoBanner.DestinationId);
            promotion.SetName(promoBanner.PrimaryText);
            promotion.SetCreative(promoBanner.FeatureText);
            mEventBuilder.AddPromotion(promotion);

            SetupCustomDimentionsForBuilder(mEventBuilder);
            SetCDForShoppingMode(mEventBuilder);
            mTracker.Send(mEventBuilder.Build());

            //track clicks on homescreen tiles
            mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            mEventBuilder.SetCategory("global-navigation");
            mEventBuilder.SetAction("homescreen-tile-click");
            mEventBuilder.SetLabel(promoBanner.PrimaryText);

            SetupCustomDimentionsForBuilder(mEventBuilder);
            SetCDForShoppingMode(mEventBuilder);
            mTracker.Send(mEventBuilder.Build());
        }
        #endregion


        #region Cart Events
        /// <summary>
        /// Google Analytics add to cart event for single product
        /// </summary>
        public void AddToCart(ProductConfiguration productConfig, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            //product
            Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(productConfig.CachedProduct);

            //action
            Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("add");
            // productConfig and its cached product must be non-null, because this path has no
            // catch. Only the shopping-mode dimension is added, not the shared customer
            // dimensions.
            var builder = SetupDictionaryBuilder(mProduct, pAction);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Google Analytics remove from cart event for single product
        /// </summary>
        public void RemoveFromCart(Product product)
        {
            // Any exception while building or sending is caught and dropped, so a failed remove
            // event never reaches the caller and no hit is sent.
            try
            {
                if (product != null)
                {
                    Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                    Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("remove");
                    var builder = SetupDictionaryBuilder(mProduct, pAction);
                    SetupCustomDimentionsForBuilder(builder);
                    SetCDForShoppingMode(builder);
                    mTracker.Send(builder.Build());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Google Analytics remove from cart event for multiple products
        /// </summary>
        public void RemoveMultipleItemsFromCart(List<LineItem> lineItems, bool isSilentDelete)
        {
            // A single screen-view hit with one "remove" action lists every line item's product;
            // null or empty input sends nothing.
            if (lineItems != null && lineItems.Count > 0)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();

                //Set Product Action
                Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("remove");
                builder.SetProductAction(pAction);

                foreach (var lineItem in lineItems)
                {
                    // Items without a cached product are left out of this hit and also get no
                    // stock event below.
                    var product = lineItem.ProductConfiguration?.CachedProduct;
                    if (product != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);

                        //Add product
                        builder.AddProduct(mProduct);
                    }
                }

                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build()); //send the event

                // When isSilentDelete is true, each removed product also gets its own
                // "automatically-removed" event labelled with its product id; three such items
                // give four hits in all.
                if (isSilentDelete)
                {
                    foreach (var lineItem in lineItems)
                    {
                        var product = lineItem.ProductConfiguration?.CachedProduct;
                        if (product != null)
                        {
                            var builder2 = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                            builder2.SetCategory("product-stock");
                            builder2.SetAction("automatically-removed");
                            builder2.SetLabel(product.ProdId);
                            SetupCustomDimentionsForBuilder(builder2);
                            SetCDForShoppingMode(builder2);
                            mTracker.Send(builder2.Build());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Google Analytics checkout step event
        /// </summary>
        public void TrackCheckoutStep(int stepNumber)
        {
            // Everything sits in a catch-all, so missing state ends the method quietly with
            // nothing sent. For example, with no cached cart the line item list is null and the
            // loop throws.
            try
            {
                var lineItems = CartService.Instance._cachedCartDetail?.GetAllLineItems();

                //track add product to cart event
                var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                mEventBuilder.SetCategory("Ecommerce");
                mEventBuilder.SetAction("Checkout");

                //Add product clicked.
                foreach (var lineItem in lineItems)
                {
                    Product product = lineItem.ProductConfiguration.Product.Cached;
                    if (product != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product cProduct = SetupEcommerceProduct(product);
                        // The line's price is sent as the product price, unlike OrderConfirm,
                        // which divides it by the quantity.
                        cProduct.SetPrice(lineItem.Price);
                        // The quantity is cast to int, so a fractional quantity such as 1.5 is
                        // sent as 1.
                        int quantity = (int)lineItem.ProductConfiguration.Quantity;
                        cProduct.SetQuantity(quantity);
                        mEventBuilder.AddProduct(cProduct);
                    }
                }

                //set product action
                Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("checkout");
                pAction.SetCheckoutStep(stepNumber);
                // Checkout option precedence is PayPal, then MasterPass, then card type, then bank
                // account type; with no payment, or none of these, no option is sent.
                if (PaymentService.Instance.CurrentPayment != null)
                {
                    if (PaymentService.Instance.CurrentPayment.IsPayPal)
                    {
                        pAction.SetCheckoutOptions("paypal");
                    }
                    else if (PaymentService.Instance.CurrentPayment.IsMasterPass)
                    {
                        pAction.SetCheckoutOptions("masterpass");
                    }
                    else if (PaymentService.Instance.CurrentPayment?.CardType != null)
                    {
                        pAction.SetCheckoutOptions(PaymentService.Instance.CurrentPayment.CardType);
                    }
                    else if (PaymentService.Instance.CurrentPayment.BankAccountType != null)
                    {
                        pAction.SetCheckoutOptions(PaymentService.Instance.CurrentPayment.BankAccountType);
                    }
                }
                // The shared helper is not called, so only dimensions 12, 14, 15, 18 and 28 are
                // set. Dimension 12 needs a login response with a service type; without one the
                // hit is lost in the catch.
                mEventBuilder.SetProductAction(pAction);

                //More Tracking
                mEventBuilder.SetCustomDimension(12, AccountService.Instance.CurrentLoginResponse.SelectedServiceType.ToLower());

                // Dimension 14 holds the selected slot's checkout text, and is set only when a
                // slot is selected.
                if (TimeSlotService.Instance.CurrentTimeSlot != null)
                {
                    mEventBuilder.SetCustomDimension(14, TimeSlotService.Instance.CurrentTimeSlot.FormattedDeliveryForCheckout());
                }

                // Dimension 15 is "true" or "false", from the unavailable-slot check.
                mEventBuilder.SetCustomDimension(15, TimeSlotService.Instance.CheckIfUnAvailableTimeSlotPresent().ToString().ToLower());

                // With no cached cart the comparison is null == false, which is false, so
                // dimension 18 becomes "true"; only an explicit false gives "false".
                if (CartService.Instance._cachedCartDetail?.DlvPassApplied == false)
                {
                    mEventBuilder.SetCustomDimension(18, "false");
                }
                else
                {
                    mEventBuilder.SetCustomDimension(18, "true");
                }

                SetCDForShoppingMode(mEventBuilder);
                mTracker.Send(mEventBuilder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Automatically run when order cancelled.
        /// </summary>
        public void OrderCancelled(OrderDetail orderDetails)
        {
            //track event
            var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            // orderDetails must not be null, because there is no catch here; the order number's
            // text is the label.
            mEventBuilder.SetCategory("Orders");
            mEventBuilder.SetAction("cancelled-order");
            mEventBuilder.SetLabel(orderDetails.OrderNumber.ToString());
            SetupCustomDimentionsForBuilder(mEventBuilder);
            SetCDForShoppingMode(mEventBuilder);
            mTracker.Send(mEventBuilder.Build());
        }

        public void OrderModified(OrderDetail orderDetails)
        {

        }

        /// <summary>
        /// Automatically run when order is placed
        /// </summary>
        public void OrderConfirm(OrderDetail orderDetails)
        {
            // A null order returns before anything is sent; other failures are absorbed by the
            // catch below.
            if (orderDetails == null)
                return;

            try
            {
                var lineItems = orderDetails.CartDetail.GetAllLineItems();

                //track order as purchase
                var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                mEventBuilder.SetCategory("Ecommerce");
                mEventBuilder.SetAction("Purchase");

                //add transaction price summary
                var mProductAction = new Android.Gms.Analytics.Ecommerce.ProductAction("purchase");

                //transaction id
                string mOrderNumberString = orderDetails.OrderNumber.ToString();
                // Modified orders get a distinct transaction id: order 12345 with a modify count
                // of 2 gives "12345-2", while an unmodified order keeps "12345".
                int modifyCount = orderDetails.ModifyCount;
                if (modifyCount > 0)
                {
                    mProductAction.SetTransactionId(mOrderNumberString + "-" + modifyCount.ToString());
                }
                else
                {
                    mProductAction.SetTransactionId(mOrderNumberString);
                }

                mProductAction.SetTransactionAffiliation("EvdeRio");
                // Revenue is the order cart's subtotal converted to double.
                mProductAction.SetTransactionRevenue((double)orderDetails.CartDetail.Subtotal);

                // Charges are matched by exact, case-sensitive label; other labels are ignored,
                // and if a label repeats, the last amount wins.
                foreach (var charge in orderDetails.CartDetail.SummaryLineCharges)
                {
                    if (charge.Label.Equals("Delivery Charge"))
                    {
                        mProductAction.SetTransactionShipping((double)charge.Amount);
                    }
                    else if (charge.Label.Equals("Total Tax"))
                    {
                        mProductAction.SetTransactionTax((double)charge.Amount);
                    }
                }

                // Only the first discount's description is sent as the coupon; with no discounts,
                // or a null description, the coupon is left unset.
                string coupon = orderDetails.CartDetail.Discounts?.FirstOrDefault()?.Description;
                if (coupon != null)
                {
                    mProductAction.SetTransactionCouponCode(coupon);
                }

                mEventBuilder.SetProductAction(mProductAction);


                //Add product clicked.
                foreach (var lineItem in lineItems)
                {
                    Product product = lineItem.ProductConfiguration.Product.Cached;
                    if (product != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceProduct(product);
                        int quantity = (int)lineItem.ProductConfiguration.Quantity;
                        mProduct.SetQuantity(quantity);
                        // The unit price is the line price divided by the quantity, so a line of 9
                        // with a quantity of 3 sends 3.
                        mProduct.SetPrice(lineItem.Price / quantity);
                        mEventBuilder.AddProduct(mProduct);
                    }
                }

                //More Custom Dimensions
                if (TimeSlotService.Instance.CurrentTimeSlot != null)
                {
                    mEventBuilder.SetCustomDimension(14, TimeSlotService.Instance.CurrentTimeSlot.FormattedDeliveryForCheckout());
                }

                mEventBuilder.SetCustomDimension(15, TimeSlotService.Instance.CheckIfUnAvailableTimeSlotPresent().ToString().ToLower());
                // Reads the cached cart, not the order's own cart detail; as at checkout, only an
                // explicit false gives "false".
                if (CartService.Instance._cachedCartDetail?.DlvPassApplied == false)
                {
                    mEventBuilder.SetCustomDimension(18, "false");
                }
                else
                {
                    mEventBuilder.SetCustomDimension(18, "true");
                }

                SetCDForShoppingMode(mEventBuilder);
                mTracker.Send(mEventBuilder.Build());

                // Firebase is logged only after the Analytics hit is sent; if anything above
                // throws, neither the send nor the Firebase call runs.
                TrackOrderWithFirebase(orderDetails);
            }
            catch (Exception)
            {
            }
        }


        #region FireBase Analytics

        /// <summary>
        /// Track order with FireBase Analytics
        /// </summary>
        public void TrackOrderWithFirebase(OrderDetail orderDetails)
        {
            try
            {
                // Logs one Firebase purchase only for an unmodified order; with a ModifyCount of 1
                // or more nothing is logged here, though Google Analytics still records the order
                // with a suffixed id.
                if (orderDetails.ModifyCount < 1)
                {
                    var charges = orderDetails.CartDetail.SummaryLineCharges;

                    // Both start at zero, so a missing charge line is sent as 0.00.
                    double taxAmount = 0.00, shippingAmount = 0.00;

                    foreach (var charge in charges)
                    {
                        if (charge.Label.Equals("Delivery Charge"))
                        {
                            shippingAmount = (double)charge.Amount;
                        }
                        else if (charge.Label.Equals("Total Tax"))
                        {
                            taxAmount = (double)charge.Amount;
                        }
                    }

                    var eventBundle = new Android.OS.Bundle();
                    eventBundle.PutString("transaction_id", orderDetails.OrderNumber.ToString());
                    eventBundle.PutDouble("value", (double)orderDetails.CartDetail.Subtotal);
                    eventBundle.PutDouble("shipping", shippingAmount);
                    eventBundle.PutDouble("tax", taxAmount);
                    // The currency is fixed, so every amount is sent as USD.
                    eventBundle.PutString("currency", "USD");
                    // Depends on the main activity instance and its Firebase object existing; if
                    // either is missing, the exception is swallowed and nothing is logged.
                    BottomNavigationMainActivity.Instance.firebaseAnalytics.LogEvent("ecommerce_purchase", eventBundle);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #endregion

        #region Helpers
        /// <summary>
        /// Builds a screen-view hit with an optional product action and one optional product,
        /// skipping either when null. Callers add dimensions and send it themselves.
        /// </summary>
        public Android.Gms.Analytics.HitBuilders.ScreenViewBuilder SetupDictionaryBuilder(Android.Gms.Analytics.Ecommerce.Product eCommerceProduct, Android.Gms.Analytics.Ecommerce.ProductAction action)
        {
            var mEventBuilder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();

            if (action != null)
            {
                mEventBuilder.SetProductAction(action);
            }

            if (eCommerceProduct != null)
            {
                mEventBuilder.AddProduct(eCommerceProduct);
            }

            return mEventBuilder;
        }

        /// <summary>
        /// Maps an app product to an ecommerce product: the SKU as id, plus name, category and
        /// brand when present, and product-scoped dimensions 3, 4 and 6. product must not be null,
        /// and empty text fields are left unset rather than sent empty.
        /// </summary>
        public Android.Gms.Analytics.Ecommerce.Product SetupEcommerceProduct(Product product)
        {
            var event_product = new Android.Gms.Analytics.Ecommerce.Product();

            if (!string.IsNullOrEmpty(product.Sku))
            {
                event_product.SetId(product.Sku);
            }

            if (!string.IsNullOrEmpty(product.ProductName))
            {
                event_product.SetName(product.ProductName);
            }

            if (!string.IsNullOrEmpty(product.CategoryName))
            {
                event_product.SetCategory(product.CategoryName);
            }

            if (!string.IsNullOrEmpty(product.BrandName))
            {
                event_product.SetBrand(product.BrandName);
            }

            // Dimension 3 needs detail data; if none is returned, the dimension is omitted.
            var detail = product.GetDetailIfLoaded();
            if (detail != null)
            {
                event_product.SetCustomDimension(3, detail.NewProduct.ToString()); //isNewProduct
            }

            if (!string.IsNullOrEmpty(product.ProdId))
            {
                event_product.SetCustomDimension(4, product.ProdId);
            }

            // Dimension 6 carries the text form of Available.
            if (!string.IsNullOrEmpty(product.Available.ToString()))
            {
                event_product.SetCustomDimension(6, product.Available.ToString());
            }

            return event_product;
        }
        #endregion

        #region Modify order Tracking

        /// <summary>
        /// Marks entry into modify mode; the caller supplies the label, while the category and
        /// action are fixed.
        /// </summary>
        public void TrackModifyOrderClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                    .SetCategory("modify")
                    .SetAction("enter modify mode")
                    .SetLabel(label);

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build()); //send the event
        }
        /// <summary>
        /// Same shape as the entry event, with the action "save changes".
        /// </summary>
        public void TrackModifyOrderSaveClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                    .SetCategory("modify")
                    .SetAction("save changes")
                    .SetLabel(label);

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Same shape again, with the action "cancel changes".
        /// </summary>
        public void TrackModifyOrderCancelClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                    .SetCategory("modify")
                    .SetAction("cancel changes")
                    .SetLabel(label);

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Takes no label; the label is fixed to the banner modal text.
        /// </summary>
        public void TrackModifyOrderKeepChangesClick()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                    .SetCategory("modify")
                    .SetAction("keep changes")
                    .SetLabel("banner modal nevermind");

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Takes no label; the fixed label ties this event to the create-new choice.
        /// </summary>
        public void TrackModifyOrderCreateNew()
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                    .SetCategory("modify")
                    .SetAction("create new order")
                    .SetLabel("atc create new");

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        #endregion

        #region unused methods
        public void TrackSearchSuggestionClick(string action, string searchKey)
        {

        }

        public void signInWithUser(string userId)
        {

        }
        #endregion

        #region Sensor Data

        /// <summary>
        /// Returns whatever CYFMonitor currently holds; no tracking hit is sent.
        /// </summary>
        public string GetSensorData()
        {
            return CYFMonitor.SensorData;
        }

        public string GetUserAgent()
        {
            // Example: version 5.2 on a device named "Pixel 4" running Android 11 gives
            // "EvdeRio/5.2 (Pixel 4; Android 11)".
            return string.Format("EvdeRio/{0} ({1}; Android {2})", VersionProvider.GetVersion(), VersionProvider.GetDeviceName(), VersionProvider.GetOSVersion());
        }
        #endregion


        #region Deprecated methods
        public void ProductView(Product product, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            //just ignore extra arguments. Since this overload is suppose to be deprecrated.
            ProductView(product);
        }
        #endregion

        #region Siri Shortcuts
        public void TrackSiriShortcuts(string shortcutName, string status)
        {

        }
        #endregion

        #region Express Shop

        /// <summary>
        /// toggleState is lowercased for the label and must not be null.
        /// </summary>
        public void TrackExpressToggleState(string toggleState)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("express shop");
            builder.SetAction("toggle mode");
            builder.SetLabel(toggleState.ToLower());
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        #endregion

        #region DeliveryPass

        /// <summary>
        /// The action is set twice, and the later "add" replaces "Sign Up DeliveryPass Plan", so
        /// the hit goes out with action "add". The plan's total price is sent as the promotion's
        /// creative text, and dpProduct must not be null.
        /// </summary>
        public void TrackDPPlanSignUpClicks(DeliveryPassProduct dpProduct)
        {
            //track DP Plan Sign Up event
            var mEventBuilder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            mEventBuilder.SetCategory("DeliveryPass Plans");
            mEventBuilder.SetAction("Sign Up DeliveryPass Plan");
            mEventBuilder.SetLabel(dpProduct.Title);

            //add event data
            Android.Gms.Analytics.Ecommerce.Promotion dp_product = new Android.Gms.Analytics.Ecommerce.Promotion();
            dp_product.SetId(dpProduct.Id);
            dp_product.SetName(dpProduct.Title);
            dp_product.SetCreative(Convert.ToString(dpProduct.TotalPrice));
            mEventBuilder.SetPromotionAction("click");
            mEventBuilder.SetAction("add");
            mEventBuilder.AddPromotion(dp_product);

            SetupCustomDimentionsForBuilder(mEventBuilder);
            SetCDForShoppingMode(mEventBuilder);
            mTracker.Send(mEventBuilder.Build());
        }

        /// <summary>
        /// Sends one screen-view hit of impressions, one per non-null pass. The category comes from
        /// each pass's MidWeekSku flag, not from which list was passed, and the name joins title
        /// and "Membership" with no space, so "Gold" becomes "GoldMembership".
        /// </summary>
        public void TrackAnytimeDeliveryPassList(List<DeliveryPassProduct> anytimeDeliveryPasses)
        {
            if (anytimeDeliveryPasses != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();

                int position = 0;

                foreach (var dps in anytimeDeliveryPasses)
                {
                    if (dps != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product mProduct = new Android.Gms.Analytics.Ecommerce.Product();
                        mProduct.SetId(Convert.ToString(dps.Id));
                        mProduct.SetName(dps.Title + "Membership");
                        string categoryLabel = dps.MidWeekSku ? "DeliveryPass Midweek" : "DeliveryPass Anytime";
                        mProduct.SetCategory(categoryLabel);
                        mProduct.SetBrand("DeliveryPass");
                        mProduct.SetPrice((double)dps.TotalPrice);
                        // Positions are 1-based and count only non-null passes: for [A, null, B],
                        // A is 1 and B is 2.
                        position += 1;
                        mProduct.SetPosition(position);
                        string listViewLabel = this.CurrentPageName?.ToLower();
                        builder.AddImpression(mProduct, listViewLabel);
                    }
                }

                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// Same steps as the anytime list; each pass still takes its category from its own flag.
        /// </summary>
        public void TrackMidweekDeliveryPassList(List<DeliveryPassProduct> midweekDeliveryPasses)
        {
            if (midweekDeliveryPasses != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.ScreenViewBuilder();

                int position = 0;

                foreach (var dps in midweekDeliveryPasses)
                {
                    if (dps != null)
                    {
                        Android.Gms.Analytics.Ecommerce.Product mProduct = new Android.Gms.Analytics.Ecommerce.Product();
                        mProduct.SetId(Convert.ToString(dps.Id));
                        mProduct.SetName(dps.Title + "Membership");
                        string categoryLabel = dps.MidWeekSku ? "DeliveryPass Midweek" : "DeliveryPass Anytime";
                        mProduct.SetCategory(categoryLabel);
                        mProduct.SetBrand("DeliveryPass");
                        mProduct.SetPrice((double)dps.TotalPrice);
                        position += 1;
                        mProduct.SetPosition(position);
                        string listViewLabel = this.CurrentPageName?.ToLower();
                        builder.AddImpression(mProduct, listViewLabel);
                    }
                }

                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// Shares the "DeliveryPass Plans" category with the plan sign-up; the label is whatever
        /// the caller passes.
        /// </summary>
        public void TrackTermsAndConditionsClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Plans");
            builder.SetAction("Show DP Terms and Conditions");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// The membership is sent both as the detail product and as an impression in the current
        /// page's list, in a single hit.
        /// </summary>
        public void TrackDPMembershipPlan(DeliveryPassInfoResponse dpProductInfo)
        {
            if (dpProductInfo != null)
            {
                Android.Gms.Analytics.Ecommerce.Product mProduct = SetupEcommerceDPProduct(dpProductInfo);

                Android.Gms.Analytics.Ecommerce.ProductAction pAction = new Android.Gms.Analytics.Ecommerce.ProductAction("detail");

                var builder = SetupDictionaryBuilder(mProduct, pAction);
                //add impression
                builder.AddImpression(mProduct, this.CurrentPageName?.ToLower());

                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// A null input returns an empty product with no fields set. Otherwise the id is the
        /// original order id, the price is the price paid, and dimension 6 holds the pass status.
        /// </summary>
        public Android.Gms.Analytics.Ecommerce.Product SetupEcommerceDPProduct(DeliveryPassInfoResponse dpProductInfo)
        {
            var event_product = new Android.Gms.Analytics.Ecommerce.Product();

            if (dpProductInfo != null)
            {
                event_product.SetId(Convert.ToString(dpProductInfo.OriginalOrderId));
                event_product.SetName(dpProductInfo.Name + "Membership");
                string categoryLabel = dpProductInfo.IsMidweekPass ? "DeliveryPass Midweek" : "DeliveryPass Anytime";
                event_product.SetCategory(categoryLabel);
                event_product.SetBrand("DeliveryPass");
                event_product.SetPrice(dpProductInfo.PricePaid);
                event_product.SetCustomDimension(6, dpProductInfo.DeliveryPassStatus);
            }
            return event_product;
        }

        /// <summary>
        /// The DeliveryPass settings events below share one category and differ only in action;
        /// each label is whatever the caller passes.
        /// </summary>
        public void TrackDialNumberClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Open Dialer");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// The action records the switch turning on; the matching off event follows.
        /// </summary>
        public void TrackAutoRenewalSwitchON(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Enable Auto-Renewal");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackAutoRenewalSwitchOFF(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Disable Auto-Renewal");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackSelectPaymentClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Show Payment Options");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackShowRecentDPInvoiceClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Show Recent DeliveryPass Invoice");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackLearnMoreAboutDPClick(string label)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Settings");
            builder.SetAction("Show FAQs Page");
            builder.SetLabel(label);
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// The success label is used only when a result exists and reports no errors; a null result
        /// counts as "Failed".
        /// </summary>
        public void TrackStartDPFreeTrialClick(SetDeliveryPassFreeTrialResponse result)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("DeliveryPass Free Trial");
            builder.SetAction("Start DeliveryPass Free Trial");
            builder.SetLabel((result != null && !result.HasErrors) ? "Success - DeliveryPass Free Trail Started" : "Failed");
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        #endregion


        #region Account Credits

        /// <summary>
        /// pendingCredits must not be null. Each credit becomes a promotion with its order as id,
        /// its date as name when present and its store as creative, positioned from "1".
        /// </summary>
        public void TrackPendingCreditAccountList(List<SelfCreditCreditDetails> pendingCredits)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Account Credits");
            builder.SetAction("Pending Account Credits");

            int position = 0;
            foreach (var pcs in pendingCredits)
            {
                Android.Gms.Analytics.Ecommerce.Promotion pending_credits = new Android.Gms.Analytics.Ecommerce.Promotion();
                pending_credits.SetId(Convert.ToString(pcs.Order));
                if (pcs.Date != null)
                    pending_credits.SetName(pcs.Date);
                pending_credits.SetCreative(pcs.Store);
                position += 1;
                pending_credits.SetPosition(position.ToString());
                builder.AddPromotion(pending_credits);
            }

            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// Same shape as the pending list, under a different action.
        /// </summary>
        public void TrackApprovedCreditAccountList(List<SelfCreditCreditDetails> approvedCredits)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Account Credits");
            builder.SetAction("Approved Account Credits");

            int position = 0;
            foreach (var acs in approvedCredits)
            {
                Android.Gms.Analytics.Ecommerce.Promotion account_credits = new Android.Gms.Analytics.Ecommerce.Promotion();
                account_credits.SetId(Convert.ToString(acs.Order));
                if (acs.Date != null)
                    account_credits.SetName(acs.Date);
                account_credits.SetCreative(acs.Store);
                position += 1;
                account_credits.SetPosition(position.ToString());
                builder.AddPromotion(account_credits);
            }
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        /// <summary>
        /// As in the plan sign-up, the later SetAction("add") replaces "click", so the action sent
        /// is "add". receiptCredits must not be null.
        /// </summary>
        public void TrackAccountCreditsReceiptClicks(SelfCreditCreditDetails receiptCredits)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("View Receipt Credit Account");
            builder.SetAction("click");
            builder.SetLabel(Convert.ToString(receiptCredits.Order));

            Android.Gms.Analytics.Ecommerce.Promotion account_credits = new Android.Gms.Analytics.Ecommerce.Promotion();
            account_credits.SetId(Convert.ToString(receiptCredits.Order));
            account_credits.SetName(receiptCredits.Date);
            account_credits.SetCreative(receiptCredits.Store);
            builder.SetPromotionAction("click");
            builder.SetAction("add");
            builder.AddPromotion(account_credits);


            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackSelectedComplaint(SelfCreditComplaintReason selectedComplaint)
        {
            // A null reason sends nothing; otherwise the complaint's reason text is the label.
            if (selectedComplaint != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                builder.SetCategory("selected-complaint Reason");
                builder.SetAction("click");
                builder.SetLabel(selectedComplaint.Reason);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        /// <summary>
        /// selectedIssues must not be null. A complaint id of 0 leaves the promotion name unset,
        /// and the quantity goes in the creative text.
        /// </summary>
        public void TrackCreditRequestSelectedIssue(List<SelfCreditOrderLineParam> selectedIssues)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Credit Issue Report");
            builder.SetAction("Selected Issues");

            int position = 0;
            foreach (var problem in selectedIssues)
            {
                Android.Gms.Analytics.Ecommerce.Promotion issue_report = new Android.Gms.Analytics.Ecommerce.Promotion();
                issue_report.SetId(Convert.ToString(problem.OrderLineId));
                if (problem.ComplaintId != 0)
                    issue_report.SetName(Convert.ToString(problem.ComplaintId));
                issue_report.SetCreative(Convert.ToString(problem.Quantity));
                position += 1;
                issue_report.SetPosition(position.ToString());
                builder.AddPromotion(issue_report);
            }
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }

        public void TrackSelectedCreditOrder(SelfCreditOrder selectedOrder)
        {
            // A null order sends nothing; otherwise the order's timeslot text is the label.
            if (selectedOrder != null)
            {
                var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
                builder.SetCategory("selected-ordertime");
                builder.SetAction("click");
                builder.SetLabel(selectedOrder.TimeslotString);
                SetupCustomDimentionsForBuilder(builder);
                SetCDForShoppingMode(builder);
                mTracker.Send(builder.Build());
            }
        }

        public void TrackCreditRequestResult(SelfCreditIssueCreditResponse result)
        {
            var builder = new Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetCategory("Credit Request Result");
            // Sets only an action and no label; a null result is reported as "non success".
            builder.SetAction((result != null && !result.HasErrors) ? "success" : "non success");
            SetupCustomDimentionsForBuilder(builder);
            SetCDForShoppingMode(builder);
            mTracker.Send(builder.Build());
        }
        #endregion
        #endregion
    }
}
