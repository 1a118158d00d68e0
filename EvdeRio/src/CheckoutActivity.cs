/*
 * Hosts one checkout step at a time, a Xamarin.Forms page wrapped as a support fragment, picked by
 * the "CheckoutOption" int extra, inside a modal dialog-themed activity. OnCreate builds the
 * fragment and may then launch a one-time delivery pass free-trial offer. OnActivityResult,
 * OnOrderModify and the static CheckoutPage.RefreshCheckout delegate coordinate order-modify and
 * order-confirmation flows with the shared OrderService and CartService singletons.
 * Braintree/PayPal callbacks are forwarded unchanged to PayPalHelperAndroid.Instance. Shared
 * helpers (RegisterActivity.CurrentActivity, ProgressHelperAndroid.ProgressSpinner) are pointed at
 * this activity on create, resume and result.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Models.Enums;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static SharedForms.Interfaces.FormsHelperMethods;
using static Talvador.Core.AlertHelper;
using SharedForms.Views;
using Talvador.Core;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;

namespace EvdeRio
{
    /// <summary>
    /// Because orientation, screen size and keyboard changes are declared as handled, Android does
    /// not recreate the activity for them, so OnCreate and its fragment transaction are not rerun
    /// on rotation.
    /// </summary>
    [Activity(Label = "Checkout", Name = "com.evderio.android.CheckoutActivity", Theme = "@style/Theme.Dialog.Medium", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Behind, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class CheckoutActivity : BaseActivity, 
        OrderHistoryFragment.OnModifyOrderListener,
        IPaymentMethodNonceCreatedListener, IBraintreeCancelListener, IonCancelOrderClick, IBraintreeErrorListener
    {
        /// <summary>
        /// Set only for the delivery-time and default checkout branches and stays null otherwise;
        /// OnDestroy compares it to decide whether to clear checkout state, and it is also passed
        /// as the fragment tag.
        /// </summary>
        private string fragmentTag;

        /// <summary>
        /// Null unless modify mode found the order in the history cache; the modify branch for
        /// delivery time falls back to the express context when it is null.
        /// </summary>
        private Order currentModifyingOrder;

        /// <summary>
        /// Enum names are used via ToString() as fragment tags and for the comparison in OnDestroy,
        /// so renaming a member changes those tag strings.
        /// </summary>
        public enum FragmentTags
        {
            AddressBookFragment,
            FDRDeliveryFragment,
            PaymentListFragment,
            OrderCompleteFragment,
            CheckoutFragment
        }

        /// <summary>
        /// Async void with a blanket catch: any failure while building the fragment or awaiting the
        /// free-trial impression call is only logged as a warning, leaving the activity open.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // Overrides the manifest's Behind orientation: tablets may rotate freely, phones
                // are locked to portrait.
                RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;
                if (Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet)
                {
                    Window.SetSoftInputMode(SoftInput.AdjustResize);
                }
                SetContentView(Resource.Layout.FDR_ModalActivity);
                // Registered again in OnResume and OnActivityResult so shared helpers keep
                // targeting this activity after another one has been on top.
                RegisterActivity.CurrentActivity = this;
                ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner);
                // Popup initialisation is skipped when the shared "isRgPopupOpen" flag is set.
                if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
                {
                    Rg.Plugins.Popup.Popup.Init(this);
                }
                Forms.Init(this, bundle);
                var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.checkoutToolbar);
                SetSupportActionBar(toolbar);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // Null when the intent has no extras; a missing key gives 0. Both fall to the
                // default branch.
                int? checkoutOption = Intent.Extras?.GetInt("CheckoutOption");

                // Placeholder used when no branch assigns a page, e.g. the default branch on a
                // tablet with a non-delivery-pass cart, in which case this blank fragment is
                // committed.
                AndroidX.Fragment.App.Fragment resultFragment = new AndroidX.Fragment.App.Fragment();
                if (OrderService.Instance.InModifyMode)
                {
                    // Stays null if the cache, its order list, or a matching id is missing; Find
                    // returns the first order whose Id equals CurrentModifyingOrderId.
                    currentModifyingOrder = OrderService.Instance.orderHistoryCache?.Orders?.Find(o => o?.Id == OrderService.Instance.CurrentModifyingOrderId);
                }

                switch (checkoutOption)
                {
                    case Resource.String.address:
                        resultFragment = PageExtensions.CreateSupportFragment(new AddressPage(AddressViewType.FromCheckout), this);
                        break;
                    case Resource.String.deliveryTime:
                        // When modifying a found order, the page type follows that order's
                        // ExpressOrder flag rather than the current express context.
                        if (OrderService.Instance.InModifyMode && currentModifyingOrder != null)
                        {
                            if (currentModifyingOrder.ExpressOrder)
                            {
                                resultFragment = PageExtensions.CreateSupportFragment(new ExpressDeliveryTimePage(true, "Checkout"), this);
                            }
                            else
                            {
                                resultFragment = PageExtensions.CreateSupportFragment(new DeliveryTimePage(true, "Checkout"), this);
                            }
                        }
                        else
                        {
                            if (ExpressService.Instance.ExpressContextEnabled)
                            {
                                resultFragment = PageExtensions.CreateSupportFragment(new ExpressDeliveryTimePage(true, "Checkout"), this);
                            }
                            else
                            {
                                resultFragment = PageExtensions.CreateSupportFragment(new DeliveryTimePage(true, "Checkout"), this);
                            }
                        }

                        fragmentTag = FragmentTags.FDRDeliveryFragment.ToString();
                        AnalyticsService.PageView("DeliveryTime", "Checkout");
                        break;
                    case Resource.String.payment:
                        PaymentViewType paymentViewType = PaymentViewType.FromCheckout;
                        if (Intent.HasExtra("paymentViewType"))
                        {
                            // The extra holds a JSON-serialized PaymentViewType; without it the
                            // page opens in FromCheckout mode.
                            paymentViewType = JsonHelper.Deserialize<PaymentViewType>(Intent.GetStringExtra("paymentViewType"));
                        }
                        resultFragment = PageExtensions.CreateSupportFragment(new PaymentsPage(paymentViewType), this);
                        break;
                    case Resource.String.editpushnotifications:
                        resultFragment = PageExtensions.CreateSupportFragment(new NotificationAlertPage(false), this);
                        break;
                    case Resource.String.addATip:
                        resultFragment = PageExtensions.CreateSupportFragment(new AddTipPage(), this);
                        break;
                    case Resource.String.deliveryinstructionsChange:
                        resultFragment = PageExtensions.CreateSupportFragment(new DeliveryInstructionsEditPage(), this);
                        break;
                    case Resource.String.addNewAddress:
                        resultFragment = PageExtensions.CreateSupportFragment(new EditAddressPage(AddressService.Instance.CurrentAddress.Clone(), true), this);
                        break;
                    default:
                        // Reassigned so the title below reads the checkout string and the nullable
                        // cast cannot fail; every other case already holds a non-null resource id.
                        checkoutOption = Resource.String.checkout;
                        fragmentTag = FragmentTags.CheckoutFragment.ToString();

                        // Delivery-pass-only carts get the dedicated DP checkout page on any
                        // device idiom; other carts get CheckoutPage only on phones.
                        if (BELLERIA.Data.CartService.Instance._cachedCartDetail.DeliveryPassCartOnly)
                        {
                            resultFragment = PageExtensions.CreateSupportFragment(new DPCheckoutPage(), this);
                        }
                        else if (Xamarin.Forms.Device.Idiom == TargetIdiom.Phone)
                        {
                            resultFragment = PageExtensions.CreateSupportFragment(new CheckoutPage(), this);                  
                        }
                        break;
                }

                // The option value doubles as a string resource id, so the toolbar title matches
                // the chosen step, e.g. Resource.String.payment shows the payment string.
                SupportActionBar.Title = Resources.GetString((int)checkoutOption);
                // The transaction is committed only while the app is in the foreground and the
                // activity is not finishing, since Android throws if a commit happens after state
                // has been saved; otherwise the container stays empty.
                if (BaseActivity.isAppInForeGround && !IsFinishing)
                {
                    SupportFragmentManager.BeginTransaction().Replace(Resource.Id.checkoutFragmentContainer, resultFragment, fragmentTag).Commit();
                }

                if (Xamarin.Forms.Device.Idiom == TargetIdiom.Phone && FDRDeliveryPassFreeTrial.ShowOfferBeforeCheckout)
                {
                    // The flag is cleared before the await so a second OnCreate during the network
                    // call cannot show the offer twice.
                    FDRDeliveryPassFreeTrial.ShowOfferBeforeCheckout = false;

                    await AccountService.Instance.ViewedFeatureImpressions();

                    var intent = new Intent(this, typeof(DeliveryPassActivity));
                    intent.PutExtra("dpType", JsonHelper.Serialize(DeliveryPassType.DPFreeTrial));
                    StartActivityForResult(intent, FDConstants.DELIVERY_PASS);
                    OverridePendingTransition(Resource.Animation.slide_in_bottom, Resource.Animation.fade_in);
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Async void override; requestCode and resultCode together pick the branch, and the
        /// ORDER_CONFIRMED checks below are separate ifs, so both an Ok branch and the Canceled
        /// branch are tested.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            RegisterActivity.CurrentActivity = this;
            if (requestCode == FDConstants.ORDER_CONFIRMED && resultCode == Result.Ok)
            {
                // In modify mode the activity stays open; with no data intent nothing further
                // happens for a confirmed order.
                if (OrderService.Instance.InModifyMode)
                {
                    if (data != null)
                    {
                        if (data.GetBooleanExtra("modifyWithCheckoutPage", false))
                        {
                            // False is passed here and true for UPDATE_CHECKOUT_DATA; the delegate
                            // is null unless a checkout page has registered it.
                            CheckoutPage.RefreshCheckout?.Invoke(false);
                        }
                        else
                        {
                            SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Bag);
                        }
                    }
                }
                else
                {
                    // Outside modify mode the confirmation result and its data are passed back to
                    // whichever activity started checkout.
                    SetResult(Result.Ok, data);
                    Finish();
                }
            }
            // A cancelled order confirmation always returns the user to the Shop tab, in or out of
            // modify mode.
            if (requestCode == FDConstants.ORDER_CONFIRMED && resultCode == Result.Canceled)
            {
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SwitchToTab(GlobalTabSection.Shop);
            }
            else if (requestCode == FDConstants.UPDATE_CHECKOUT_DATA && resultCode == Result.Ok)
            {
                CheckoutPage.RefreshCheckout?.Invoke(true);
            }
        }
        
        /// <summary>
        /// Event-handler shaped wrapper so OnCancelOrderClick can call it; sender and e are ignored
        /// and the awaited overload receives false.
        /// </summary>
        async void cancelModifyOrderChanges(object sender, EventArgs e)
        {
            await cancelModifyOrderChanges(false);
        }
        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// When this activity hosted the main checkout step it resets the delivery-pass cart flag
        /// set by DPPlansAdapter and drops the static refresh delegate so later results cannot call
        /// into a destroyed page.
        /// </summary>
        protected override void OnDestroy()
        {
            if (fragmentTag == CheckoutActivity.FragmentTags.CheckoutFragment.ToString())
            {
                CartService.Instance.IsDeliveryPassCart = false;
                CheckoutPage.RefreshCheckout = null;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// The spinner view is looked up again so the global progress helper points at this
        /// activity's view after another activity replaced it.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner);
            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Async void; on a response with errors nothing changes and the spinner is simply hidden.
        /// containerID defaults to 0 and is used only for the cart branch.
        /// </summary>
        public async void OnOrderModify(long orderNumber, int containerID = 0, bool modifyWithCheckoutPage = false)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var modifyOrderResponse = await OrderService.Instance.OrderModify(orderNumber);
            spinner.HideSpinner();
            if (!modifyOrderResponse.HasErrors)
            {
                if (!IsFinishing && BaseActivity.isAppInForeGround)
                {
                    // The cart fragment goes into the caller-given container and onto the "BAG"
                    // back stack; the checkout fragment replaces the checkout container without a
                    // back-stack entry.
                    if (!modifyWithCheckoutPage)
                    {
                        var cartFragment = new FDRCartFragment(this);
                        SupportFragmentManager.BeginTransaction().Replace(containerID, cartFragment, "CartFragment").AddToBackStack("BAG").Commit();
                    }
                    else
                    {
                        var checkoutFragment = new FDRCheckoutFragment();
                        SupportFragmentManager.BeginTransaction().Replace(Resource.Id.checkoutFragmentContainer, checkoutFragment, "CheckoutFragment").Commit();
                    }
                }
                // Finish runs whenever the modify succeeded without the checkout page, even when
                // the fragment transaction above was skipped.
                if (!modifyWithCheckoutPage)
                {
                    Finish();
                }
            }
        }
        
        /// <summary>
        /// Pops one back-stack entry per press (e.g. the "BAG" cart); the activity finishes with
        /// the slide-out animation only once the stack is empty.
        /// </summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount != 0)
            {
                SupportFragmentManager.PopBackStack();
                return;
            }
            Finish();
            OverridePendingTransition(Resource.Animation.slide_out_bottom, Resource.Animation.fade_out);
        }

        /// <summary>
        /// Braintree listener callbacks carry no logic here and all go to the PayPalHelperAndroid
        /// singleton.
        /// </summary>
        public void OnPaymentMethodNonceCreated(PaymentMethodNonce nonce)
        {
            PayPalHelperAndroid.Instance.OnPaymentMethodNonceCreated(nonce);
        }

        public void OnCancel(int p0)
        {
            PayPalHelperAndroid.Instance.OnCancel(p0);
        }

        /// <summary>
        /// Fire-and-forget: the async handler is not awaited, so this returns before the cancel
        /// completes.
        /// </summary>
        public void OnCancelOrderClick()
        {
            cancelModifyOrderChanges(null, null);
        }

        public void OnError(Java.Lang.Exception error)
        {
            PayPalHelperAndroid.Instance.OnError(error);
        }
    }
}
