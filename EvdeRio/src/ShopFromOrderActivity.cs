/*
 * Shows a shop-from-order page built from a past order and its order detail. It routes to login
 * when an add-to-cart needs it. OnCreate reads both objects from JSON extras and passes them to
 * LoadShopFromOrderFragment. That method builds the page only when both are present and copies the
 * page's title onto the toolbar. OnLoginBtnClicked stores the pending cart item and starts
 * LoginActivity for a result. A successful login closes this screen and then retries the add.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Views;
using System;
using Rg.Plugins.Popup;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    [Activity(Label = "Shop From Order", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]  
    public class ShopFromOrderActivity : BaseActivity, IOnLoginBtnClicked
    {
        /// <summary>
        /// Cart item waiting on login. OnLoginBtnClicked sets it and OnActivityResult replays it.
        /// </summary>
        AddToCartProduct cartobj;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            // This resource title stays only until LoadShopFromOrderFragment replaces it with the
            // page's own Title.
            SupportActionBar.SetTitle(Resource.String.title_shop_from_order);

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            var orderId = Intent.GetLongExtra("orderId", 0);
            string orderString = Intent.GetStringExtra("order");
            var order = JsonHelper.Deserialize<Order>(orderString);
            string orderDetailString = Intent.GetStringExtra("orderDetail");
            var orderDetail = JsonHelper.Deserialize<OrderDetail>(orderDetailString);
            LoadShopFromOrderFragment(order, orderDetail);

        }
        protected override void OnResume()
        {
            base.OnResume();

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;

            // The popup plugin is started only while the shared isRgPopupOpen flag is false,
            // checked on every return to the screen.
            if(!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) {
                Popup.Init(this);
            }

            // The inherited modify counter is refreshed each time the screen comes to the front.
            UpdateModifyCounter(false);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Replaces the default exit transition with a slide to the right, after
            // base.OnBackPressed has started the finish.
            OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
        }

        /// <summary>
        /// Does nothing if either argument is null, leaving the resource title and an empty
        /// container. For example, if order deserializes but orderDetail is null, no page is built.
        /// </summary>
        public void LoadShopFromOrderFragment(Order order, OrderDetail orderDetail)
        {
            if (order != null && orderDetail != null)
            {
                var shopFromOrderPage = new ShopFromOrderPage(order, orderDetail);
                var shopFromOrderFragment = shopFromOrderPage.CreateSupportFragment(this);
                // The title is set even while finishing; only the fragment commit is guarded.
                SupportActionBar.Title = shopFromOrderPage.Title;
                if (!IsFinishing) {
                    SupportFragmentManager.BeginTransaction()
                               .Replace(Resource.Id.fragmentContainer, shopFromOrderFragment)
                               .Commit();
                }
            }
        }

        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Stored before login starts so the result handler can retry this item.
            this.cartobj = cartobj;
            var loginIntent = new Intent(this, typeof(LoginActivity));
            loginIntent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(loginIntent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only a successful login for this request code counts. If login is cancelled, the
            // stored item is never sent.
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP && resultCode == Result.Ok)
            {
                try
                {
                    // OnBackPressed also plays the slide-right exit before the retry. An exception
                    // from either step is logged and swallowed.
                    OnBackPressed();
                    if (cartobj != null)
                    {
                        cartobj.UpdateAddToCart(true);
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e);
                }
            }
        }
    }
}
