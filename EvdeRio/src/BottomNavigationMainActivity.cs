/*
 * Hosts the app's main screen: a toolbar, a bottom navigation bar with five tabs whose pages are
 * Xamarin.Forms pages wrapped as support fragments, and the overlays that sit above them. OnCreate
 * initialises the Forms, popup and image libraries, builds the tab fragments once into
 * mainFragmentsList and shows Home. Tab taps, deep-link intents, logout and returning activities
 * all lead into SelectBottomNavigationItem or LoadFragment, which swap the fragment in
 * content_frame and set the toolbar. OnActivityResult stores activity results and OnPostResume
 * acts on them. The depth of the fragment back stack decides whether the toolbar shows its up
 * button and whether the bottom bar is visible, while order-modify, login, donation, address and
 * Braintree payment callbacks are passed on to the shared services and helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.Braintreepayments.Api;
using Com.Braintreepayments.Api.Interfaces;
using Com.Google.Android.Play.Core.Review;
using Com.Selligent.Sdk;
using Firebase.Analytics;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Rg.Plugins.Popup.Services;
using SharedForms.Interfaces;
using SharedForms.Models;
using SharedForms.Models.Enums;
using SharedForms.Views;
using SharedForms.Views.Cart;
using SharedForms.Views.Home;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using static EvdeRio.FDRMenuHelper;
using static SharedForms.Views.CheckoutPage;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using FFImageLoading.Forms.Platform;
using FFImageLoading;
using FFImageLoading.Config;
using Application = Android.App.Application;
using ResourcesCompat = AndroidX.Core.Content.Res.ResourcesCompat;
using static Android.Resource;
using static Talvador.Core.AlertHelper;
using static Talvador.Core.ProgressHelper;
using System.Runtime.CompilerServices;
using AndroidX.AppCompat.Widget;


namespace EvdeRio
{
    public partial class BottomNavigationMainActivity : BaseActivity, global::AndroidX.Fragment.App.FragmentManager.IOnBackStackChangedListener, IOnLoginBtnClicked, FormsHelperAndroid.ICallLoginFromAddToCart, FormsHelperAndroid.ICallLoginFromAddDonation, OrderHistoryFragment.OnModifyOrderListener, IonCancelOrderClick, Com.Braintreepayments.Api.Interfaces.IPaymentMethodNonceCreatedListener, Com.Braintreepayments.Api.Interfaces.IBraintreeListener, Com.Braintreepayments.Api.Interfaces.IBraintreeCancelListener, IAddressLocatorModule, Com.Braintreepayments.Api.Interfaces.IBraintreeErrorListener
    {
        /// <summary>
        /// Static handle to the live activity for code outside it. It is set in OnCreate and again
        /// in OnResume and cleared in OnDestroy, so callers must allow for null once the activity
        /// is destroyed.
        /// </summary>
        public static BottomNavigationMainActivity Instance;

        BottomNavigationView bottomNavigation;

        Android.Widget.RelativeLayout toolbarLayout;
        ImageView toolbarLogo;
        TextView toolbarTitle;
        TextView toolbarHelp;
        ImageView toolbarAddressLocator;

        /// <summary>
        /// Tab pages in a fixed order that LoadFragment reads by position: 0 Home, 1 Search, 2
        /// Shop, 3 Me, 4 Cart. LoadFragments fills it, and on tablets OnConfigurationChanged
        /// replaces slots 1 to 3. Reordering it breaks every index lookup.
        /// </summary>
        List<AndroidX.Fragment.App.Fragment> mainFragmentsList = new List<AndroidX.Fragment.App.Fragment>();

        FDRMenuHelper fdrMenuHelper;

        /// <summary>
        /// Saved by CallLoginFromAddToCart and read when a HomeProductDetail result comes back OK,
        /// so the add-to-cart animation can be replayed after login.
        /// </summary>
        AnimationButtonParams buttonParams;
        /// <summary>
        /// Product whose add-to-cart started a login through OnLoginBtnClicked; an OK AddToCart
        /// result calls UpdateAddToCart(true) on it.
        /// </summary>
        AddToCartProduct cartobj;
        /// <summary>
        /// Its token is checked inside OnOrderModify's ending action. It is created in OnCreate, so
        /// OnOrderModify must not run before that.
        /// </summary>
        CancellationTokenSource cts;

        /// <summary>
        /// Tab currently shown, set only by LoadFragment. OnConfigurationChanged and the
        /// canceled-login paths of OnPostResume cast it to int and pass it back as a menu id, so
        /// those paths depend on the enum values equalling the Resource.Id tab ids.
        /// </summary>
        public MainNavigationMenu SelectedNavItem;

        /// <summary>
        /// True when the launching intent carries TransitionedFromSplashScreen; in that case
        /// OnCreate does not treat that intent as a deep link.
        /// </summary>
        bool isInitialStartFromSplashScreenMode;

        /// <summary>
        /// Result of the last OnActivityResult, kept until OnPostResume acts on it and resets it.
        /// Navigation that commits fragment transactions waits for OnPostResume, when the
        /// activity's fragments have resumed.
        /// </summary>
        bool returningWithResult;
        int requestCode;
        Result resultCode;
        Intent data;
        /// <summary>
        /// Amount and callback saved by CallLoginFromAddDonation and passed on to SetDonation when
        /// the AddDonation request returns OK.
        /// </summary>
        decimal donationAmount;
        Action<decimal> donationAddedAction;

        public FirebaseAnalytics firebaseAnalytics;

        /// <summary>
        /// The order of setup matters. Forms, popup and image services are initialised before
        /// LoadFragments creates Forms pages, FormsHelperMethods.FormsHelper is assigned before
        /// HandleIncomingIntent can use it, and mainFragmentsList is filled before LoadFragment
        /// indexes it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Devices whose sw_600 boolean resource is true may rotate freely; all others are
            // locked to portrait.
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.sw_600) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_bottomnavigation_main);

            // Set before the setup below so anything started from here that reads the static
            // already finds this activity.
            Instance = this;

            Forms.SetFlags(new string[] { "SwipeView_Experimental" });

            // Forms CheckBox controls on the hosted pages are drawn by CheckBoxRenderer.
            Registrar.Registered.Register(typeof(Xamarin.Forms.CheckBox), typeof(CheckBoxRenderer));

            // The stored popup-open flag starts as false on creation; OnResume calls Popup.Init
            // again only while this flag is false.
            HelperMethods.PutSharedBooleanData("isRgPopupOpen", false, this);
            Rg.Plugins.Popup.Popup.Init(this);

            Forms.Init(this, savedInstanceState);
            // A Forms application is created only if none exists yet, so a recreated activity
            // reuses the existing one.
            Xamarin.Forms.Application.Current ??= new FormsApp();

            // Enables the cached image renderer used by Forms images on the hosted pages.
            CachedImageRenderer.Init(true);

            FormsHelperAndroid formsHelper = new FormsHelperAndroid();
            FormsHelperMethods.FormsHelper = formsHelper;

            SMInAppMessageReturn inAppMessageReturn = new SMInAppMessageReturn(this);
            SMManager.Instance.GetInAppMessages(inAppMessageReturn);

            // The image loader gets its own HttpClient with a 20-second timeout, so an image
            // request that takes longer than 20 seconds fails instead of hanging.
            var config = new FFImageLoading.Config.Configuration()
            {
                HttpClient = new HttpClient()
                {
                    Timeout = TimeSpan.FromSeconds(20)
                }
            };

            ImageService.Instance.Initialize(config);

            // Address-locator helper shared by the toolbar locator click and DispatchTouchEvent.
            fdrMenuHelper = new FDRMenuHelper(this);

            AlcoholWarningPopup.RegisterPopup();

            isInitialStartFromSplashScreenMode = Intent.GetBooleanExtra("TransitionedFromSplashScreen", false);

            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            AndroidX.AppCompat.Widget.Toolbar toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            //To adjust toolbar margins.
            toolbar.SetPadding(0, 0, 0, 0);
            toolbar.ContentInsetStartWithNavigation = 0;
            // After the padding and the inset beside a navigation icon are cleared, start and end
            // insets are set to 16dp, converted to pixels for this screen density.
            toolbar.SetContentInsetsAbsolute((int)HelperMethods.DipToPixels(16), (int)HelperMethods.DipToPixels(16));

            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetHomeButtonEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            // The toolbar lookups use null-conditional access, but the click and image calls below
            // dereference the results directly, so the layout must contain each of these views.
            toolbarLayout = toolbar?.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.toolbar_layout);
            toolbarHelp = toolbar?.FindViewById<TextView>(Resource.Id.toolbar_help);
            toolbarAddressLocator = toolbar?.FindViewById<ImageView>(Resource.Id.toolbar_address_locator);

            toolbarHelp.Click += ToolbarHelp_Click;
            toolbarAddressLocator.Click += ToolbarAddressLocator_Click;

            toolbarTitle = toolbar?.FindViewById<TextView>(Resource.Id.toolbar_title);

            toolbarLogo = toolbar?.FindViewById<ImageView>(Resource.Id.toolbar_logo);
            toolbarLogo.SetImageResource(Resource.Mipmap.ic_launcher);
            toolbarLogo.ContentDescription = "EvdeRio Logo";
            toolbarLogo.LongClick += ToolbarLogo_LongClick;

            // Views of the modify-order bar: cancel asks whether to discard the changes, and save
            // calls SaveModifyOrder(true).
            modifyView = FindViewById<TextView>(Resource.Id.modifyView);
            orderDateView = FindViewById<TextView>(Resource.Id.orderDateView);
            cancelView = FindViewById<TextView>(Resource.Id.cancelView);
            saveView = FindViewById<TextView>(Resource.Id.saveView);
            modify_container = FindViewById<Android.Widget.RelativeLayout>(Resource.Id.modify_container);

            cancelView.Click += CancelModifyOrderChanges;

            saveView.Click += (object sender, EventArgs e) =>
            {
                SaveModifyOrder(true);
            };

            bottomNavigation = FindViewById<BottomNavigationView>(Resource.Id.navigationView);

            SetupCartItemCountBadge();

            bottomNavigation.ItemSelected += BottomNavigation_ItemSelected;
            bottomNavigation.ItemReselected += BottomNavigation_ItemReselected;

            // Removed again in OnDestroy. The handler recolours the tab icons and refreshes the
            // toolbar when modify mode starts or ends.
            OrderService.Instance.OrderModifyStatusChanged += OnOrderModifyStatusChanged;

            // Every change to the back stack then runs OnBackStackChanged, which toggles the up
            // button and the bottom bar.
            SupportFragmentManager.AddOnBackStackChangedListener(this);

            // Alert fragments go into alert_content, the same container that back handling and tab
            // selection check for an open product detail.
            AlertHelperAndroid.AlertContainerId = Resource.Id.alert_content;

            SetUpLogoutFlow();

            cts = new CancellationTokenSource();

            // The tab fragments must exist before LoadFragment indexes mainFragmentsList for Home.
            LoadFragments();

            LoadFragment(Resource.Id.btnHome);

            // Initialize Firebase Analytics
            firebaseAnalytics = FirebaseAnalytics.GetInstance(this);

            if (!isInitialStartFromSplashScreenMode)
            {
                HandleIncomingIntent(Intent);
            }

            // When the API client reports that the server is down, a full-screen web view of the
            // maintenance page is pushed as a popup on the main thread. The message argument is
            // not shown, and tapping the background does not close the popup.
            FdApiClient.Instance.ServerDownAction = message =>
            {
                MainThreadHelper.InvokeOnMainThreadHandler(async () =>
                {
                    var siteDownWebView = new Xamarin.Forms.WebView()
                    {
                        Source = new UrlWebViewSource()
                        {
                            Url = "https://www.grocer-shop.example/maintenance/index.html"
                        },
                        HeightRequest = 1000,
                        WidthRequest = 1000
                    };
                    var siteDownPopup = new Rg.Plugins.Popup.Pages.PopupPage()
                    {
                        Content = siteDownWebView
                    };
                    siteDownPopup.CloseWhenBackgroundIsClicked = false;
                    await PopupNavigation.Instance.PushAsync(siteDownPopup, true);
                });
            };

        }

        /// <summary>
        /// Tapping the current tab again unwinds the back stack. PopBackStack only queues a pop, so
        /// the count does not drop during the loop: with 3 entries, three pops are queued. Pops are
        /// skipped while the app is in the background or finishing, and a failure is logged as a
        /// warning instead of being thrown.
        /// </summary>
        private void BottomNavigation_ItemReselected(object sender, NavigationBarView.ItemReselectedEventArgs e)
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                for (int i = 0; i < SupportFragmentManager.BackStackEntryCount; i++)
                {
                    if (isAppInForeGround && !IsFinishing)
                    {
                        try
                        {
                            SupportFragmentManager.PopBackStack();
                        }
                        catch (Exception ex)
                        {
                            InsightsHelper.Warn(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A guest who taps Me, or Cart on a tablet, gets the login screen instead of the page;
        /// guests on a phone can still open Cart. When login returns, OnPostResume either opens the
        /// requested tab or selects the previous one again.
        /// </summary>
        private void BottomNavigation_ItemSelected(object sender, NavigationBarView.ItemSelectedEventArgs e)
        {
            if (AccountService.Instance.IsLoggedIn == false &&
                (e.Item.ItemId == Resource.Id.btnMe
                || (e.Item.ItemId == Resource.Id.btnCart && Device.Idiom == TargetIdiom.Tablet)))
            {
                ShowLogin(e.Item.ItemId);
            }
            else
            {
                // if we are currently on product detail, remove it first.
                var pdpFragment = SupportFragmentManager.FindFragmentById(Resource.Id.alert_content);
                // A product detail shown in alert_content sits above content_frame, so it is
                // removed before the tab page underneath changes.
                if (pdpFragment?.GetType() == typeof(ProductDetailGroupScaleFragment))
                {
                    AlertHelperAndroid.RemoveAlertFragment(pdpFragment);
                }

                LoadFragment(e.Item.ItemId);
            }
        }

        /// <summary>
        /// Only on tablets, the Search, Shop and Me pages are rebuilt for the new configuration,
        /// while Home and Cart keep their fragments. A rebuilt page is shown at once only if its
        /// tab is current; otherwise it appears on the next tap of that tab.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (mainFragmentsList != null && mainFragmentsList.Count > 0)
                {
                    //pages which could change between search with filter and without filter.
                    mainFragmentsList[1] = new SearchPage().CreateSupportFragment(this);
                    mainFragmentsList[2] = new ShopPage().CreateSupportFragment(this);
                    mainFragmentsList[3] = new MePage().CreateSupportFragment(this);

                    if (SelectedNavItem == MainNavigationMenu.SEARCH
                        || SelectedNavItem == MainNavigationMenu.SHOP
                        || SelectedNavItem == MainNavigationMenu.ME)
                    {
                        LoadFragment((int)SelectedNavItem);
                    }
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            // Detaching the handler stops the shared OrderService from calling into this destroyed
            // activity.
            OrderService.Instance.OrderModifyStatusChanged -= OnOrderModifyStatusChanged;

            Instance = null;

            base.OnDestroy();
        }

        /// <summary>
        /// A long press on the logo puts ApiSelectionFragment over the tab page and on the back
        /// stack. Back then returns to the tab, and the bottom bar stays hidden while the fragment
        /// is open.
        /// </summary>
        void ToolbarLogo_LongClick(object sender, Android.Views.View.LongClickEventArgs e)
        {
            var fm = this.SupportFragmentManager;
            fm.BeginTransaction().Replace(Resource.Id.content_frame, new ApiSelectionFragment()).AddToBackStack(null).Commit();
        }

        /// <summary>
        /// Builds each tab page once and fills mainFragmentsList in index order; phones get the
        /// cart page and other idioms the combined cart-and-checkout page. The express-delivery
        /// header goes into its own container in a separate transaction, independent of the tab
        /// shown in content_frame.
        /// </summary>
        void LoadFragments()
        {
            AndroidX.Fragment.App.Fragment expressDeliveryHeaderFragment = new ContentPage
            {
                Content = new SharedForms.Controls.ExpressDeliveryHeader()
            }.CreateSupportFragment(this);

            var fr = SupportFragmentManager.BeginTransaction();
            fr.Replace(Resource.Id.expressDeliveryHeaderContainerId, expressDeliveryHeaderFragment);
            fr.Commit();

            AndroidX.Fragment.App.Fragment homeFragment = new HomePage().CreateSupportFragment(this);

            AndroidX.Fragment.App.Fragment searchFragment = new SearchPage().CreateSupportFragment(this);

            AndroidX.Fragment.App.Fragment shopFragment = new ShopPage().CreateSupportFragment(this);

            AndroidX.Fragment.App.Fragment meFragment = new MePage().CreateSupportFragment(this);

            AndroidX.Fragment.App.Fragment cartFragment = (Device.Idiom == TargetIdiom.Phone)
                ? new CartPage().CreateSupportFragment(this)
                : new CartWithCheckoutPage().CreateSupportFragment(this);

            // Clearing first keeps exactly five entries if this runs again.
            mainFragmentsList.Clear();

            mainFragmentsList.Add(homeFragment);
            mainFragmentsList.Add(searchFragment);
            mainFragmentsList.Add(shopFragment);
            mainFragmentsList.Add(meFragment);
            mainFragmentsList.Add(cartFragment);
        }

        /// <summary>
        /// Replacing Intent makes later reads of the Intent property return this launch's extras;
        /// the new data is then handled as a deep link.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            Intent = intent;

            if (intent != null)
            {
                HandleIncomingIntent(intent);
            }
        }

        /// <summary>
        /// Callers cannot await this wrapper; control returns to them at the first await inside the
        /// deep-link handling.
        /// </summary>
        public async void HandleIncomingIntent(Intent intent)
        {
            await HandleIncomingIntentAsync(intent);
        }

        /// <summary>
        /// Routes a deep link by the host of its data URI, with GetQueryParameter returning null
        /// for a missing parameter. Unknown hosts and URIs without a host do nothing.
        /// </summary>
        async Task HandleIncomingIntentAsync(Intent intent)
        {
            var data = intent?.Data;

            if (data?.Host is string host)
            {
                switch (host)
                {
                    // A cached product is used when available; otherwise the product is fetched
                    // from the API before its detail page opens.
                    case "product":
                        var productId = data.GetQueryParameter("id");
                        var product = ProductService.Instance.GetProductByIdIfAvailable(productId);

                        if (product is null)
                        {
                            product = await ProductService.CreateProductFromApi(productId);
                        }

                        var selectedProduct = product;
                        FormsHelperMethods.FormsHelper.ShowPDP(selectedProduct, 0, false, null, false);
                        break;

                    case "category":
                        var catId = data.GetQueryParameter("id");
                        var catName = data.GetQueryParameter("name");

                        // The Shop tab is selected even when id or name is missing, but the
                        // category's product list opens only when both are present.
                        SelectBottomNavigationItem(Resource.Id.btnShop);

                        if (!string.IsNullOrEmpty(catId) && !string.IsNullOrEmpty(catName))
                        {
                            // The name is URL-decoded before use; for example name=Fresh%20Fruit
                            // becomes the category name "Fresh Fruit".
                            var category = new Category()
                            {
                                CatId = catId,
                                Name = WebUtility.UrlDecode(catName)
                            };

                            var sub_Cat_List_Intent = new Intent(this, typeof(SubCategoryActivity));
                            sub_Cat_List_Intent.PutExtra("showProducts", true);
                            sub_Cat_List_Intent.PutExtra("categoryId", category?.CatId);
                            sub_Cat_List_Intent.PutExtra("category", JsonHelper.Serialize(category));
                            StartActivityForResult(sub_Cat_List_Intent, HelperMethods.Request_Code_SubCategoryActivity);
                            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                        }
                        break;

                    // Guests are sent to login by the Me route. A logged-in user with a numeric id
                    // sees a spinner while the order loads and then the receipt screen; a
                    // non-numeric id or a null order shows the generic error alert.
                    case "orderdetails":
                        if (AccountService.Instance.IsLoggedIn)
                        {
                            var orderIdString = data.GetQueryParameter("id");
                            if (long.TryParse(orderIdString, out var orderId))
                            {
                                var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                                var orderDetails = await OrderService.Instance.GetOrderDetails(orderId, false);
                                spinner.HideSpinner();
                                if (orderDetails == null)
                                {
                                    ShowAlert("", "An error has occurred, please try again or contact customer service.");
                                    break;
                                }
                                var orderIntent = new Intent(this, typeof(ReceiptActivity));
                                orderIntent.PutExtra("orderDetail", JsonHelper.Serialize(orderDetails));
                                this.StartActivity(orderIntent);
                                OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                            }
                            else
                            {
                                ShowAlert("", "An error has occurred, please try again or contact customer service.");
                            }
                        }
                        else
                        {
                            ShowLogin(Resource.Id.btnMe);
                        }
                        break;

                    // The Home tab is shown first, and the view-all page opens only when the home
                    // section lookup for these module ids returns a result.
                    case "feedsection":
                        SelectBottomNavigationItem(Resource.Id.btnHome);
                        var moduleId = data.GetQueryParameter("moduleid");
                        var modulecontainerid = data.GetQueryParameter("modulecontainerid");

                        var homeDetail = new HomeDetail
                        {
                            ModuleId = moduleId,
                            ModuleContainerId = modulecontainerid
                        };
                        if (homeDetail == null)
                            break;

                        var section = await FeedService.Instance?.GetHomeSectionDetails(homeDetail.ModuleId, homeDetail?.ModuleContainerId);
                        if (section == null)
                            break;

                        FormsHelperMethods.FormsHelper.ViewAllProducts(homeDetail);

                        break;

                    case "webpage":
                        // The id parameter is used as the address that the web overlay loads.
                        var uri = data.GetQueryParameter("id");
                        await PopupNavigation.Instance.PushAsync(new WebViewOverlay(uri));
                        break;

                    case "home":
                        SelectBottomNavigationItem(Resource.Id.btnHome);
                        break;

                    case "shop":
                        SelectBottomNavigationItem(Resource.Id.btnShop);
                        break;

                    case "me":
                        SelectBottomNavigationItem(Resource.Id.btnMe);
                        break;

                    case "bag":
                        SelectBottomNavigationItem(Resource.Id.btnCart);
                        break;
                    
                    // These My Store links (order history, shopping lists, top items) first select
                    // Me. A guest only gets the login screen that the Me selection triggers, and
                    // the section opens only for a logged-in user.
                    case "pastorders":
                        SelectBottomNavigationItem(Resource.Id.btnMe);
                        if (AccountService.Instance.IsLoggedIn)
                        {
                            FormsHelperMethods.FormsHelper.SelectMyStoreOption("Order History");
                        }
                        break;

                    case "shoporders":
                        SelectBottomNavigationItem(Resource.Id.btnMe);
                        if (AccountService.Instance.IsLoggedIn)
                        {
                            FormsHelperMethods.FormsHelper.SelectMyStoreOption("Order History");
                        }
                        break;

                    case "shoplists":
                        SelectBottomNavigationItem(Resource.Id.btnMe);

                        if (AccountService.Instance.IsLoggedIn)
                        {
                            FormsHelperMethods.FormsHelper.SelectMyStoreOption("Shopping Lists");
                        }
                        break;

                    case "shopitems":
                        SelectBottomNavigationItem(Resource.Id.btnMe);
                        if (AccountService.Instance.IsLoggedIn)
                        {
                            FormsHelperMethods.FormsHelper.SelectMyStoreOption("Your Top Items");
                        }

                        break;

                    case "contact":
                        var contactIntent = new Intent(this, typeof(ContactUsActivity));
                        StartActivity(contactIntent);
                        OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                        break;

                    // Opens the delivery pass screen in free-trial mode, with the pass type sent
                    // as JSON.
                    case "dpfreetrial":
                        var instance = this;
                        var deliverypassIntent = new Intent(instance, typeof(DeliveryPassActivity));
                        deliverypassIntent.PutExtra("dpType", JsonHelper.Serialize(DeliveryPassType.DPFreeTrial));
                        instance.StartActivityForResult(deliverypassIntent, (int)HelperMethods.RequestCodes.Delivery_pass);
                        OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                        break;

                    // Asks for an in-app review flow; the completion listener receives the result
                    // together with the review manager.
                    case "apprating":
                        var manager = ReviewManagerFactory.Create(this);
                        var requestInstance = manager.RequestReviewFlow();
                        requestInstance.AddOnCompleteListener(new OnCompleteListener(manager));
                        break;

                    // Registers a callback that opens timeslot reservation for the current address
                    // after the next address change and then clears itself. If an address already
                    // exists, the screen also opens at once, and the callback stays registered
                    // until an address change runs it.
                    case "OTR":
                        AddressService.Instance.AddressChangedForSelligent = () =>
                        {
                            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                            {
                                var timeslotIntent = new Intent(this, typeof(TimeslotReservationActivity));
                                timeslotIntent.PutExtra("addressId", JsonHelper.Serialize(AddressService.Instance.CurrentAddress?.Id));
                                timeslotIntent.PutExtra("source", "AddressLocator");
                                StartActivityForResult(timeslotIntent, (int)HelperMethods.RequestCodes.Timeslot_Reservation);
                                OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                                AddressService.Instance.AddressChangedForSelligent = null;
                            });

                        };
                        
                        if(AddressService.Instance.CurrentAddress != null)
                        {
                            var addressId = AddressService.Instance.CurrentAddress?.Id ?? 0;
                            var timeslotIntent = new Intent(this, typeof(TimeslotReservationActivity));
                            timeslotIntent.PutExtra("addressId", JsonHelper.Serialize(AddressService.Instance.CurrentAddress?.Id));
                            timeslotIntent.PutExtra("source", "AddressLocator");
                            StartActivityForResult(timeslotIntent, (int)HelperMethods.RequestCodes.Timeslot_Reservation);
                            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
                        }
                        
                        break;

                    // Express context is turned on now if the current address allows it, and again
                    // through the callback, which clears itself, after the next address change.
                    case "showexpressproducts":
                        AddressService.Instance.AddressChangedForSelligent = () =>
                        {
                            ShowExpressProducts();
                            AddressService.Instance.AddressChangedForSelligent = null;
                        };
                        SelectBottomNavigationItem(Resource.Id.btnHome);
                        ShowExpressProducts();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Turns on express context only when an address exists, that address is express-eligible
        /// and the context is not already on; in every other case nothing changes.
        /// </summary>
        async void ShowExpressProducts()
        {
            if (AddressService.Instance.CurrentAddress != null && AddressService.Instance.CurrentAddress.ExpressEligible && !ExpressService.Instance.ExpressContextEnabled)
            {
                await ExpressService.Instance.SetExpressContextEnabled(true);
            }
        }

        /// <summary>
        /// In modify mode the tab icons use the modified_order tint, and otherwise graphite gray.
        /// The toolbar refresh then hides or shows the address locator to match the mode.
        /// </summary>
        void OnOrderModifyStatusChanged(bool isEndingModifyMode)
        {
            if (OrderService.Instance.InModifyMode)
            {
                bottomNavigation.ItemIconTintList = Resources.GetColorStateList(Resource.Color.modified_order, Theme);
            }
            else
            {
                bottomNavigation.ItemIconTintList = Resources.GetColorStateList(Resource.Color.fd_graphite_gray, Theme);
            }

            ResetToolbarUI();

            UpdateModifyCounter(false);
        }

        /// <summary>
        /// On logout the app returns to the Home tab; a failure there is logged instead of being
        /// thrown.
        /// </summary>
        void SetUpLogoutFlow()
        {
            AccountService.Instance.OnLogoutAction += () =>
            {
                try
                {
                    SelectBottomNavigationItem(Resource.Id.btnHome);
                }
                catch (Exception ex)
                {
                    Talvador.Core.Log.Exception(ex);
                }
            };
        }
       
        /// <summary>
        /// Clearing the menu keeps the toolbar free of option items.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu?.Clear();
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// The Home item is the up arrow that ResetToolbarUI turns on while fragments are stacked,
        /// so it behaves like the back button. The keyboard is hidden whichever item is chosen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            HelperMethods.HideKeyboard(this);

            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    OnBackPressed();

                    break;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The isHelpOpen flag stops a quick second tap from opening another help screen; OnResume
        /// clears it when this activity comes back.
        /// </summary>
        void ToolbarHelp_Click(object sender, EventArgs e)
        {
            if (HelperMethods.GetSharedBooleanData("isHelpOpen", this) == false)
            {
                HelperMethods.PutSharedBooleanData("isHelpOpen", true, this);
                var intent = new Intent(this, typeof(HelpActivity));
                StartActivityForResult(intent, (int)HelperMethods.RequestCodes.Help_Web);
                OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
            }
        }

        /// <summary>
        /// The overlay is looked up once and kept on the helper. The locator display is toggled
        /// only while the helper's isFromTouch flag is false.
        /// </summary>
        void ToolbarAddressLocator_Click(object sender, EventArgs e)
        {
            if (fdrMenuHelper.infoOverlay == null)
            {
                fdrMenuHelper.infoOverlay = FindViewById<FrameLayout>(Resource.Id.infoOverlay);
            }

            if (!fdrMenuHelper.isFromTouch)
            {
                fdrMenuHelper.ToggleAddressLocatorDisplay(false);
            }
        }

        /// <summary>
        /// Every resume points the static activity references and the progress spinner back at this
        /// activity.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            Instance = this;
            RegisterActivity.CurrentActivity = this;
            RegisterActivity.MainActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressSpinner);
            HelperMethods.ProgressDialogContainerId = Resource.Id.progressSpinner;

            // The popup library is initialised again only while the stored isRgPopupOpen flag is
            // false.
            if(HelperMethods.GetSharedBooleanData("isRgPopupOpen", this) == false)
            {
                Rg.Plugins.Popup.Popup.Init(this);
            }

            // The open-screen flags are cleared so screens guarded by them can open again now that
            // this activity is back on top.
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            HelperMethods.PutSharedBooleanData("isMyStoreOpen", false, this);
            HelperMethods.PutSharedBooleanData("isPendingOrdersOpen", false, this);
            HelperMethods.PutSharedBooleanData("isHelpOpen", false, this);

            UpdateModifyCounter(false);
        }

        /// <summary>
        /// Maps a tab menu id to its slot in mainFragmentsList, records SelectedNavItem and sets
        /// the toolbar: the logo on Home, an upper-case title on the other tabs. The transaction
        /// replaces content_frame without adding to the back stack, so switching tabs never creates
        /// back entries. An id that matches no tab returns before any transaction and also skips
        /// in-app messages.
        /// </summary>
        void LoadFragment(int id)
        {
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                AndroidX.Fragment.App.Fragment fragment = null;

                switch (id)
                {
                    case Resource.Id.btnHome:
                        SelectedNavItem = MainNavigationMenu.HOME;

                        fragment = mainFragmentsList[0];

                        toolbarLogo.Visibility = ViewStates.Visible;
                        toolbarTitle.Visibility = ViewStates.Gone;
                        break;

                    case Resource.Id.btnSearch:
                        SelectedNavItem = MainNavigationMenu.SEARCH;

                        fragment = mainFragmentsList[1];

                        toolbarLogo.Visibility = ViewStates.Gone;
                        toolbarTitle.Visibility = ViewStates.Visible;
                        toolbarTitle.Text = "SEARCH";
                        break;

                    case Resource.Id.btnShop:
                        SelectedNavItem = MainNavigationMenu.SHOP;

                        fragment = mainFragmentsList[2];

                        toolbarLogo.Visibility = ViewStates.Gone;
                        toolbarTitle.Visibility = ViewStates.Visible;
                        toolbarTitle.Text = "SHOP";
                        break;
                    case Resource.Id.btnMe:
                        SelectedNavItem = MainNavigationMenu.ME;

                        fragment = mainFragmentsList[3];

                        toolbarLogo.Visibility = ViewStates.Gone;
                        toolbarTitle.Visibility = ViewStates.Visible;
                        toolbarTitle.Text = "ME";
                        break;
                    case Resource.Id.btnCart:
                        SelectedNavItem = MainNavigationMenu.CART;

                        fragment = mainFragmentsList[4];

                        toolbarLogo.Visibility = ViewStates.Gone;
                        toolbarTitle.Visibility = ViewStates.Visible;
                        toolbarTitle.Text = "CART";
                        break;
                }

                if (fragment == null) return;

                try
                {
                    // A failed commit, such as one made after state is saved, is logged as a
                    // warning instead of crashing the app.
                    SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, fragment).Commit();
                }
                catch (Exception ex)
                {
                    InsightsHelper.Warn(ex);
                }

                // Each tab load that gets this far shows at most one queued in-app message.
                DisplayInAppMessageIfNeeded();
            });

            
        }

        /// <summary>
        /// Stored messages are a comma-separated list. The first one is shown and deleted and the
        /// rest are written back; for example "a,b,c" shows a and stores "b,c", while "c" alone
        /// shows c and removes the key.
        /// </summary>
        void DisplayInAppMessageIfNeeded()
        {
            // Check if there is any in app message to display and set on the page
            var nativeMessages = Preferences.Get("in_app_messages", null);
            if (nativeMessages != null)
            {
                Console.WriteLine(nativeMessages);

                // Split the messages to get the message at front and the rest
                var inAppMessages = nativeMessages.Split(",");
                if (inAppMessages.Length > 0)
                {
                    SMManager.Instance.DisplayMessage(inAppMessages[0], this);
                    SMManager.Instance.DeleteInAppMessage(inAppMessages[0]);
                    if (inAppMessages.Length > 1)
                    {
                        var restOfMessages = inAppMessages[1..];
                        Preferences.Set("in_app_messages", string.Join(",", restOfMessages));
                    }
                    else
                    {
                        Preferences.Remove("in_app_messages");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the selected item on the main thread. The bar then fires the same selection
        /// callbacks as a tap, so this goes through the same login check and page load.
        /// </summary>
        public void SelectBottomNavigationItem(int id)
        {
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                bottomNavigation.SelectedItemId = id;
            });
        }

        /// <summary>
        /// Shows the terms popup and waits for its button result. The terms count as acknowledged
        /// only when a result arrives without errors, and only then is the popup dismissed; a null
        /// result leaves AcknowledgedTerms false.
        /// </summary>
        async void AcknowledgeTerms()
        {
            var termsPopupView = new TCPopupFragment();
            termsPopupView.Show(SupportFragmentManager, null);
            termsPopupView.Cancelable = true;
            FdResponse result = await termsPopupView.ClickedButtonTask;
            AccountService.Instance.AcknowledgedTerms = result?.HasErrors == false;
            if (AccountService.Instance.AcknowledgedTerms)
                termsPopupView.Dismiss();
        }

        /// <summary>
        /// Opens login for the tapped tab. Me uses request HomeMe with source MePage. Cart uses
        /// HomeCart with source CartPage and tells login to wait for initialization. Any other id
        /// sends an empty source with request code 0.
        /// </summary>
        void ShowLogin(int sourceId)
        {
            var intent = new Intent(this, typeof(LoginActivity));

            string source = "";
            int requestCode = 0;
            if (sourceId == Resource.Id.btnMe)
            {
                source = "MePage";
                requestCode = (int)HelperMethods.RequestCodes.HomeMe;
            }
            else if (sourceId == Resource.Id.btnCart)
            {
                source = "CartPage";

                intent.PutExtra("waitForInitialization", true);

                requestCode = (int)HelperMethods.RequestCodes.HomeCart;

            }

            intent.PutExtra("source", source);

            StartActivityForResult(intent, requestCode);
            OverridePendingTransition(Resource.Animation.slide_up_in, Resource.Animation.slide_up_out);
        }

        /// <summary>
        /// Stores the result for OnPostResume and then handles cart, donation and payment results
        /// directly. The two if-chains are keyed by request code, so a given result enters at most
        /// one branch.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            returningWithResult = true;
            this.requestCode = requestCode;
            this.resultCode = resultCode;
            this.data = data;

            // Points the static activity and the spinner back here before any branch below shows
            // UI.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressSpinner);

            if (requestCode == (int)HelperMethods.RequestCodes.HomeProductDetail && resultCode == Result.Ok)
            {
                try
                {
                    // OnBackPressed first closes whatever is on top, then the saved add-to-cart
                    // animation is replayed.
                    if (buttonParams != null)
                    {
                        OnBackPressed();

                        FormsHelperMethods.FormsHelper.ShowAddToCart(buttonParams);
                    }
                }
                catch (Exception es)
                {
                    Console.WriteLine(es);
                }
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.AddToCart && resultCode == Result.Ok)
            {
                try
                {
                    // The top layer is closed before the waiting product is told that its
                    // add-to-cart may go ahead.
                    OnBackPressed();
                    if (cartobj != null)
                    {
                        cartobj.UpdateAddToCart(true);
                    }
                }
                catch (Exception es)
                {
                    Console.WriteLine(es);
                }
            }

            if (requestCode == (int)HelperMethods.RequestCodes.AddDonation && resultCode == Result.Ok)
            {
                try
                {
                    OnBackPressed();
                    FormsHelperMethods.FormsHelper.SetDonation(donationAmount, donationAddedAction);
                }
                catch (Exception es)
                {
                    Console.WriteLine(es);
                }
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.HomeMe && resultCode == Result.Ok)
            {
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.HomeMe && resultCode == Result.Canceled)
            {
                
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.HomeCart && resultCode == Result.Ok)
            {
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.HomeCart && resultCode == Result.Canceled)
            {
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.AddNewPayment && resultCode == Result.Ok)
            {
                // A newly added payment method leads to a fresh order review before checkout is
                // told to refresh.
                await CheckoutService.Instance.ReviewOrderDetail();
                RefreshCheckout?.Invoke(false);
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.Modify_Order_Successful && resultCode == Result.Ok)
            {
                // After a modify result, checkout refreshes only while the order is still in
                // modify mode.
                if (OrderService.Instance.InModifyMode)
                {
                    RefreshCheckout?.Invoke(false);
                }
            }
            else if (requestCode == (int)HelperMethods.RequestCodes.Modify_Order_Successful && resultCode == Result.Canceled)
            {
                
            }
        }

        /// <summary>
        /// Acts on the result stored by OnActivityResult once the activity has resumed. A navItemId
        /// extra selects that tab, so navItemId equal to btnShop opens Shop. A myStoreOption extra
        /// opens that My Store section for a logged-in user.
        /// </summary>
        protected override void OnPostResume()
        {
            base.OnPostResume();

            if (returningWithResult)
            {
                var navigateToTab = 0;
                string myStoreOption = null;
                if (data != null)
                {
                    navigateToTab = data.GetIntExtra("navItemId", 0);
                    myStoreOption = data.GetStringExtra("myStoreOption");
                }

                if (navigateToTab != 0)
                {
                    SelectBottomNavigationItem(navigateToTab);
                }

                // A successful login from Me opens Me. LoadFragment is called as well because, if
                // Me was already selected, selecting it alone would only count as a reselection.
                if (requestCode == (int)HelperMethods.RequestCodes.HomeMe && resultCode == Result.Ok)
                {
                    SelectBottomNavigationItem(Resource.Id.btnMe);
                    LoadFragment(Resource.Id.btnMe);
                    // The hosted login form closes without LoginActivity's terms step: the terms the
                    // server says are not accepted are asked for here, as LoginActivity asks them.
                    if (!AccountService.Instance.AcknowledgedTerms)
                        AcknowledgeTerms();
                }
                else if (requestCode == (int)HelperMethods.RequestCodes.HomeMe && resultCode == Result.Canceled)
                {
                    // A canceled login selects the tab shown before, so the bar's selection
                    // matches the visible page.
                    SelectBottomNavigationItem((int)SelectedNavItem);
                }
                else if (requestCode == (int)HelperMethods.RequestCodes.HomeCart && resultCode == Result.Ok)
                {
                    SelectBottomNavigationItem(Resource.Id.btnCart);
                    LoadFragment(Resource.Id.btnCart);

                    // On phones a successful cart login goes straight on to checkout; tablets
                    // already show the combined cart-and-checkout page.
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        FormsHelperMethods.FormsHelper.Checkout();
                    }
                }
                else if (requestCode == (int)HelperMethods.RequestCodes.HomeCart && resultCode == Result.Canceled)
                {
                    SelectBottomNavigationItem((int)SelectedNavItem);
                }
                else if (requestCode == (int)HelperMethods.RequestCodes.Modify_Order_Successful && resultCode == Result.Canceled)
                {
                    FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.MyStore);
                }

                if (!string.IsNullOrEmpty(myStoreOption) && AccountService.Instance.IsLoggedIn)
                {
                    FormsHelperMethods.FormsHelper.SelectMyStoreOption(myStoreOption);
                }
            }

            // The reset runs on every post-resume. FirstUser matches none of the Ok or Canceled
            // checks, so old values cannot trigger a branch again.
            returningWithResult = false;
            requestCode = 0;
            resultCode = Result.FirstUser;
            data = null;

        }

        /// <summary>
        /// Back closes layers in this order: an AddressLocator fragment through the default
        /// handling, then a product detail in alert_content, then one back-stack entry. With
        /// nothing left, it leaves Home through the default handling or returns to Home from any
        /// other tab.
        /// </summary>
        public override void OnBackPressed()
        {
            var addressLocatorFragment = this.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
            if (addressLocatorFragment?.GetType() == typeof(AddressLocatorModuleFragment) && !IsFinishing)
            {
                base.OnBackPressed();
                return;
            }
            else
            {
                var pdpFragment = SupportFragmentManager.FindFragmentById(Resource.Id.alert_content);
                if (pdpFragment?.GetType() == typeof(ProductDetailGroupScaleFragment))
                {
                    AlertHelperAndroid.RemoveAlertFragment(pdpFragment);
                    return;
                }
            }
            if (SupportFragmentManager?.BackStackEntryCount > 0)
            {
                // While the app is in the background or finishing, the pop is skipped and back
                // does nothing.
                if (isAppInForeGround && !IsFinishing)
                {
                    SupportFragmentManager.PopBackStack();
                }
            }
            else
            {
                if (SelectedNavItem == MainNavigationMenu.HOME)
                {
                    base.OnBackPressed();
                }
                else
                {
                    SelectBottomNavigationItem(Resource.Id.btnHome);
                }
            }
        }

        /// <summary>
        /// The bottom bar is hidden while any fragment is stacked and shown again once the stack is
        /// empty.
        /// </summary>
        public void OnBackStackChanged()
        {
            ResetToolbarUI();

            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    bottomNavigation.Visibility = ViewStates.Gone;
                }
                else
                {
                    bottomNavigation.Visibility = ViewStates.Visible;
                }
            });
        }

        /// <summary>
        /// With stacked fragments the toolbar shows the up button and hides help and the address
        /// locator; at the root it brings them back, keeping the locator hidden in modify mode.
        /// Invisible keeps each view's space, so the title layout does not shift when they are
        /// hidden.
        /// </summary>
        void ResetToolbarUI()
        {
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                    SupportActionBar.SetHomeButtonEnabled(true);
                    toolbarAddressLocator.Visibility = ViewStates.Invisible;
                    toolbarHelp.Visibility = ViewStates.Invisible;

                    //To center toolbar layout
                    AndroidX.AppCompat.Widget.Toolbar.LayoutParams toolbarLayoutParms = new AndroidX.AppCompat.Widget.Toolbar.LayoutParams(toolbarLayout.LayoutParameters);
                    toolbarLayoutParms.SetMargins(0, 0, (int)HelperMethods.DipToPixels(56), 0);
                    toolbarLayout.LayoutParameters = toolbarLayoutParms;
                }
                else
                {
                    SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                    SupportActionBar.SetHomeButtonEnabled(false);
                    toolbarAddressLocator.Visibility = OrderService.Instance.InModifyMode ? ViewStates.Invisible : ViewStates.Visible;
                    toolbarHelp.Visibility = ViewStates.Visible;

                    //To center toolbar layout
                    AndroidX.AppCompat.Widget.Toolbar.LayoutParams toolbarLayoutParms = new AndroidX.AppCompat.Widget.Toolbar.LayoutParams(toolbarLayout.LayoutParameters);
                    toolbarLayoutParms.SetMargins(0, 0, 0, 0);
                    toolbarLayout.LayoutParameters = toolbarLayoutParms;
                }
            });
        }

        /// <summary>
        /// Login started from add-to-cart: the product is kept and the access mode is sent as JSON,
        /// and an OK AddToCart result later updates that product.
        /// </summary>
        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            this.cartobj = cartobj;
            var intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(intent, (int)HelperMethods.RequestCodes.AddToCart);
            OverridePendingTransition(Resource.Animation.slide_up_in, Resource.Animation.slide_up_out);
        }

        /// <summary>
        /// Only stores the params for OnActivityResult; no login is started here.
        /// </summary>
        public void CallLoginFromAddToCart(AnimationButtonParams buttonParams, HelperMethods.AccessMode mode)
        {
            this.buttonParams = buttonParams;
        }

        /// <summary>
        /// Only stores the amount and the callback; a later OK AddDonation result passes them to
        /// SetDonation.
        /// </summary>
        public void CallLoginFromAddDonation(decimal donationAmount, Action<decimal> donationAddedAction)
        {
            this.donationAmount = donationAmount;
            this.donationAddedAction = donationAddedAction;
        }

        /// <summary>
        /// Starts modifying an order while a global spinner is shown. On success it switches to
        /// Cart, unwinds the back stack and refreshes the modify counter; on an error response it
        /// only hides the spinner. Each exception path, cancellation included, also hides the
        /// spinner and logs the message.
        /// </summary>
        public async void OnOrderModify(long orderNumber, int containerId = 0, bool modifyWithCheckoutPage = false)
        {
            var spinner = ShowGlobalProgressSpinner();
            try
            {
                var modifyResponse = await OrderService.Instance.OrderModify(orderNumber);

                void modifyOrderEndingAction()
                {
                    if (isAppInForeGround && !IsFinishing)
                    {
                        // Throws if cts has been cancelled; the OperationCanceledException catch
                        // below handles it.
                        cts.Token.ThrowIfCancellationRequested();
                        SelectBottomNavigationItem(Resource.Id.btnCart);

                        // The count does not drop while the queued pops wait, so each pass through
                        // the loop queues one more pop.
                        if (this.SupportFragmentManager.BackStackEntryCount > 0)
                        {
                            for (int i = 0; i < this.SupportFragmentManager.BackStackEntryCount; i++)
                            {
                                if (isAppInForeGround && !IsFinishing)
                                {
                                    SupportFragmentManager.PopBackStack();
                                }
                            }
                        }
                    }
                }

                if (!(modifyResponse.HasErrors))
                {
                    modifyOrderEndingAction();
                    UpdateModifyCounter(false);
                }

                spinner.HideSpinner();
            }
            catch (OperationCanceledException ex)
            {
                spinner.HideSpinner();
                Console.WriteLine(ex.Message);
            }
            catch (ObjectDisposedException ex)
            {
                spinner.HideSpinner();
                Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                spinner.HideSpinner();
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same flow as the cancel button in the modify bar.
        /// </summary>
        public void OnCancelOrderClick()
        {
            CancelModifyOrderChanges(null, null);
        }

        /// <summary>
        /// Goes to Me and unwinds the back stack only when the confirmation returns the text of the
        /// positive-button string; any other answer leaves the screen as it is.
        /// </summary>
        async void CancelModifyOrderChanges(object sender, EventArgs e)
        {
            var response = await cancelModifyOrderChanges(true);
            if (response == GetString(Resource.String.cancelModifyOrderPositiveButton))
            {
                SelectBottomNavigationItem(Resource.Id.btnMe);

                if (this.SupportFragmentManager.BackStackEntryCount > 0)
                {
                    for (int i = 0; i < this.SupportFragmentManager.BackStackEntryCount; i++)
                    {
                        if (isAppInForeGround && !IsFinishing)
                        {
                            try
                            {
                                this.SupportFragmentManager.PopBackStack();
                            }
                            catch (Exception ex)
                            {
                                InsightsHelper.Warn(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The address-locator helper sees every touch first so it can react to taps outside the
        /// locator, and then normal dispatch runs. If either step throws, the touch is reported as
        /// not consumed.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            try
            {
                fdrMenuHelper.OnAddressLocatorOutsideTouch(fdrMenuHelper, e, this);
                return base.DispatchTouchEvent(e);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                return false;
            }
        }

        /// <summary>
        /// The Braintree nonce, cancel and error callbacks are passed on unchanged to the shared
        /// payment helper instance.
        /// </summary>
        public void OnPaymentMethodNonceCreated(Com.Braintreepayments.Api.Models.PaymentMethodNonce nonce)
        {
            PayPalHelperAndroid.Instance.OnPaymentMethodNonceCreated(nonce);
        }

        public void OnCancel(int p0)
        {
            PayPalHelperAndroid.Instance.OnCancel(p0);
        }

        public void OnError(Java.Lang.Exception error)
        {
            PayPalHelperAndroid.Instance.OnError(error);
        }

        /// <summary>
        /// The address-ineligible page is placed over content and on the back stack only while the
        /// app is in the foreground, not finishing, and has not yet saved its state. Otherwise the
        /// request is dropped, which avoids a commit after state has been saved.
        /// </summary>
        public void OnRequestedShowAddressIneligible(bool isFDEligible, string zip)
        {
            if(isAppInForeGround && !IsFinishing && !isSavedInstanceStateDone())
            {
                SupportFragmentManager.BeginTransaction()
                                      .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_down_out
                , Resource.Animation.slide_in_right, Resource.Animation.slide_down_out)
                                      .Replace(Resource.Id.content, AddressIneligibleFragment.newInstance(zip, isFDEligible))
                                      .AddToBackStack(null)
                                      .Commit();
            }
        }
    }
}
