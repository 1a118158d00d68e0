/*
 * Shared base for the app's Android screens, keeping foreground state in static flags common to
 * every screen and reacting to lifecycle, push message, cart and express events. OnResume and
 * OnStop together decide when the app as a whole enters or leaves the foreground; the first
 * foreground entry after a background period runs a session check that can relaunch the app from a
 * clean task. OnStart subscribes to the singleton cart and express services and OnDestroy
 * unsubscribes, and express changes can raise a popup that counts cart items not eligible for
 * express. The modify-order members drive a status bar that polls itself every second, plus the
 * cancel and save flows for a modified order.
 */
using System;
using System.Threading;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Android.App;
using AndroidX.AppCompat.App;
using Android.Widget;
using Android.OS;
using Xamarin.Forms;
using Android.Content;
using Com.Selligent.Sdk;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Android.Views;
using Talvador.Core;
using Android.Graphics;
using Android.Runtime;
using SharedForms.Models.Enums;
using static SharedForms.Interfaces.FormsHelperMethods;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using SharedForms.Views;


namespace EvdeRio
{
    /// <summary>
    /// Abstract, so it is only ever shown through subclasses, which inherit all the lifecycle
    /// handling below.
    /// </summary>
    [Android.App.Activity(Label = "EvdeRio")]
    public abstract class BaseActivity : AppCompatActivity
    {
        /// <summary>
        /// Static and therefore shared by every screen; set by the first OnResume after it was
        /// false and cleared only through OnEnterBackGround.
        /// </summary>
        public static bool isAppInForeGround = false;
        public static bool isCurrentActivityInForeGround = false;
        /// <summary>
        /// True when OnResume finds the app already in the foreground, meaning one screen is
        /// replacing another rather than the app returning.
        /// </summary>
        public static bool isChangeInActivityForeGround = false;
        /// <summary>
        /// With isFromSplash this gates OnEnterForeGround: while isAppStarted is false or
        /// isFromSplash is true, a call only sets these two flags and skips the session check.
        /// </summary>
        public static bool isAppStarted = false;
        public static bool isFromSplash = true;
        /// <summary>
        /// Set by SaveModifyOrder just before a non-main screen finishes itself.
        /// </summary>
        public static bool saveModifiedOrder = false;

        /// <summary>
        /// Captured in OnCreate and compared in OnStop, so a tablet stopped by rotation is not
        /// treated as going to the background.
        /// </summary>
        protected SurfaceOrientation currentRotation;
        protected bool isDeviceRotated;
        /// <summary>
        /// UpdateModifyCounter uses these views without null checks, so a subclass must assign them
        /// first; otherwise the NullReferenceException is caught and logged there.
        /// </summary>
        protected TextView cancelView;
        protected TextView saveView;
        protected TextView modifyView;
        protected TextView orderDateView;

        //the containers in each modify status bar item
        protected Android.Widget.RelativeLayout modify_container;
        protected LinearLayout save_exit_indicators;

        /// <summary>
        /// Clicked in OnResume when a cart request is pending; the null-conditional call makes that
        /// a no-op while it is unassigned.
        /// </summary>
        FrameLayout cartIcon;
        /// <summary>
        /// Created once on the first OnStart, then registered on every OnStart and unregistered on
        /// every OnStop, keeping the two calls paired.
        /// </summary>
        SMForegroundGcmBroadcastReceiver receiver;
        /// <summary>
        /// True between OnSaveInstanceState and the next OnStart or OnResume, and read through
        /// isSavedInstanceStateDone.
        /// </summary>
        bool savedInstanceStateDone = false;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These static hooks are reassigned by every screen's OnCreate, so UI-thread work goes
            // through the most recently created screen's RunOnUiThread.
            MainThreadHelper.AlreadyOnMainThreadTest = () => Looper.MyLooper() == Looper.MainLooper;
            MainThreadHelper.InvokeOnMainThreadHandler = (action) =>
             {
                 try
                 {
                     // A failure here is logged as a warning and not rethrown, so the caller never
                     // sees it.
                     RunOnUiThread(action);
                 }
                 catch (Exception ex)
                 {
                     var properties = new StringPairs();
                     properties.Add("Exception Caught", "MainThreadHelper.InvokeOnMainThreadHandler");
                     InsightsHelper.Warn(ex, properties);
                 }
             };

            this.currentRotation = WindowManager.DefaultDisplay.Rotation;
        }

        protected override void OnStart()
        {
            base.OnStart();
            savedInstanceStateDone = false;
            // Push notifications opened from the tray are routed to the bottom navigation screen.
            SMManager.NotificationActivity = Java.Lang.Class.FromType(typeof(BottomNavigationMainActivity));
            if (receiver == null)
            {
                receiver = new SMForegroundGcmBroadcastReceiver(this);
            }

            RegisterReceiver(receiver, receiver.IntentFilter);

            // Shows any message carried by the launching intent; OnNewIntent does the same for
            // intents delivered later.
            SMManager.Instance.CheckAndDisplayMessage(Intent, this);
            // Handlers are removed before being added on every start, so a screen started
            // several times receives each event only once.
            ExpressService.Instance.OnExpressContextUpdated -= OnExpressContextUpdated;
            CartService.Instance.CartUpdated -= OnCartUpdated;
            ExpressService.Instance.OnExpressContextUpdated += OnExpressContextUpdated;
            CartService.Instance.CartUpdated += OnCartUpdated;
        }

        protected override void OnDestroy()
        {
            // Unsubscribing here stops the singleton services from holding this destroyed screen
            // through its handlers.
            ExpressService.Instance.OnExpressContextUpdated -= OnExpressContextUpdated;
            CartService.Instance.CartUpdated -= OnCartUpdated;
            base.OnDestroy();
        }

        /// <summary>
        /// Refreshes the cart badge count whenever the cart service reports a change.
        /// </summary>
        void OnCartUpdated()
        {
            CartHelper.SetCartItemCount();
        }

        /// <summary>
        /// The UI tests' back door: Xamarin.UITest's app.Invoke("SetupAppForTest", "Login_1") calls
        /// this on the screen shown.
        /// </summary>
        [Java.Interop.Export("SetupAppForTest")]
        public string SetupAppForTest(string testName_stepNumber)
        {
            return UITestsHelper.Instance.SetupAppForTest(testName_stepNumber);
        }

        /// <summary>
        /// Because this is async void, the lines after the await run only once OnEnterForeGround,
        /// including its network session check, completes.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();

            // Example: on launch the flag is false, so it becomes true and the session logic runs;
            // when the user then opens a second screen, that screen's OnResume finds it true and
            // sets isChangeInActivityForeGround instead.
            if (!isAppInForeGround)
            {
                isAppInForeGround = true;
                isChangeInActivityForeGround = false;
                await OnEnterForeGround();
            }
            else
            {
                isChangeInActivityForeGround = true;
            }

            isCurrentActivityInForeGround = true;
            savedInstanceStateDone = false;

            // A pending cart request is consumed once and fulfilled by clicking the cart icon.
            if (IneligibleProductOverlay.ShowCart)
            {
                IneligibleProductOverlay.ShowCart = false;
                cartIcon?.PerformClick();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            isCurrentActivityInForeGround = false;
        }

        protected override void OnStop()
        {
            base.OnStop();
            UnregisterReceiver(receiver);
            // True only on tablets whose rotation differs from the value captured in OnCreate.
            isDeviceRotated = WindowManager.DefaultDisplay.Rotation != currentRotation && Device.Idiom == TargetIdiom.Tablet ? true : false;
            // Navigation order is A.OnPause, then B.OnResume, then A.OnStop, so B has already set
            // both flags true and A skips the background transition. Pressing home leaves
            // isCurrentActivityInForeGround false after OnPause, so the app is marked as in the
            // background unless a tablet rotated.
            if (!isCurrentActivityInForeGround || !isChangeInActivityForeGround)
            {
                if (!isDeviceRotated)
                    OnEnterBackGround();
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            SMManager.Instance.CheckAndDisplayMessage(intent, this);
        }

        /// <summary>
        /// After a genuine return from the background, warns when no network is available, though
        /// the session check below is still attempted. An expired or new session clears cookies,
        /// restarts account initialization and relaunches the launch activity with NewTask and
        /// ClearTask, emptying the back stack; isFromSplash is set so the next call only resets the
        /// flags.
        /// </summary>
        public async Task OnEnterForeGround()
        {
            if (isAppStarted && !isFromSplash)
            {
                if (!Talvador.Droid.Shared.NetworkConnectivity.IsNetworkAvailable())
                {
                    HelperMethods.DisplayReachbilityStatus();
                }

                var sessionCheckResponse = await SessionService.Instance.GetSessionCheck();
                if (sessionCheckResponse.SessionExpired || sessionCheckResponse.SessionIsNew)
                {
                    isFromSplash = true;
                    FdApiClient.Instance.ClearCookies();
                    AccountService.Instance.InitializeWithCancellationToken(new CancellationTokenSource());
                    InsightsHelper.Track("WillEnterForeground-SessionExpired");
                    Intent intent = this.BaseContext.PackageManager.GetLaunchIntentForPackage(this.BaseContext.PackageName);
                    intent.AddFlags(ActivityFlags.NewTask);
                    intent.AddFlags(ActivityFlags.ClearTask);
                    StartActivity(intent);
                }
            }
            else
            {
                isAppStarted = true;
                isFromSplash = false;
            }
        }

        public void OnEnterBackGround()
        {
            isAppInForeGround = false;
        }

        /// <summary>
        /// The cart refresh is not awaited, so the list below reads whatever cart detail is cached
        /// at this moment.
        /// </summary>
        void OnExpressContextUpdated(bool expressContextEnabled)
        {
            Task.Run(() => CartService.Instance.GetCartDetailCached(true));

            // The popup shows once per arming. Example: disabling express sets
            // ShouldInformCartChange true; the next enable outside modify mode clears it and
            // checks the cart, and a further enable takes the else branch and leaves it false.
            if (expressContextEnabled && ExpressService.Instance.ShouldInformCartChange && !OrderService.Instance.InModifyMode)
            {
                ExpressService.Instance.ShouldInformCartChange = false;
                var ineligibleProducts = new List<LineItem>();
                var cartItems = CartService.Instance._cachedCartDetail?.GetAllLineItems();

                if (cartItems != null && cartItems.Count > 0)
                {
                    foreach (var item in cartItems)
                    {
                        // An item counts as ineligible when its product id fails the express
                        // check; only the count reaches the popup.
                        if (!ExpressService.Instance.CheckIfExpressItem(item.ProductConfiguration.CachedProduct.ProdId))
                        {
                            ineligibleProducts.Add(item);
                        }
                    }
                }

                if (ineligibleProducts?.Count > 0)
                {
                    PopupNavigation.Instance.PushAsync(new ExpressIneligibleProductPage(ineligibleProducts.Count()));
                }
            }
            else
            {
                ExpressService.Instance.ShouldInformCartChange = !expressContextEnabled;
            }

            // The cart badge is refreshed on every express update, whichever branch ran.
            CartHelper.SetCartItemCount();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            savedInstanceStateDone = true;
        }

        public bool isSavedInstanceStateDone()
        {
            return savedInstanceStateDone;
        }

        public void UpdateModifyCounter(bool wasModifying = false)
        {
            try
            {
                var window = Window;
                if (OrderService.Instance.InModifyMode)
                {
                    window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.red_f00019));

                    modify_container.Visibility = ViewStates.Visible;
                    modifyView.Visibility = ViewStates.Visible;
                    orderDateView.Text = OrderService.Instance.CurrentOrderModificationTimeslotString;
                    // Assigning PaintFlags replaces any existing paint flags with underline only.
                    saveView.PaintFlags = PaintFlags.UnderlineText;
                    cancelView.PaintFlags = PaintFlags.UnderlineText;

                    modifyView.Typeface = FontHelper.PrimaryTypeface;
                    saveView.Typeface = FontHelper.PrimaryTypeface;
                    cancelView.Typeface = FontHelper.SecondaryTypeface;
                    orderDateView.Typeface = FontHelper.SecondaryTypeface;


                    // display popup if we haven't yet
                    MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                    {
                        OrderService.Instance.ShowModifyModePopupWarnings();
                    });

                    // Running the check every second to see if we are no longer in modify mode, instead of only on OnResume since OnResume isn't always called
                    modifyView.PostDelayed(() =>
                    {
                        UpdateModifyCounter(true);
                    }, 1000);
                }
                else
                {
                    window.SetStatusBarColor(HelperMethods.GetColor(Resource.Color.primaryDDDDDD));

                    modifyView.Visibility = ViewStates.Gone;
                    modify_container.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Returns the label of the button the user pressed: the keep-changes label when they back
        /// out, or the exit label once the modification has been cancelled.
        /// </summary>
        public async Task<string> cancelModifyOrderChanges(bool isMainActivity = false)
        {
            string exitModify = GetString(Resource.String.exit_modify);
            var clickedButton = await AlertHelper.ShowAlert("Are you sure?", "Exiting will cancel all unsaved changes to your order.", "Nevermind", exitModify)?.ClickedButtonTask;
            if (clickedButton != exitModify)
            {
                AnalyticsService.TrackModifyOrderKeepChangesClick();
                return clickedButton;
            }
            // The finally block hides the spinner even when the cancel call throws; the analytics
            // event is only sent after a successful cancel.
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                await OrderService.Instance?.OrderModifyCancel();
                AnalyticsService.TrackModifyOrderCancelClick("banner modal cancel changes");
            }
            finally
            {
                spinner?.HideSpinner();
            }
            //If modifying a past order from the My Store page, Keep the user on the My Store page, otherwise go to past orders
            if (RegisterActivity.CurrentActivity?.GetType() != typeof(MyStoreActivity))
            {
                FormsHelper.SwitchToTab(GlobalTabSection.MyStore, "Order History");
            }
            return exitModify;
        }

        /// <summary>
        /// On a non-main screen, saving means flagging the order and closing the screen. On the
        /// main screen it verifies the address if needed, reviews the order and then opens
        /// checkout.
        /// </summary>
        public async void SaveModifyOrder(bool isMainActivity = false)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                if (!isMainActivity)
                {
                    saveModifiedOrder = true;
                    Finish();
                    OverridePendingTransition(Resource.Animation.exit_back_slide_in, Resource.Animation.exit_bottom_slide_out);
                }
                else
                {
                    // Would love to see this happen on other screens but UNVERIFIED addresses are not currently dealt with in a global manner
                    // If a UNVERIFIED address happens it is better that we wait until the initialVerificationIsComplete so the user can fix any
                    // issues with their address, so this info should be showing in such a short time frame.
                    try
                    {

                    if (AddressService.Instance.CurrentAddress != null && AccountService.Instance.IsUnverifiedUserOrAddress)
                    {
                        var address = AddressService.Instance.CurrentAddress.Clone();
                        // if app in Foreground and Bottom Nav Activity not finishing --> open Checkout Address screen
                        if (isAppInForeGround && !this.IsFinishing)
                        {
                            FormsHelper.GoToCheckout(CheckoutOption.VerifyDeliveryInfo);
                            // wait for the address screen to be modified and save button clicked
                            FormsHelper.AddressVerification = new TaskCompletionSource<bool>();
                            // The checkout screen is expected to complete this source with true
                            // once the address is verified; the field is reset to null afterwards
                            // so a later save starts fresh.
                            var verified = await FormsHelper.AddressVerification?.Task;
                            FormsHelper.AddressVerification = null;
                            // user still has an unverified address, do not proceed with save order and go back to cart screen
                            if (!verified)
                            {
                                return;
                            }
                        }
                    }
                    // This second spinner is hidden in its own finally block so a failed review
                    // does not leave it showing; any exception then reaches the outer catch and is
                    // logged.
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    try
                    {
                        await CheckoutService.Instance.ReviewOrderDetail();
                    }
                    finally
                    {
                        spinner.HideSpinner();
                    }

                    //Find and update checkout activity handling
                    var activity = RegisterActivity.CurrentActivity;
                    if (activity != null)
                    {
                        // Phones open checkout as a separate screen for result from the registered
                        // current screen, while tablets switch the bottom navigation to its
                        // checkout tab, which only happens when the current screen is the bottom
                        // navigation screen.
                        if (Device.Idiom == TargetIdiom.Phone)
                        {
                            var intent = new Intent(this, typeof(CheckoutActivity));
                            activity.StartActivityForResult(intent, FDConstants.START_CHECKOUTACTIVITY);
                            activity.OverridePendingTransition(Resource.Animation.bottom_slide_in, Resource.Animation.exit_back_slide_in);
                        }
                        else if (Device.Idiom == TargetIdiom.Tablet && activity.GetType().ToString().Contains(nameof(BottomNavigationMainActivity)))
                        {
                            (activity as BottomNavigationMainActivity).SelectBottomNavigationItem(Resource.Id.checkout);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        InsightsHelper.Warn(ex);
                    }
                }
            }
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            var cart_from_checkout_progress = menu.FindItem(Resource.Id.cart_from_checkout_progress);
            // The checkout progress item is hidden while an order is being modified.
            var showProgressBar = OrderService.Instance.InModifyMode ? false : true;

            cart_from_checkout_progress?.SetVisible(showProgressBar);

            return base.OnPrepareOptionsMenu(menu);
        }

        public override void OnBackPressed()
        {
            // Back pops fragments first and only leaves the screen when none are stacked; if
            // fragments remain but the app is backgrounded or finishing, the press does nothing.
            if (this.SupportFragmentManager?.BackStackEntryCount > 0)
            {
                if (isAppInForeGround && !IsFinishing)
                {
                    try
                    {
                        this.SupportFragmentManager?.PopBackStack();
                    }
                    catch (Exception ex)
                    {
                        InsightsHelper.Warn(ex);
                    }
                }
            }
            else
            {
                base.OnBackPressed();
				// Plays the same slide-out animation used when a non-main screen finishes after
				// saving a modified order.
				OverridePendingTransition(Resource.Animation.exit_back_slide_in, Resource.Animation.exit_bottom_slide_out);
            }
        }
    }
}
