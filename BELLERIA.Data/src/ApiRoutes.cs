/*
 * Holds every service route as a string constant, and each of them begins with a slash. Request
 * classes name a route through the Endpoint attribute, and attribute arguments must be
 * compile-time constants, which is why these are const rather than static readonly. Braced tokens
 * are filled in before a request is sent. CartReplaceProductRequest shows the pattern: it replaces
 * {productId} and {category} with String.Replace, then calls the base GetFullEndpoint.
 * String.Replace is ordinal and case-sensitive, so the token text used by the filler must match
 * the route's spelling exactly.
 */
namespace BELLERIA.Data
{
    /// <summary>
    /// Static and stateless. Adding a route means adding a const here and pointing a request's
    /// Endpoint attribute at it.
    /// </summary>
    public static class ApiRoutes
    {

        /// <summary>
        /// This route has no braced token, so it can be used as written. Routes under /browse/ and
        /// /product/ in this class carry no {username} segment.
        /// </summary>
        public const string BrowseCategoryRequest = "/browse/categories/";

        /// <summary>
        /// The tokens here are lower case, {catid} and {prodid}, while the replacement route uses
        /// {productId}. A Replace call must use the spelling of the route it fills.
        /// </summary>
        public const string GetProductDetailsApiUri = "/product/catid/{catid}/Id/{prodid}";

        /// <summary>
        /// This route has no tokens, so which products are wanted cannot be carried in the path.
        /// </summary>
        public const string GetMultiProductDetailsApiUri = "/product/product/multipleproductdetail/";

        /// <summary>
        /// Same {catid}/{prodid} pair as the details route, but the literal segment is lower-case
        /// 'id' here and 'Id' there. The filled paths differ in case even though the tokens match.
        /// </summary>
        public const string GetProductMoreInfoApiUri = "/product/moreinfo/catid/{catid}/id/{prodid}";

        /// <summary>
        /// The recommended, details and price routes share the catid/Id/prodid tail, so the same
        /// two Replace calls fill any of them.
        /// </summary>
        public const string GetRecommendedProductsRequest= "/product/Recommended/catid/{catid}/Id/{prodid}";

        public const string GetProductPriceApiUri = "/product/getprice/catid/{catid}/Id/{prodid}";

        public const string GetDepartmentsApiUri = "/browse/departments/";

        public const string SortOptionsForCategoryRequest = "/browse/sortoptionsforcategory/";
        public const string GetProductsExRequest = "/browse/getproductsEX/";

        public const string GetExpressProductsRequest= "/browse/getExpressProducts/";

        //Smart Store
        public const string SmartstoreDepartmentCarouselRequest = "/{username}/smartstore/departmentcarousel/{0}/";

        /// <summary>
        /// Like the department carousel route above, this mixes the named {username} token with the
        /// positional {0}. Composite formatting throws FormatException on {username}, so that token
        /// must be replaced before any String.Format call fills {0}.
        /// </summary>
        public const string SmartstoreCarouselRequest = "/{username}/smartstore/carousel/{0}/";

        /// <summary>
        /// Only {username} appears here, so filling that one token gives a complete path.
        /// </summary>
        public const string SmartstoreFavoritesRequest = "/{username}/smartstore/favorite/";
 
        //my items
        public const string MyItemsRequest = "/{username}/quickshop/geteveryitemeverorderedEX/";
        //picks list
        public const string PicksListRequest = "/{username}/starterlist/id/{listid}/quickshop/";

        /// <summary>
        /// This route has no tokens, unlike the picks list route above, which needs both {username}
        /// and {listid}.
        /// </summary>
        public const string PicksListGetAllResidentialRequest = "/pickslistiphone/getall/";

        //departments
        public const string MyDepartmentsRequest = "/{username}/quickshop/filterdays/none/getdeptsforeveryitem/";

        /// <summary>
        /// The token is spelled {departmentId} here. The next route has the identical path text but
        /// spells it {deptid}, so the filling code must use the token of the constant it actually
        /// picked.
        /// </summary>
        public const string MyProductsByDepartmentRequest= "/{username}/quickshop/dept/id/{departmentId}/filterdays/none/sortby/name/geteveryitemfordept/";

        /// <summary>
        /// Apart from the token name, this matches MyProductsByDepartmentRequest, so both give the
        /// same path once filled.
        /// </summary>
        public const string PastPurchasesRequest = "/{username}/quickshop/dept/id/{deptid}/filterdays/none/sortby/name/geteveryitemfordept/";

        //GreatFinds
        public const string GetFreshDealsRequest= "/product/whatsgood/category/picks_love/";

        /// <summary>
        /// The segment here is plural 'shoppinglists'. The next route uses singular 'shoppinglist'
        /// and adds a {listid} token.
        /// </summary>
        public const string ShopingListsRequest = "/{username}/shoppinglists/";

        public const string ShopingListProductsRequest= "/{username}/shoppinglist/id/{listid}/quickshop/";
		//end of departments, picks, past purchaces, my stuff

        public const string LoginApiUri = "/{username}/securelogin/";

        public const string LoginRefreshApiUri = "/{username}/login/refresh/";

        public const string LogOutApiUri = "/{username}/logout/";

        /// <summary>
        /// Cart routes from here through the tip route all start with /{username}/cart/. Only the
        /// remove, promo and tip routes add a second token.
        /// </summary>
        public const string CartAddRequest = "/{username}/cart/add/";

        public const string CartAddMultipleRequest = "/{username}/cart/addmultiple/";

        public const string CartGetDetailRequest = "/{username}/cart/getdetail/";

        public const string UpdateCartApiRequest = "/{username}/cart/update/";

        public const string RemoveMultipleCartItemsRequest = "/{username}/cart/removemultipleitems/";

        public const string RemoveAllFromCartApiRequest = "/{username}/cart/removeallitems/";

        /// <summary>
        /// {cartId} ends the path with no trailing slash, so the id becomes the last segment; cart
        /// id 42 gives .../cart/remove/42.
        /// </summary>
        public const string RemoveFromCartApiRequest = "/{username}/cart/remove/{cartId}";

        /// <summary>
        /// The promo code becomes a path segment. Characters such as '/' or '?' in it would change
        /// the URL's structure unless they are escaped.
        /// </summary>
        public const string PromoCodeApplyApiRequest = "/{username}/cart/promo/apply/{promoCode}";

        /// <summary>
        /// {tip} is filled with text, so a number must be formatted with a period as the decimal
        /// separator to give 2.50 rather than 2,50.
        /// </summary>
        public const string CartSetTipRequest = "/{username}/cart/tip/set/{tip}";

        // Add for cart api getcart donation
        public const string CartSetDonationRequest = "/{username}/cart/donation/set/{donation}";

        //coupons
        public const string ClipCouponApiUri = "/{username}/cart/coupon/clip/{0}";
        /// <summary>
        /// This route has no tokens, unlike the clip route above, which mixes {username} with a
        /// positional {0}.
        /// </summary>
        public const string GetAllCouponsApiUri = "/coupon/browse/allCoupons/";

        // CartApiRequest CartReplaceProductRequest
        public const string GetReplacementsForProductUri = "/{username}/cart/getreplacementsforproduct/product/{productId}/category/{category}";
        
        // Checkout
        public const string SubmitOrderRequest = "/{username}/checkout/submitorderex/";

        // CheckOutApiRequest 
        public const string CheckOutAtpErrorApiRequest = "/{username}/checkout/atp/error/";
        // CheckOutApiRequest review order
        public const string CheckOutReviewOrderDetailApiRequest = "/{username}/checkout/checkout/revieworderdetail/";
        // CheckOutApiRequest setOrder
        public const string CheckOutSetOrderApiRequest = "/{username}/checkout/order/set/";
        //checkout/consolidated cart.
        public const string CheckOutConsolidatedCartRequest = "/{username}/checkout/getConsolidatedCart/";

        //Express enabled
        public const string ExpressEnabledRequest = "/{username}/checkout/isdeliveryaddressexpressenabled/";

        // Alcohol 
        // AlcoholApiRequest AlcoholAcknowledgeHealthWarningApiRequest
        public const string AlcoholAcknowledgeHealthWarningRequest = "/{username}/alcohol/acknowledgehealthwarning/";

        // AlcoholApiRequest AlcoholRemoveFromCartApiRequest
        public const string AlcoholRemoveFromCartRequest = "/{username}/alcohol/removefromcart/";

        // AlcoholApiRequest AlcoholVerifyAgeApiRequest
        public const string AlcoholVerifyAgeRequest = "/{username}/alcohol/verifyage/";

        // Help
        public const string HelpTopicsRequest = "/help/";
        /// <summary>
        /// From here through the backup delivery route, the help routes carry no tokens and no
        /// trailing slash. The topics route above is the one that ends in a slash.
        /// </summary>
        public const string SmsTermsOfUseRequest = "/help/smstermsofuse";
        public const string FoodSafetyRequest = "/help/foodSafety";
        public const string AboutUsFdxRequest = "/help/aboutUsFdx";

        public const string RegisterTermsOfUseRequest = "/help/termsOfUse";

        public const string AlcoholAgeVerificationTermsRequest = "/help/alcoholageverification";

        public const string AlcoholRestrictionsInfoRequest = "/help/alcoholrestrictions";

        public const string BackUpDeliveryAuthorizationRequest = "/help/backupdeliveryauthorization";

        // [User Address] : AddressListApiRequest
        public const string AddressListRequest = "/{username}/checkout/deliveryaddresses/getall/";

        // [User Address]: AddressSetApiRequest
        public const string AddressSetRequest = "/{username}/checkout/deliveryaddresses/set/";

        //[User Address]: SetOrderLevelMobilePreferencesRequest
        public const string SetOrderLevelMobilePreferencesRequest = "/{username}/account/setorderlevelmobilepreferencesfd/";

        // autocomplete
        public const string SearchAutoCompleteApiUri = "/search/autocomplete/{0}";
        //[User Address]: SearchAutoCompleteRequest
        public const string SearchAutoCompleteRequest = "/search/autocomplete/{term}";
 
        // GoGreenRequest
        public const string GetMobileGoGreenPreferences= "/{username}/account/getmobilegogreenpreferences/";

        // GoGreenRequest
        public const string SetMobileGoGreenPreferences = "/{username}/account/setmobilegogreenpreferences/";
        
        //AddressSaveRequest
        public const string AddressSaveRequest = "/{username}/deliveryaddress/save/";

        // AddressDeleteApiRequest
        public const string AddressDeleteRequest = "/{username}/deliveryaddress/deleteex/";

        //ZipCheckAddressApiRequest
        public const string AddressCheckRequest = "/{username}/zipcheck/checkbyaddressEX/";

        // addanonymous
        public const string AddAnonymousAddressRequest = "/{username}/session/addanonymousaddress/";

        //Unattended Delivery
        public const string GetUnattendedDeliveryEligibility = "/{username}/checkout/isdeliveryaddressunattended/";

        // [User Account]
        public const string UserAccountUpdateRequest = "/user/account/update/";

        /// <summary>
        /// The name get and set routes sit under /user/ with no {username} token, as does the
        /// account update route above.
        /// </summary>
        public const string UserGetNameRequest = "/user/name/";

        public const string UserSetNameRequest = "/user/name/set/";

        // Account Timeslots 
        public const string AccountTimeslotsRequest = "/{username}/account/timeslots/timezone/{addrId}";
        /// <summary>
        /// This differs from the route above only by lacking the timezone segment. Both end in
        /// {addrId} with no trailing slash.
        /// </summary>
        public const string AccountTimeslotsFdrRequest = "/{username}/account/timeslots/{addrId}";

        // AccountTimeslotsReserveRequest
        public const string AccountTimeslotsReserveRequest = "/{username}/checkout/deliverytimeslot/reserveex/{timeslotid}/";

        // AccountTimeslotsReserveCTRequest 
        public const string AccountTimeslotsReserveCTRequest = "/{username}/account/timeslots/reserve";

        //mobilepreferences
        public const string SetMobilePreferencesRequest = "/{username}/account/setmobilepreferences/";
        public const string GetMobilePreferencesRequest = "/{username}/account/getmobilepreferences/";

        //emailpreferences
        public const string SetEmailPreferencesRequest = "/{username}/account/setemailpreferences/";
        public const string GetEmailPreferencesRequest = "/{username}/account/getemailpreferences/";

        /// <summary>
        /// This is the same path as OrderHistoryRequest further down, so either constant yields the
        /// identical URL.
        /// </summary>
        public const string AccountOrdersRequest = "/{username}/account/orders/";

        /// <summary>
        /// Registration is keyed by {username}, while the email capture route below has no token.
        /// </summary>
        public const string RegistrationRequest = "/{username}/registerfdx/";
        public const string EmailCaptureExRequest = "/emailcaptureex/";

        public const string AcknowledgeTermsAndConditionsRequest = "/{username}/acknowledge/";

        /// <summary>
        /// The social connect, link and unlink routes carry no {username}, while social
        /// registration below does.
        /// </summary>
        public const string SocialLoginRequest = "/social/socialConnect/";
        public const string SocialLinkRequest = "/social/linkaccount/";
        public const string SocialUnlinkRequest = "/social/unlinkaccount/";
        public const string SocialRegisterRequest = "/{username}/registersocial/";

        /// <summary>
        /// The text matches CheckOutSetOrderApiRequest, so both constants produce one server path.
        /// </summary>
        public const string SetOrderLevelMobile= "/{username}/checkout/order/set/";

        // Delivery Pass 
        public const string GetAllDeliveryPassPlans = "/{username}/account/deliverypass/getdpallplans/";

        /// <summary>
        /// The account credit and express routes, through the callout route, each need only
        /// {username}.
        /// </summary>
        public const string GetCreditsInfoRequest = "/{username}/account/credits/";
        public const string GetExpressEligibleRequest= "/{username}/account/getexpresseligible/";
        public const string GetExpressContextEnabledRequest= "/{username}/account/getexpresscontextenabled/";
        public const string SetExpressContextEnabledRequest = "/{username}/account/setexpresscontextenabled/";
        /// <summary>
        /// This is the only camel-cased segment among these account routes; the case is kept as
        /// written.
        /// </summary>
        public const string GetNextAvailableTimeslotRequest = "/{username}/account/getNextAvailableTimeslot/";
        public const string GetExpressCallout = "/{username}/account/getexpresscallout/";

        /// <summary>
        /// InitiateHPF and AddHPF share the /account/payment/ prefix and differ only in their last
        /// segment.
        /// </summary>
        public const string InitiateHPF= "/{username}/account/payment/init/";
        public const string AddHPF = "/{username}/account/payment/complete/";


        // Feed
        public const string ViewedFeatureImpressions = "/user/featureimpressions/viewed/";
    
        // Checkout Payment
        public const string CheckoutPaymentMethodGetAllRequest = "/{username}/checkout/paymentmethod/getall/";

        // CheckoutPaymentMethodAddApiRequest
        public const string CheckoutPaymentMethodAddRequest = "/{username}/paymentmethod/add/";

        // CheckoutPaymentMethodAddExApiRequest
        public const string CheckoutPaymentMethodAddExRequest = "/{username}/paymentmethod/addex/";

        // CheckoutPaymentMethodEditApiRequest 
        public const string CheckoutPaymentMethodEditRequest = "/{username}/checkout/paymentmethod/edit/";

        // CheckoutPaymentMethodDeleteApiRequest
        public const string CheckoutPaymentMethodDeleteRequest = "/{username}/checkout/paymentmethod/deleteex/";

        // CheckoutPaymentMethodSetApiRequest 
        public const string CheckoutPaymentMethodSetRequest = "/{username}/checkout/paymentmethod/setex/";

        // Contact Us

        public const string ContactUsGetOptionsRequest = "/{username}/contactus/get/";
        public const string ContactUsSendRequest = "/{username}/contactus/send/";

        // Session
        public const string SessionCheck = "/{username}/session/check/";

        // Global
        public const string GlobalAlertsRequest = "/{username}/globalalerts/";
        /// <summary>
        /// The configuration route has no token and no trailing slash, unlike the global alerts
        /// route above, which needs {username}.
        /// </summary>
        public const string ConfigurationRequest = "/configuration";

        // Search
        public const string SearchRequest = "/searchEX/";
        /// <summary>
        /// Neither search route carries a token, so a search term cannot be placed in the path of
        /// either.
        /// </summary>
        public const string SearchWebRequest = "/search/web/";

        // Order
        public const string OrderHistoryRequest = "/{username}/account/orders/";
        /// <summary>
        /// The details route is a fixed path, while the cancel, modify and detail routes below
        /// embed {orderid} as a segment.
        /// </summary>
        public const string OrderDetailsRequest = "/{username}/order/details/";
        /// <summary>
        /// {orderid} sits mid-path, so order 1001 gives /{username}/order/1001/cancel before the
        /// user token is filled.
        /// </summary>
        public const string OrderCancelRequest = "/{username}/order/{orderid}/cancel";
        public const string OrderModifyRequest = "/{username}/order/{orderid}/modify";
        public const string OrderDetailRequest = "/{username}/order/{orderid}/detail";
        /// <summary>
        /// Cancelling a modification uses a fixed path with no {orderid}, unlike the cancel and
        /// modify routes above.
        /// </summary>
        public const string OrderModifyCancelRequest = "/{username}/order/cancelmodify/";
        public const string SetOverlayFalse = "/{username}/order/setoverlayfalse";

        // orders
        public const string OrderTrackingRequest = "/ordertracker/";

        /// <summary>
        /// OrderPendingRequest uses this route and declares no properties, so {username} is the
        /// only token to fill.
        /// </summary>
        public const string OrderPendingRequest = "/{username}/order/pendingOrders/";


        // Delivery Pass 
        public const string GetDeliveryPassInfoAll = "/{username}/account/deliverypass/getdpinfoall/";
        /// <summary>
        /// These delivery pass routes need only {username}. Its request class sends the free-trial
        /// info route as a POST.
        /// </summary>
        public const string GetDeliveryPassFreeTrialInfo = "/{username}/account/deliverypass/getdpfreetrialinfo/";
        public const string SetDeliveryPassFreeTrial = "/{username}/account/deliverypass/dpfreetrial/";
        public const string GetDeliveryPassInfo = "/{username}/account/deliverypass/getdpinfo/";
        /// <summary>
        /// The auto-renew route has no trailing slash, unlike its neighbours.
        /// </summary>
        public const string SetDeliveryPassAutoRenew = "/{username}/account/deliverypass/dpautorenew";
        public const string GetDeliveryPassListRequest = "/{username}/account/deliverypass/getdplist/";
        // Category
        public const string GetCatalogIdForAddressRequest = "/browse/getCatalogIdForAddress/";
        public const string GetCatalogKeyForAddressRequest = "/browse/getCatalogKeyForAddress/";
        public const string FeedRequest = "/home/getPage/";
        // HOME API
        public const string HomeRequest = "/home/module/feed/home/";
        /// <summary>
        /// The view-all section route has no trailing slash, unlike the home feed route above.
        /// </summary>
        public const string HomeSectionRequest = "/home/module/viewall";

        /// <summary>
        /// Here {0} takes the place of the user segment instead of {username}, so a Replace of
        /// "{username}" leaves this route unchanged.
        /// </summary>
        public const string ForgotPasswordApiUri = "/{0}/forgotpassword/";

        /* MasterPass API: Start */
        public const string MasterPassStatusApiUri = "/EwalletStatus/";
        /// <summary>
        /// The wallet routes from here on, and the self-credit routes below, sit at the root with
        /// no {username} segment.
        /// </summary>
        public const string MasterPassCheckOutApiUri = "/stdcheckout/";
        public const string MasterPassCheckOutDataApiUri = "/stdcheckoutdata/";
        public const string MasterPassPreCheckOutApiUri = "/EwalletPreCheckOut/";
        /* MasterPass API: End */

        /* PayPalInfo API: Start */
        // To check the status of the PayPal Wallet
        public const string PayPalStatusApiUri = "/isPayPalWalletPaired/";
        // Update PayPal wallet with checkout data 
        public const string UpdatePayPalWalletTokenApiUri = "/UpdatePayPalWalletToken/";
        // Disconnect PayPal Wallet
        public const string DisconnectPayPalWalletApiUri = "/disconnectWallet/";
        // Generate Client token.
        public const string PayPalGenerateClientTokenApiUri = "/generateClientToken/";
        /* PayPalInfo API: End */

        /*Cash 2 Credit Api's: Start*/
        public const string SelfCreditGetOrderDetailsRequest = "/selfcredit/orderdetails/{orderid}";
        /// <summary>
        /// The order history route has a trailing slash, while the details route above ends in
        /// {orderid} and the issue-credit route below has neither.
        /// </summary>
        public const string SelfCreditGetOrderHistoryRequest = "/selfcredit/orders/";
        public const string SelfCreditIssueCreditRequest = "/selfcredit/issuecredit";
        /*Cash 2 Credit Api's: End*/
    }
}
