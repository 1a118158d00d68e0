/*
 * Dialog-themed activity for tracking one order. OnCreate sets up Forms, the popup plugin and the
 * toolbar, then passes the OrderId and serialized OrderData from the intent to TrackOrder. SMS
 * alerts, credit request and contact-us open over the tracking view and set showWismoPage, which
 * back and up use to return to tracking instead of closing the activity. OnOrderModify asks the
 * order service to modify an order and switches to the Bag tab when that succeeds.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Webkit;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using SharedForms;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views.CreditRequest;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace EvdeRio.Views
{
    [Activity(Label = "Order Tracking", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public partial class WismoActivity : BaseActivity, AndroidX.Fragment.App.FragmentManager.IOnBackStackChangedListener, OrderHistoryFragment.OnModifyOrderListener
    {
        long OrderId;
        OrderData orderData;
        /// <summary>
        /// True while a page opened from tracking is showing; OnBackPressed reads it to choose
        /// between returning to tracking and finishing.
        /// </summary>
        bool showWismoPage;
        /// <summary>
        /// Created in OnCreate; OnOrderModify checks its token before switching tabs.
        /// </summary>
        private CancellationTokenSource cts;

        protected override void OnResume()
        {
            base.OnResume();
            // Makes this activity current again on resume, so code that uses
            // RegisterActivity.CurrentActivity, such as the web view's dialer intent, starts from
            // here.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = (LinearLayout)this.FindViewById(Resource.Id.Progressspinner_linearlayout);
            // The popup plugin is initialized only while the shared isRgPopupOpen flag is false.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
            {
                Rg.Plugins.Popup.Popup.Init(this);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Tablets may rotate freely; phones are held in portrait.
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullSensor : ScreenOrientation.Portrait;
            // Forms is initialized before the popup plugin and before any Forms page is pushed
            // from this activity.
            Forms.Init(this, savedInstanceState);
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
            {
                Rg.Plugins.Popup.Popup.Init(this);
            }
            SetContentView(Resource.Layout.ActivityFrameLayout);
            AlertHelperAndroid.AlertContainerId = Resource.Id.popFrameLayout;
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = "ORDER TRACKING";
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            SupportFragmentManager.AddOnBackStackChangedListener(this);
            cts = new CancellationTokenSource();

            // Both extras are required; if either is missing the activity shows its layout but
            // TrackOrder is not called.
            if (Intent.HasExtra("OrderId") && Intent.HasExtra("orderData"))
            {
                OrderId = Intent.Extras.GetLong("OrderId");
                orderData = Intent.GetStringExtra("orderData").Deserialize<OrderData>();
                TrackOrder(OrderId, orderData);
            }
        }

        void ViewReceipt(long orderId)
        {
            FormsHelper.ViewReceipt(orderId);
        }

        /// <summary>
        /// Adds the SMS alert fragment to the back stack so that OnBackPressed can pop it.
        /// </summary>
        void OpenSMSPage()
        {
            showWismoPage = true;
            SupportFragmentManager.BeginTransaction()
                .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_right, Resource.Animation.slide_out_left)
                .Replace(Resource.Id.fragmentContainer, new MobileSelectorFragment("Settings"))
                .AddToBackStack("SMS ALERT")
                .Commit();
        }

        void OpenMyOrdersPage()
        {
            FormsHelper.SwitchToTab(BELLERIA.Data.GlobalTabSection.MyStore,"Order History");
        }

        /// <summary>
        /// Event-handler shaped wrapper that forwards only the order id to OnOrderModify with its
        /// default arguments.
        /// </summary>
        void ModifyOrder(long orderId, object sender, EventArgs e)
        {
            OnOrderModify(orderId);
        }

        void ShowCreditRequest()
        {
            showWismoPage = true;
            PopupNavigation.Instance.PushAsync(new CreditRequestOverlayPage());
            SupportActionBar.Title = "CREDIT REQUEST";

            // Removes earlier subscriptions first so repeated calls do not stack handlers; each
            // new handler also unsubscribes itself, so it runs once.
            MessagingCenter.Unsubscribe<CreditRequestOverlayPage>(this, "DismissCR");
            MessagingCenter.Unsubscribe<CreditRequestResultPage>(this, "DismissCR");
            // Dismissing the overlay restores the tracking title and clears the flag directly.
            MessagingCenter.Subscribe<CreditRequestOverlayPage>(this, "DismissCR", (obj) => { MessagingCenter.Unsubscribe<CreditRequestOverlayPage>(this, "DismissCR"); SupportActionBar.Title = "ORDER TRACKING"; showWismoPage = false; });
            // Dismissing the result page goes through OnBackPressed, which finds the flag still
            // set and returns to the tracking page.
            MessagingCenter.Subscribe<CreditRequestResultPage>(this, "DismissCR", (obj) => { MessagingCenter.Unsubscribe<CreditRequestResultPage>(this, "DismissCR"); OnBackPressed(); });
        }

        void ShowContactUs()
        {
            showWismoPage = true;
            var helpOverlayDialog = new HelpOverlay(Resource.Id.fragmentContainer);
            // The overlay is not shown once the activity is finishing, though the flag and
            // subscription are still set.
            if (!IsFinishing)
                helpOverlayDialog.Show(SupportFragmentManager, "HelpOverlay");
            MessagingCenter.Unsubscribe<HelpOverlay>(this, "DismissHelpOverlay");
            MessagingCenter.Subscribe<HelpOverlay>(this, "DismissHelpOverlay", (obj) => { MessagingCenter.Unsubscribe<HelpOverlay>(this, "DismissHelpOverlay"); showWismoPage = false; });
        }

        /// <summary>
        /// The toolbar's up arrow behaves exactly like the back button.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            if (showWismoPage)
            {
                showWismoPage = false;
                // Pops the top fragment, if any, then redraws the tracking page through
                // ShowWismoPage.
                SupportFragmentManager.PopBackStack();
                ShowWismoPage();
            }
            else
            {
                this.Finish();
                // Closes the activity with a fade-in and slide-left exit animation.
                this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.slide_out_left);
            }
        }

        public void OnBackStackChanged()
        {
            // When the last fragment is popped, the flag and title return to the tracking state,
            // covering pops that do not go through OnBackPressed.
            if (SupportFragmentManager.BackStackEntryCount == 0)
            {
                showWismoPage = false;
                SupportActionBar.Title = "ORDER TRACKING";
            }
        }

        /// <summary>
        /// Only orderNumber is used. The global spinner is hidden on every path: after the request,
        /// or in any of the three catch blocks, which all just write the message to the console.
        /// </summary>
        public async void OnOrderModify(long orderNumber, int containerId = 0, bool modifyWithCheckoutPage = false)
        {
            var progress = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                var response = await OrderService.Instance.OrderModify(orderNumber);
                // If the response has errors, nothing changes besides hiding the spinner.
                if (!response.HasErrors)
                {
                    // The tab switch happens only while the app is in the foreground and this
                    // activity is not finishing; the modify counter is updated either way.
                    if (isAppInForeGround && !IsFinishing)
                    {
                        // If the token was cancelled this throws OperationCanceledException, which
                        // skips both the tab switch and UpdateModifyCounter; if the source was
                        // disposed, ObjectDisposedException is caught below instead.
                        cts?.Token.ThrowIfCancellationRequested();
                        FormsHelper.SwitchToTab(BELLERIA.Data.GlobalTabSection.Bag);
                    }
                    UpdateModifyCounter();
                }
                progress.HideSpinner();
            }
            catch (OperationCanceledException ex)
            {
                progress.HideSpinner();
                System.Console.WriteLine(ex.Message);
            }
            catch (ObjectDisposedException ex)
            {
                progress.HideSpinner();
                System.Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                progress.HideSpinner();
                System.Console.WriteLine(ex.Message);
            }
        }      
    }
}
