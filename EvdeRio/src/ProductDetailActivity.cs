/*
 * Shows one product's detail page, built from a JSON product passed in the intent, inside a native
 * activity whose toolbar title depends on whether the product is alcohol. Several login callbacks
 * each store the object that asked, whether a shared Forms page, a native fragment, an add-to-cart
 * object or animation parameters, and all but the add-to-cart one open the login screen for a
 * result. OnActivityResult matches the request code, runs a back press and then resumes the
 * pending add-to-cart on the stored object. The shared isPDPOpen flag stays true from create until
 * destroy.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Net;
using Android.Graphics;
using Rg.Plugins.Popup.Extensions;
using Android.Views.InputMethods;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using AndroidX.AppCompat.App;
using Xamarin.Forms;
using AndroidX.AppCompat.Widget;
using Android.Media;
using static SharedForms.Views.ContactUsPage;
using SharedForms;
using Android.Gms.Maps.Model;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace EvdeRio
{
    [Activity(Label = "Product Details", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = Android.Content.PM.ScreenOrientation.Behind, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ProductDetailActivity : BaseActivity, BaseProductDetailFragment.ICallLogin, IOnLoginBtnClicked, FormsHelperAndroid.ICallLoginFromPDP, FormsHelperAndroid.ICallLoginFromAddToCart
    {
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        BaseProductDetailFragment pdp;
        SharedForms.Views.ProductDetailsPage pdpObj;
        AddToCartProduct cartobj;
        Product product;
        bool hideCartSection;
        bool reloadOverlayAfterDismiss;
        LineItem updateCartLineItem;
        SharedForms.Models.AnimationButtonParams buttonParams;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? Android.Content.PM.ScreenOrientation.FullUser : Android.Content.PM.ScreenOrientation.Portrait;
            SetContentView(Resource.Layout.fd_plp_pdp_container);

            toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);

            HelperMethods.PutSharedBooleanData("isPDPOpen", true, this);

            // Extras arrive as JSON strings; when product is null no title is set and no page is
            // attached below, leaving an empty container.
            product = JsonHelper.Deserialize<Product>(Intent.GetStringExtra("product"));
            hideCartSection = Intent.GetBooleanExtra("hideCartSection", false);
            reloadOverlayAfterDismiss = Intent.GetBooleanExtra("reloadOverlayAfterDismiss", false);
            updateCartLineItem = JsonHelper.Deserialize<LineItem>(Intent.GetStringExtra("updateCartLineItem"));
            if (product != null)
            {
                SupportActionBar.Title = product.IsAlcohol ? "EVDERIO WINES & SPIRITS" : "SHOP";
            }

            if (product != null && !IsFinishing)
            {
                // The page is built from the deserialised product and told whether to reload its
                // overlay when dismissed, as the caller asked through the intent extra.
                SharedForms.Views.ProductDetailsPage productDetailsPage = new SharedForms.Views.ProductDetailsPage(new ProductConfiguration(product)) { ReloadOverlayAfterDismiss = reloadOverlayAfterDismiss };
                var fragment = PageExtensions.CreateSupportFragment(productDetailsPage, this);

                SupportFragmentManager.BeginTransaction()
                                      .Replace(Resource.Id.fd_overlay, fragment)
                                      .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Points the shared current activity, spinner and alert container back at this screen
            // each time it returns to the foreground.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner_PLP_PDP);
            AlertHelperAndroid.AlertContainerId = Resource.Id.alert_container_pdp;
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) Rg.Plugins.Popup.Popup.Init(this);
            UpdateModifyCounter(false);
        }

        protected override void OnDestroy()
        {
            // Clears the flag set in OnCreate before the base teardown runs.
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            base.OnDestroy();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home) OnBackPressed();
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // A fragment tagged AddressLocator of exactly the AddressLocatorModuleFragment type
            // (GetType equality, so subclasses do not count) gets the default back press while the
            // activity isn't finishing. Otherwise a ProductDetailGroupScaleFragment in the alert
            // container is removed and the activity stays; with no such alert the default back
            // press runs.
            AndroidX.Fragment.App.Fragment addressLocatorFragment = SupportFragmentManager?.FindFragmentByTag("AddressLocator");
            if (addressLocatorFragment != null && addressLocatorFragment.GetType() == typeof(AddressLocatorModuleFragment) && !IsFinishing)
            {
                base.OnBackPressed();
            }
            else
            {
                var alert = SupportFragmentManager.FindFragmentById(Resource.Id.alert_container_pdp);
                if (alert != null && alert.GetType() == typeof(ProductDetailGroupScaleFragment))
                {
                    AlertHelperAndroid.RemoveAlertFragment(alert);
                }
                else
                {
                    base.OnBackPressed();
                }
            }
        }

        public void CallLoginFromPDP(SharedForms.Views.ProductDetailsPage pdpObj, HelperMethods.AccessMode mode)
        {
            // CallLoginFromPDP and callLogin share one request code, so OnActivityResult tells
            // them apart only by which of pdpObj or pdp is set.
            this.pdpObj = pdpObj;
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_PDP);
            OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_slide_out_bottom);
        }

        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Kept for the START_LOGINACTIVITY_FROM_SHOP result, which calls UpdateAddToCart on
            // it.
            this.cartobj = cartobj;
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_slide_out_bottom);
        }

        public void callLogin(BaseProductDetailFragment pdp, HelperMethods.AccessMode mode)
        {
            this.pdp = pdp;
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(intent, FDConstants.START_LOGINACTIVITY_FROM_PDP);
            OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.abc_slide_out_bottom);
        }

        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only Ok results are handled; any other result code, or an unlisted request code,
            // does nothing beyond the base call.
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_PDP && resultCode == Result.Ok)
            {
                try
                {
                    // Runs this class's own back handling, described above OnBackPressed, before
                    // the add-to-cart is resumed.
                    OnBackPressed();

                    // pdpObj wins when both are set, and neither field is cleared afterward, so a
                    // later Ok result for this request code resumes the same stored object again.
                    if (pdpObj != null) pdpObj.AddToCartClick(true);
                    else if (pdp != null) await pdp.UpdateAddToCart(true);
                    
                }
                catch (Exception ex)
                {
                    // Failures are written to the console and swallowed, so they do not propagate
                    // out of this async void handler.
                    Console.WriteLine(ex);
                }
            }
            else if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP && resultCode == Result.Ok)
            {
                try
                {
                    OnBackPressed();
                    // Does nothing when no add-to-cart object was stored.
                    cartobj?.UpdateAddToCart(true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
            else if(requestCode == HelperMethods.Request_Code_Login_From_AddToCart && resultCode == Result.Ok)
            {
                try
                {
                    if(buttonParams != null)
                    {
                        // Calls the base back press directly, skipping this class's
                        // address-locator and alert checks, before showing the add-to-cart
                        // animation with the stored parameters.
                        base.OnBackPressed();
                        FormsHelper.ShowAddToCart(buttonParams);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }

            }
        }

        public void CallLoginFromAddToCart(SharedForms.Models.AnimationButtonParams buttonParams, HelperMethods.AccessMode mode)
        {
            // Only records the parameters; no login is started here, so they are used only if a
            // result with Request_Code_Login_From_AddToCart reaches OnActivityResult.
            this.buttonParams = buttonParams;
        }
    }
}
