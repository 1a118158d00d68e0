/*
 * Static helpers shared by the app's Android screens. They provide request-code constants for
 * activity results, preference-key names, tab-to-menu mapping, shared-preference flag storage,
 * unit conversion and HTML parsing. They also read the product, coupon and cart services to build
 * warning text, coupon icons and cart placeholder rows. Several methods fall back on
 * RegisterActivity.CurrentActivity when no context is passed, so that activity must be alive and
 * non-null then. LoadWebViewPopup keeps its dialog and progress bar in static fields so the nested
 * WebViewClient and the close handler can reach them after the method returns. The async void
 * methods start service calls and show UI once those finish, returning nothing to the caller.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Preferences;
using AndroidX.Fragment.App;
using Talvador.Core;
using BELLERIA.Data;
using Java.Lang;
using Talvador.Droid.Shared;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using Android.Webkit;
using AndroidX.Core.Content;
using Android.Text;
using Android.Views;
using static Android.App.ActionBar;
using View = Android.Views.View;
using Activity = Android.App.Activity;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace EvdeRio
{
    public class HelperMethods
    {
        // Activity request codes, from FDConstants; the numbers are the ones other screens compare against.
        public enum RequestCodes
        {
            AddToCart = FDConstants.START_LOGINACTIVITY_FROM_SHOP,
            HomeCart = FDConstants.START_LOGINACTIVITY_FROM_CART,
            HomeMe = FDConstants.START_LOGINACTIVITY_FROM_ME,
            HomeProductDetail = FDConstants.START_LOGINACTIVITY_FROM_HOME,
            /// <summary>
            /// Several values repeat across this enum and the constants below:
            /// Modify_Order_Successful equals Request_Code_OrderComplete, Timeslot_Reservation
            /// equals Request_Code_Timeslot, Delivery_pass equals Request_Code_DeliveryPass and
            /// AddNewPayment equals Request_Code_HPF_Activty, so a result handler cannot tell those
            /// pairs apart by code.
            /// </summary>
            Modify_Order_Successful = FDConstants.ORDER_CONFIRMED,
            Timeslot_Reservation = FDConstants.TIMESLOT_RESERVATION,
            Delivery_pass = FDConstants.DELIVERY_PASS,
            Help_Web = FDConstants.START_HELP_ACTIVITY,
            AddNewPayment = FDConstants.HPF_ACTIVITY,
            AddDonation = FDConstants.START_LOGINACTIVITY_FROM_DONATION,
        }
        /// <summary>
        /// Request_Code_Login has the same value as RequestCodes.HomeCart.
        /// Request_Code_Login_From_AddToCart uses the from-home constant, so it equals
        /// RequestCodes.HomeProductDetail, not RequestCodes.AddToCart; compare by value, not by
        /// name.
        /// </summary>
        public const int Request_Code_Login = FDConstants.START_LOGINACTIVITY_FROM_CART;
        public const int Request_Code_Login_From_AddToCart = FDConstants.START_LOGINACTIVITY_FROM_HOME;
        public const int Request_Code_Login_From_Donation = FDConstants.START_LOGINACTIVITY_FROM_DONATION;
        public const int Request_Code_FDShopFragment = FDConstants.START_PICKLIST_ACTIVITY;
        public const int Request_Code_SubCategoryActivity = FDConstants.START_SHOPACTIVITY;
        public const int Request_Code_Order_Stop = FDConstants.START_WISMO_ACTIVITY;
        public const int Request_Code_OrderComplete = FDConstants.ORDER_CONFIRMED;
        // A checkout step opened from the checkout: CheckoutActivity refreshes the checkout page on its result.
        public const int Request_Code_Checkout = FDConstants.UPDATE_CHECKOUT_DATA;
        public const int Request_Code_Checkout_DP = FDConstants.DP_CHECKOUT_FROM_ME;
        public const int Request_Code_Timeslot = FDConstants.TIMESLOT_RESERVATION;
        public const int Request_Code_Timeslot_Confirmation = FDConstants.TIMESLOT_RESERVATION_CONFIRMED;
        public const int Request_Code_DeliveryPass = FDConstants.DELIVERY_PASS;
        public const int Request_Code_CreditRequest = FDConstants.CREDIT_REQUEST;
        public const int Request_Code_MyStoreSelection = FDConstants.MYSTOREACTIVITY;
        public const int Request_Code_Pending_orders_landing = FDConstants.PENDING_ORDERS_ACTIVITY;
        public const int Request_Code_HPF_Activty = FDConstants.HPF_ACTIVITY;
        public const int Request_Code_SearchActivity = FDConstants.START_SEARCHACTIVITY;
        public const int Request_Code_pdp = FDConstants.START_PRODUCTDETAILACTIVITY;
        // Shared-preference keys of the "screen is open" flags.
        public const string isMyStoreOpen = "isMyStoreOpen";
        public const string isPDPOpen = "isPDPOpen";
        public const string isRgPopupOpen = "isRgPopupOpen";

        /// <summary>
        /// These hold the most recent LoadWebViewPopup's dialog and progress bar; opening another
        /// popup replaces both, so the close handler and page-finished callback then act on the
        /// newer popup.
        /// </summary>
        static AlertDialog dialog;
        static ProgressBar webViewProgressBar;

        public enum AccessMode
        {
            None, Login, CreateAccount
        }

		public static int ProgressDialogContainerId = 0;
        public static FragmentManager FragmentManager { get; set; }

		/// <summary>
		/// Maps a global tab to its bottom-navigation item id (the bottom_navigation menu's ids). Any
		/// unlisted tab returns 0, which matches no menu item.
		/// </summary>
		public static int GetNavItemId (GlobalTabSection globalTab)
		{
			int navItemId = 0;
			switch (globalTab) {
				case GlobalTabSection.Home:
					navItemId = Resource.Id.btnHome;
					break;
				case GlobalTabSection.Browse:
					navItemId = Resource.Id.btnShop;
					break;
				case GlobalTabSection.Bag:
					navItemId = Resource.Id.btnCart;
					break;
				case GlobalTabSection.Search:
					navItemId = Resource.Id.btnSearch;
					break;
				case GlobalTabSection.MyStore:
					navItemId = Resource.Id.btnMe;
					break;
			}
			return navItemId;
		}
		/// <summary>
		/// Writes the id under the "navItemId" extra into the given intent, or into a new one when
		/// null, and returns that same intent so it can be chained with GetIntentWithMyStoreOption.
		/// </summary>
		public static Intent GetIntentWithNavItemId (int navItemId, Intent intent = null)
		{
			if (intent == null) {
				intent = new Intent ();
			}
			intent.PutExtra ("navItemId", navItemId);
			return intent;
		}
		public static Intent GetIntentWithMyStoreOption (string myStoreOption, Intent intent = null)
		{
			if (intent == null) {
				intent = new Intent ();
			}
			intent.PutExtra ("myStoreOption", myStoreOption);
			return intent;
		}

		/// <summary>
		/// Writes to the app's default shared preferences; Apply updates the in-memory copy at once
		/// and saves to disk in the background, so a following GetSharedBooleanData already sees
		/// the new value.
		/// </summary>
		public static void PutSharedBooleanData(string keyString, bool booleanValue, Context context)
		{
			ISharedPreferencesEditor prefEdit = PreferenceManager.GetDefaultSharedPreferences(context).Edit();
			prefEdit.PutBoolean(keyString, booleanValue);
            prefEdit.Apply();
		}

        /// <summary>
        /// A key that was never written reads as false, so the "is open" flags default to closed.
        /// </summary>
        public static bool GetSharedBooleanData(string keyString, Context context)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            return prefs.GetBoolean(keyString, false);
        }

        /// <summary>
        /// Any exception, for example when no view has focus and CurrentFocus is null, is caught
        /// and the keyboard is left as it is.
        /// </summary>
        public static void HideKeyboard(FragmentActivity Activity)
        {
            try
            {
                InputMethodManager mgr = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                mgr.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, 0);
            }
           
            catch(System.Exception ex)
            {
                return;
            }
            
        }

        /// <summary>
        /// Resolves the colour through ContextCompat; without a context it uses
        /// RegisterActivity.CurrentActivity, which must then be set.
        /// </summary>
        public static Color GetColor(int resourceColorId, Context context = null)
        {
            Color.ParseColor("#FFFFFF");
            var color = 0;
            if (context != null)
            {
                color = ContextCompat.GetColor(context, resourceColorId);
            }
            else
            {
                color = ContextCompat.GetColor(RegisterActivity.CurrentActivity, resourceColorId);
            }
            return new Color(color);
        }

        /// <summary>
        /// Removes an attached AddressLocatorModuleFragment first. It then either reopens a running
        /// chat session (the isChatSessionStarted preference flag) in BoldChatActivity and returns,
        /// or shows a HelpOverlay built with containerId. The fragment removal and the overlay are
        /// skipped while the activity is finishing.
        /// </summary>
        public static void Live_chat_call(FragmentActivity Activity, int containerId = 0)
        {
            AndroidX.Fragment.App.Fragment addressLocatorFragment = Activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
            if (addressLocatorFragment != null && addressLocatorFragment.GetType() == typeof(AddressLocatorModuleFragment) && !Activity.IsFinishing)
            {
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(2130772015, 2130772013, 2130772015, 2130772013).Remove(addressLocatorFragment).Commit();
            }
            if (GetSharedBooleanData("isChatSessionStarted", Activity))
            {
                Intent chatIntent = new Intent(Activity, typeof(BoldChatActivity));
                Activity.StartActivity(chatIntent);
                Activity.OverridePendingTransition(2130772015, 2130772033);
                return;
            }
            HelpOverlay helpOverlay = new HelpOverlay(containerId);
            if (!Activity.IsFinishing)
            {
                helpOverlay.Show(Activity.SupportFragmentManager, "HelpOverlay");
            }
        }

        public static int ActionContainer { get; set; }

        /*
	 * Load Recommended Products from API and display a popup with it's list
	 *
	 */

        public static async void LoadRecommendedProducts(Product product, AppCompatActivity context)
        {
            List<Product> products = null;
            var RecommendedData = await ProductService.Instance.GetPairIts(product?.ProdId);
            // A null product sends a null id. The popup appears only when the pair-it lookup
            // succeeds with at least one id and the product fetch returns at least one product;
            // otherwise the method ends with nothing shown.
            if (RecommendedData != null && !RecommendedData.HasErrors && RecommendedData.PairItProductIds.Count > 0)
            {
                products = await ProductService.Instance.GetProductsFromProductIdList(RecommendedData.PairItProductIds, "Pair It");
            }
            if (products != null && products.Count > 0)
            {
                AlertHelperAndroid.DisplayAlertFragment(new RecommendationFragment(products, product, context));
            }
        }

        // Product Details Methods

        /*
	 * Method to return Warning Message from product details object
         * Combines delivery warning messages to a single string with new line between different messages
         *
	 */
        public static string GetProductWarningMsg(ProductDetail detail)
        {
            // Messages are added in a fixed order (platter cutoff, delivery note, day of week,
            // earliest availability), with a newline only between ones that are present. E.g.
            // platter "A" and earliest "B" with the others missing gives "A\nEarliest Delivery:
            // B"; a null detail or message list gives "".
            string totalMsg = "";
            if (detail != null)
            {
                // Find returns only the first message of each type, so later messages of the same
                // type are left out.
                string warningMsg = detail.ProductWarningMessages?.Find((ProductWarningMessage wm) => wm.Type == "PLATTER_CUTOFF_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    totalMsg += warningMsg;
                }
                warningMsg = detail.ProductWarningMessages?.Find((ProductWarningMessage wm) => wm.Type == "DELIVERY_NOTE")?.Description;
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    if (!string.IsNullOrEmpty(totalMsg))
                    {
                        totalMsg += "\n";
                    }
                    totalMsg += warningMsg;
                }
                warningMsg = detail.ProductWarningMessages?.Find((ProductWarningMessage wm) => wm.Type == "DAY_OF_THE_WEEK_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    if (!string.IsNullOrEmpty(totalMsg))
                    {
                        totalMsg += "\n";
                    }
                    totalMsg += warningMsg;
                }
                warningMsg = detail.ProductWarningMessages?.Find((ProductWarningMessage wm) => wm.Type == "EARLIEST_AVAILABILITY_NOTICE")?.Description;
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    if (!string.IsNullOrEmpty(totalMsg))
                    {
                        totalMsg += "\n";
                    }
                    string earliestDlvyMsg = "Earliest Delivery: " + warningMsg;
                    totalMsg += earliestDlvyMsg;
                }
            }

            return totalMsg;
        }

        public static async void PopUpOverlay(PopUpType Mode, AlertDialog popupdialog, Activity context)
        {
            HelpTopicText response = null;
            if (Mode == PopUpType.SMS)
            {
                response = await HelpTopicsService.Instance.GetSmsTermsOfUse();
            }
            else if(Mode == PopUpType.DELIVERY)
            {
                response = await HelpTopicsService.Instance.GetBackUpDeliveryAuthorization();
            }
            else if(Mode == PopUpType.TERMS)
            {
                response = await HelpTopicsService.Instance.GetRegisterTermsOfUse();
            }
            else if(Mode == PopUpType.PRIVACYPOLICY)
            {
                response = await HelpTopicsService.Instance.GetPrivacyPolicyInfo();
            }

            string htmlString = "<style>body { background-color: #E1E1E1; margin: 0; padding-right: 10px; padding-bottom: 10px;padding-top: 10px;padding-left: 10px;}p { font-family: 'Roboto-Regular'; font-size: 11; color:#474860; padding-bottom: 6px; }h3 { font-family: 'Roboto-Bold'; color:#575860; font-size: 12; text-transform: uppercase; }h1 { font-family: 'Roboto-Bold'; color:#575860; font-size: 12; text-transform: uppercase;}</style>";
            // The regex inserts the style block right after a leading div's opening tag, e.g.
            // "<div class=x>text" becomes "<div class=x><style>…</style>text". Because [^>]+ needs
            // at least one character, a bare "<div>" or content not starting with a div is loaded
            // unstyled.
            string contentNonExpress = Regex.Replace(response.Detail, @"^(<div[^>]+>)", "$1" + htmlString);

            // Pop up alert to show information
            AlertDialog.Builder alertToSMSBuilder = new AlertDialog.Builder(context);
            var alertsmspopUp = context.LayoutInflater.Inflate(Resource.Layout.PopUpWebView, null);
            var webViewObjSms = alertsmspopUp.FindViewById<WebView>(Resource.Id.webViewSms);
			webViewObjSms.LoadDataWithBaseURL("", contentNonExpress, "text/html", "UTF-8", "");
            // The lambda captures the popupdialog parameter variable, so when OK is tapped it
            // dismisses the dialog assigned from Show below, not the one passed in.
            alertToSMSBuilder.SetNegativeButton("OK", (object sender, DialogClickEventArgs e) => { popupdialog.Dismiss(); });
     
            alertToSMSBuilder.SetView (alertsmspopUp);
            popupdialog = alertToSMSBuilder.Show ();
        }

        public static FragmentManager getFragmentManager ()
		{
            // Throws InvalidCastException if the current activity is not a FragmentActivity.
            return ((FragmentActivity)RegisterActivity.CurrentActivity).SupportFragmentManager;
        }

        public static async void DisplayReachbilityStatus ()
        {
            // Shows the NetworkDownFragment when there is no network and none is attached under
            // its tag. Once the network is back, it dismisses that fragment and refreshes the
            // catalog. Nothing happens if the current activity is missing or finishing.
            if (RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
            {
                NetworkDownFragment networkDownFragment = (NetworkDownFragment)getFragmentManager().FindFragmentByTag("NetworkDownFragment");

                if (!NetworkConnectivity.IsNetworkAvailable())
                {
                    if (networkDownFragment == null)
                    {

                        networkDownFragment = new NetworkDownFragment();
                        networkDownFragment.ShowsDialog = true;
                        if (BaseActivity.isAppInForeGround)
                        {
                           // Showing a dialog fragment after the activity has saved its state
                           // throws, so the show is skipped then; a later call finds no fragment
                           // and tries again.
                           if (!((BaseActivity)RegisterActivity.CurrentActivity).isSavedInstanceStateDone())
                                networkDownFragment.Show(getFragmentManager(), "NetworkDownFragment");
                        }
                        
                    }
                }
                else
                {
                    if (networkDownFragment != null)
                    {
                        networkDownFragment.Dismiss();
                        // The catalog switch runs only when a down screen was actually showing,
                        // that is, on the change back to online.
                        await DatabaseService.SwitchCatalogIfNeeded();
                    }
                }
            }
        }

        public static float DipToPixels(float dipValue)
        {
            // Unlike ConvertDPToPixel this keeps the fraction: at density 1.5, 15 dip gives 22.5.
            DisplayMetrics metrics = RegisterActivity.CurrentActivity.Resources.DisplayMetrics;
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, dipValue, metrics);
        }

        public static ECoupon GetCouponFromDetail(ProductDetail detail)
        {
            // Uses the detail's own coupon, else the service's coupon for the product id. It drops
            // the coupon unless CanDisplay is set and the cached cart marks this product as chosen
            // for it. A null detail returns null.
            ECoupon coupon = detail?.Coupon;
            if (detail != null)
            {
                if (coupon == null)
                {
                    coupon = ProductService.Instance.GetCouponForProduct(detail.Id);
                }
                if (coupon != null)
                {
                    if (!coupon.CanDisplay)
                    {
                        coupon = null;
                    }
                    if (coupon != null && !CartService.Instance._cachedCartDetail.IsChosenProductForCoupon(coupon.Id, detail.Id))
                    {
                        coupon = null;
                    }
                }
            }
            return coupon;
        }

        public static void DisplayCouponView(ImageView view, Product source)
        {
            // source.Coupon is replaced only when the service finds a coupon and the product has
            // SKU info; otherwise its existing value decides the icon.
            ECoupon coupon = ProductService.Instance.GetCouponForProduct(source.ProdId);
            if (coupon != null && source.SkuInfo != null)
            {
                if (CartService.Instance._cachedCartDetail.IsChosenProductForCoupon(coupon.Id, source.ProdId))
                {
                    source.Coupon = coupon;
                }
                else
                {
                    source.Coupon = null;
                }
            }
            if (view != null)
            {
                if (source.Coupon != null)
                {
                    view.Visibility = Android.Views.ViewStates.Visible;
                    // Grouped products (non-null GroupDesc) get the orange icon, others the green
                    // one.
                    if (source.GroupDesc != null)
                    {
                        view.SetImageResource(Resource.Drawable.coupon_orange);
                    }
                    else
                    {
                        view.SetImageResource(Resource.Drawable.coupon_green);
                    }
                }
                else
                {
                    view.Visibility = Android.Views.ViewStates.Gone; 
                }
            }
        }

        public static CartViewModel AddExpressToggle(CartViewModel cart)
        {
            // Adds a section marked only by its DepartmentName at index 0. Calling AddHeaderItem
            // after this puts the "NonExpress" header above the toggle, because each insert pushes
            // earlier ones down.
            CartLineItemSection cartLineItemSection = new CartLineItemSection();
            cartLineItemSection.DepartmentName = "ExpressToggle";
            cart.CartItems.Insert(0, cartLineItemSection);
            return cart;
        }

        public static CartViewModel AddHeaderItem(CartViewModel cart)
        {
            CartLineItemSection cartLineItemSection = new CartLineItemSection();
            cartLineItemSection.DepartmentName = "NonExpress";
            cart.CartItems.Insert(0, cartLineItemSection);

            return cart;
        }

        public static CartViewModel AddFooterItem(CartViewModel cart)
        {
            CartLineItemSection cartLineItemSection = new CartLineItemSection();
            cartLineItemSection.DepartmentName = "CartFooter";
            // Inserting at Count appends, so the footer stays last only if nothing is added after
            // it.
            cart.CartItems.Insert(cart.CartItems.Count, cartLineItemSection);

            return cart;
        }
            /// <summary>
            /// Converts the DP to pixel.
            /// </summary>
            /// <returns>The DP to pixel.</returns>
            /// <param name="context">Context.</param>
            /// <param name="dpValue">Dp value.</param>
            public  static int ConvertDPToPixel(Android.Content.Context context, int dpValue)
        {
            // The cast truncates: at density 1.5, 15 dp gives 22.5 and returns 22.
            int pixelValue = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue, context.Resources.DisplayMetrics);
            return pixelValue;
        }

        public static ISpanned FromHtml(string source)
        {
            // The options overload exists from API 24; older versions use the single-argument
            // call.
            if ((int)(Android.OS.Build.VERSION.SdkInt) >= 24)
                return Html.FromHtml(source, FromHtmlOptions.ModeLegacy);
            else
                return Html.FromHtml(source);
        }

        public static string[] GetExpiryYears()
        {
            // Returns ten consecutive years as strings starting with the current one, e.g. Y
            // through Y+9 where Y is today's year, so the list moves forward each new year.
            string[] yearArray = new string[10];
            var year = DateTime.Today.Year;
            for (int i = 0; i < yearArray.Length; i++)
            {
                yearArray[i] = Convert.ToString(year);
                year++;
            }

            return yearArray;
        }

        public static void LoadWebViewPopup(string header, string url = null, Activity context = null)
        {
            // Nothing is shown without a context.
            if (context == null) return;

            AlertDialog.Builder ab = new AlertDialog.Builder(context);
            View view = context.LayoutInflater.Inflate(Resource.Layout.PopUpWebView, null);

            WebView webView = (WebView)view.FindViewById(Resource.Id.webViewSms);
            webViewProgressBar = (ProgressBar)view.FindViewById(Resource.Id.progressBar);

            TextView closePopup = view.FindViewById<TextView>(Resource.Id.btn_close);
            TextView tvHeader = view.FindViewById<TextView>(Resource.Id.tv_header);
            webViewProgressBar.Visibility = ViewStates.Visible;
            closePopup.Visibility = ViewStates.Visible;
            tvHeader.Visibility = ViewStates.Visible;

            // CustomWebViewClient hides the shared progress bar once the page finishes loading.
            webView.SetWebViewClient(new CustomWebViewClient());
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.SetSupportZoom(true);
            webView.SetInitialScale(180);
            tvHeader.Text = header;
            webView.LoadUrl(url);
            // closePopupClicked dismisses whatever dialog the static field holds, which is this
            // one until another popup opens.
            closePopup.Click += closePopupClicked;
            closePopup.ContentDescription = "Close";

            ab.SetView (view);
            dialog = ab.Show ();
		}

        public class CustomWebViewClient : WebViewClient
        {
            public override void OnPageFinished(WebView view, string url)
            {
                webViewProgressBar.Visibility = ViewStates.Gone;
            }

        }

        static void closePopupClicked(object sender, EventArgs e)
        {

            dialog.Dismiss();

        }
    }
}
