/*
 * Hosts one account section of the store in a dialog-themed activity: the "MyStoreOption" extra
 * picks both the theme and the Xamarin.Forms page, which is wrapped as a fragment under a shared
 * toolbar. The activity also acts as the listener for order-modify and cancel clicks, login
 * requests from the hosted pages, and Braintree PayPal callbacks, handing the latter to
 * PayPalHelperAndroid. Results from child activities (login, checkout, card scan, hosted payment
 * form and others) come back through OnActivityResult and either update the hosted page or finish
 * this activity, passing data back to the caller. Shared preference flags record that this screen
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Braintreepayments.Api;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using SharedForms.Views.CreditRequest;
using Xamarin.Forms.Platform.Android;
using Card.IO;

namespace EvdeRio
{
    /// <summary>
    /// Orientation, keyboard and screen-size changes are declared as handled here, so the activity
    /// is not recreated on rotation and the fragment placed in OnCreate stays in place.
    /// </summary>
    [Activity(Label = "Me Section", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class MyStoreActivity 
        : BaseActivity
        , AndroidX.Fragment.App.FragmentManager.IOnBackStackChangedListener
        , OrderHistoryFragment.OnModifyOrderListener
        , IonCancelOrderClick
        , IOnLoginBtnClicked
        , IPaymentMethodNonceCreatedListener, IBraintreeListener, IBraintreeCancelListener, IBraintreeErrorListener
    {
        /// <summary>
        /// Created in OnCreate; OnOrderModify checks its token before switching tabs, and the
        /// null-conditional there covers a call made before OnCreate has run.
        /// </summary>
        private CancellationTokenSource cts;
        String myStoreOption;
        /// <summary>
        /// Remembered by OnLoginBtnClicked so that the add-to-cart can be finished once the login
        /// activity returns Ok.
        /// </summary>
        AddToCartProduct cartobj;
        /// <summary>
        /// Set only in the "Payment Methods" case, so the hosted-payment-form result can reload
        /// payments on that page; for any other option it stays null and that reload does nothing.
        /// </summary>
        SharedForms.Views.PaymentsPage paymentsPageObj;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            myStoreOption = Intent.Extras?.GetString("MyStoreOption");

            // The smaller dialog theme has to be applied before base.OnCreate and SetContentView,
            // because Android reads the theme when it creates the window and views.
            if (myStoreOption == "Your Top Items" || myStoreOption == "Shopping Lists Products")
            {
                SetTheme(Resource.Style.Theme_MyItem_Shoplist_Dialog_Small);
            }

            base.OnCreate(savedInstanceState);

            // Tablets may rotate freely, while phones are locked to portrait.
            this.RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ?
                                            ScreenOrientation.FullUser :
                                            ScreenOrientation.Portrait;

            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                Window.SetSoftInputMode(SoftInput.AdjustResize);
            }

            SetContentView(Resource.Layout.Toolbar_fragment);
            var toolbar = this.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);

            // These static hooks tell the shared helpers which activity, spinner and alert
            // container to use; OnResume sets them again because other activities replace them
            // when they come to the front.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = this.FindViewById<LinearLayout>(Resource.Id.progressSpinner);
            AlertHelperAndroid.AlertContainerId = Resource.Id.alertcontainer;

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            // Paired with the reset in OnDestroy, so the flag is true only while this activity
            // exists.
            HelperMethods.PutSharedBooleanData("isMyStoreOpen", true, this);

            cts = new CancellationTokenSource();

            // Runs without being awaited, so for "Delivery Pass" the fragment may be placed after
            // OnCreate has returned.
            LoadMyStoreFragment(myStoreOption);

            SupportFragmentManager.AddOnBackStackChangedListener(this);
        }

        protected override void OnResume()
        {
            base.OnResume();

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = this.FindViewById<LinearLayout>(Resource.Id.progressSpinner);
            AlertHelperAndroid.AlertContainerId = Resource.Id.alertcontainer;

            // The popup plugin is initialised against this activity unless the shared flag says a
            // popup is already open.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
            {
                Rg.Plugins.Popup.Popup.Init(this);
            }

            // Refreshes the modify counter each time the screen returns to the front.
            UpdateModifyCounter(false);
        }

        protected override void OnDestroy()
        {
            HelperMethods.PutSharedBooleanData("isMyStoreOpen", false, this);
            base.OnDestroy();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The Up button takes the same path as the hardware back key, so it gets the same
                // closing animation.
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
        }
        /// <summary>
        /// Builds the Forms page that matches the option, sets the toolbar title and replaces the
        /// contents of fragment_container. An unknown or null option leaves the fragment null, so
        /// nothing is placed. "Shop Past Orders" and "Order History" open the same page with
        /// different titles.
        /// </summary>
        private async void LoadMyStoreFragment(string option)
        {
            AndroidX.Fragment.App.Fragment fragment = null;
            if (option != null)
            {
                switch (option)
                {
                    case "Your Top Items":
                        fragment = new SharedForms.Views.MyItemsPage().CreateSupportFragment(this);
                        SupportActionBar.Title = "My Items";
                        break;

                    case "Shop Past Orders":
                        fragment = new SharedForms.Views.OrderHistoryPage().CreateSupportFragment(this);
                        SupportActionBar.Title = "Shop Past Orders";
                        break;

                    case "Order History":
                        fragment = new SharedForms.Views.OrderHistoryPage().CreateSupportFragment(this);
                        SupportActionBar.Title = "My Orders";
                        break;

                    case "Shopping Lists":
                        fragment = new SharedForms.Views.MyListPage().CreateSupportFragment(this);
                        SupportActionBar.Title = "My Lists";
                        break;

                    case "Store Credits":
                        fragment = new CreditRequestAccountPage().CreateSupportFragment(this);
                        SupportActionBar.Title = "ACCOUNT CREDITS";
                        break;

                    case "Delivery Addresses":
                        AddressViewType addressViewType = AddressViewType.Standard;
                        if (Intent.HasExtra("addressViewType"))
                        {
                            // The view type travels as a serialized string extra; without it the
                            // Standard address view is used.
                            addressViewType = Intent.GetStringExtra("addressViewType").Deserialize<AddressViewType>();
                        }
                        fragment = new AddressPage(addressViewType).CreateSupportFragment(this);
                        SupportActionBar.Title = "Address Book";
                        break;

                    case "Payment Methods":
                        PaymentViewType paymentViewType = PaymentViewType.Standard;
                        if (Intent.HasExtra("paymentViewType"))
                        {
                            paymentViewType = Intent.GetStringExtra("paymentViewType").Deserialize<PaymentViewType>();
                        }
                        // Kept in a field so OnActivityResult can call InitializePayments on this
                        // exact page.
                        paymentsPageObj = new PaymentsPage(paymentViewType);
                        fragment = paymentsPageObj.CreateSupportFragment(this);
                        SupportActionBar.Title = "Payment Methods";
                        break;
                    case "Delivery Pass":
                        SupportActionBar.Title = "DELIVERYPASS";
                        // Both Delivery Pass lookups are awaited while the global spinner shows;
                        // it is disposed after the second call, before the page is chosen.
                        using (ProgressHelper.ShowGlobalProgressSpinner())
                        {
                            AccountService.Instance.DeliveryPassInfo = await AccountService.Instance.GetDeliveryPassInfo();
                            AccountService.Instance.DeliveryPassInfoAll = await AccountService.Instance.GetDeliveryPassInfoAll();
                        }
                        // The page is chosen in order: active or pending pass gives settings; a
                        // FREE_TRIAL response already opted in gives the opted page; a FREE_TRIAL
                        // response that is eligible gives the free-trial offer; anything else,
                        // including a null response, gives the plans page.
                        if (AccountService.Instance.IsDPActiveOrPending())
                            fragment = new DeliveryPassSettingsPage().CreateSupportFragment(this);
                        else if (AccountService.Instance.DeliveryPassInfoAll != null
                                && AccountService.Instance.DeliveryPassInfoAll?.ReturnType == "FREE_TRIAL"
                                && AccountService.Instance.DeliveryPassInfoAll.DPFreeTrialOptIn)
                            fragment = new DPFreeTrialOptedPage().CreateSupportFragment(this);
                        else if (AccountService.Instance.DeliveryPassInfoAll != null
                                && AccountService.Instance.DeliveryPassInfoAll?.ReturnType == "FREE_TRIAL"
                                && AccountService.Instance.DeliveryPassInfoAll.DPFreTrialOptInEligible)
                            fragment = new DeliveryPassFreeTrial().CreateSupportFragment(this);
                        else
                            fragment = new DeliveryPassPlansPage(false).CreateSupportFragment(this);
                        break;
                    case "Email":
                        fragment = new ChangeEmailSetting().CreateSupportFragment(this);
                        SupportActionBar.Title = "E-mail";
                        break;
                    case "Password":
                        fragment = new ChangePassword().CreateSupportFragment(this);
                        SupportActionBar.Title = "Password";
                        break;
                    case "Notification & SMS Alerts":
                        fragment = new NotificationAlertPage(true).CreateSupportFragment(this);
                       SupportActionBar.Title = "Text Message Alerts";
                        break;
                        case "Track Order Steps":
                        fragment = new TrackingStepsPage().CreateSupportFragment(this);
                        FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                        SupportActionBar.Title = "TRACKING STEPS";
                        break;
                    case "Shopping Lists Products":
                        SupportActionBar.Title = Intent.GetStringExtra("FDRShopListTitle");
                        // The list products come in as a serialized extra; the title comes from a
                        // separate extra and may be null.
                        fragment = new MyListProductsPage(Intent.GetStringExtra("newProdList").Deserialize<List<Product>>()).CreateSupportFragment(this);
                        break;
                }
            }

            // The Delivery Pass case awaits network calls, so by now the app may be in the
            // background or this activity may be finishing; committing a fragment transaction
            // after the state is saved throws in AndroidX, so the replace is skipped then.
            if (fragment != null && isAppInForeGround && !IsFinishing)
            { 
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment)
                    .Commit();
            }
        }

        /// <summary>
        /// Works out the same titles as LoadMyStoreFragment, but sets them through FormsHelper; it
        /// is used when the back stack empties. Here "Delivery Pass" maps to "DeliveryPass", and an
        /// option with no case, such as "Shop Past Orders", leaves the title empty so the toolbar
        /// is not touched.
        /// </summary>
        private void SetToolbarTitle(string option)
        {
            string title = "";
            if (option != null)
            {
                switch (option)
                {
                    case "Your Top Items":
                        title = "My Items";
                        break;

                    case "Order History":
                        title = "My Orders";
                        break;

                    case "Shopping Lists":
                        title = "My Lists";
                        break;

                    case "Store Credits":
                        title = "ACCOUNT CREDITS";
                        break;

                    case "Delivery Addresses":
                        title = "Address Book";
                        break;

                    case "Payment Methods":
                        title = "Payment Methods";
                        break;
                    case "Delivery Pass":
                        title = "DeliveryPass";
                        break;
                    case "Email":
                        title = "E-mail";
                        break;
                    case "Password":
                        title = "Password";
                        break;
                    case "Notification & SMS Alerts":
                        title = "Text Message Alerts";
                        break;
                    case "Track Order Steps":
                        title = "TRACKING STEPS";
                        break;
                    case "Shopping Lists Products":
                        title = Intent?.GetStringExtra("FDRShopListTitle");
                        break;
                }
            }

            if (!string.IsNullOrEmpty(title))
            {
                FormsHelper.SetToolbarTitle(title);
            }
        }

        /// <summary>
        /// Asks OrderService to put the order into modify mode; on success, and only if the screen
        /// is still in front and not finishing, it switches to the Bag tab. Every path, including
        /// each caught exception, hides the spinner. containerId and modifyWithCheckoutPage are not
        /// used here.
        /// </summary>
        public async void OnOrderModify(long orderNumber, int containerId = 0, bool modifyWithCheckoutPage = false)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                if (!(await OrderService.Instance.OrderModify(orderNumber)).HasErrors)
                {
                    if (isAppInForeGround && !IsFinishing)
                    {
                        // If the token has been cancelled this throws OperationCanceledException,
                        // which is caught below, so the tab switch and the counter update are
                        // skipped.
                        cts?.Token.ThrowIfCancellationRequested();
                        FormsHelper.SwitchToTab(GlobalTabSection.Bag, null);
                    }
                    // Runs whenever the modify call succeeds, even if the screen has gone to the
                    // background and the tab switch was skipped.
                    UpdateModifyCounter(false);
                }

                spinner.HideSpinner();
            }
            catch (OperationCanceledException e)
            {
                spinner.HideSpinner();
                Console.WriteLine(e.Message);
            }
            catch (ObjectDisposedException e)
            {
                spinner.HideSpinner();
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                spinner.HideSpinner();
                Console.WriteLine(e.Message);
            }
        }

        public async void OnCancelOrderClick()
        {
            // false is passed on to the shared cancel routine unchanged.
            await cancelModifyOrderChanges(false);
        }

        /// <summary>
        /// The Braintree callbacks only forward to the PayPalHelperAndroid singleton, which holds
        /// the PayPal flow state.
        /// </summary>
        public void OnPaymentMethodNonceCreated(PaymentMethodNonce nonce)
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

        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Stored so the pending add-to-cart can be completed in OnActivityResult once login
            // succeeds.
            this.cartobj = cartobj;
            Intent intent = new Intent(this, typeof(LoginActivity));
            // The access mode is passed to LoginActivity as a serialized string.
            intent.PutExtra("mode", mode.Serialize());
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.slide_from_right, Resource.Animation.slide_to_left);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP)
            {
                if (resultCode == Result.Ok)
                {
                    try
                    {
                        // The base call skips this class's OnBackPressed override, so after a good
                        // login the top of the stack is popped without the pop-up animation. Then
                        // the saved cart item is added.
                        base.OnBackPressed();
                        if(cartobj != null)
                        {
                            cartobj.UpdateAddToCart(true);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
            else if (requestCode == FDConstants.DELIVERY_PASS_SUCCESS)
            {
                // A successful Delivery Pass flow closes this screen as well.
                if (resultCode == Result.Ok && !IsFinishing)
                {
                    this.Finish();
                    OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
                }
            }
            else if (requestCode == FDConstants.START_CHECKOUTACTIVITY)
            {
                if (resultCode == Result.Ok && !IsFinishing)
                {
                    // Checkout and shop-from-order results are handed on to this activity's caller
                    // unchanged before it finishes.
                    SetResult(Result.Ok, data);
                    Finish();
                    OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);

                }
            }
            else if (requestCode == FDConstants.START_SHOPFROMORDERACTIVITY)
            {
                if (resultCode == Result.Ok && !IsFinishing)
                {
                    SetResult(Result.Ok, data);
                    Finish();
                    OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);

                }
            }
            else if (requestCode == FDConstants.HPF_ACTIVITY && resultCode == Result.Ok)
            {
                // Reloads payments after the hosted payment form returns Ok; this only has an
                // effect when the Payment Methods page is showing.
                paymentsPageObj?.InitializePayments();
            }
            else if (requestCode == FDConstants.CARD_IO_ACTIVITY && data != null)
            {
                // The Card.IO scan result is read from the intent and copied into the app's
                // Payment model; the expiry month and year go through ToString and int.Parse.
                CreditCard scannedCard = data.GetParcelableExtra(CardIOActivity.ExtraScanResult).JavaCast<CreditCard>();
                Payment dataCard = new Payment
                {
                    AccountHolder = scannedCard.CardholderName,
                    AccountNumber = scannedCard.CardNumber,
                    ExpirationMonth = int.Parse(scannedCard.ExpiryMonth.ToString()),
                    ExpirationYear = int.Parse(scannedCard.ExpiryYear.ToString()),
                    CardType = scannedCard.CardType.ToString(),
                    Csv = scannedCard.Cvv.ToString()
                };

                // EditPaymentPage receives the card through a static callback, and nothing happens
                // if no handler is registered.
                SharedForms.Views.EditPaymentPage.OnCardScanned?.Invoke(dataCard);
                Console.WriteLine("Scanned: card");
                AnalyticsService.PageView("Credit Card Scan", "Edit Payment Page");
            }
        }

        public void OnBackStackChanged()
        {
            // Once the user has backed out of every pushed fragment, the title for the root option
            // is applied again.
            if (SupportFragmentManager.BackStackEntryCount == 0)
            {
                SetToolbarTitle(myStoreOption);
            }
        }
    }
}
