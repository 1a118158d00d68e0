/*
 * Shows one home section's product page inside a dialog-styled activity. It reads a HomeDetail
 * from the "homeDetail" JSON extra, builds a Xamarin.Forms HomeSectionPage and places it as a
 * support fragment under the toolbar. Back handling first closes a group-scale detail shown in the
 * PDP container, then pops the fragment back stack. Login flows started from add-to-cart return
 * here through OnActivityResult, which resumes them using the AddToCartProduct or button
 * parameters saved when login was requested.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador;
using Talvador.Core;
using Talvador.Droid;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Xamarin.Forms.Platform.Android;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using SharedForms.Views.Home;
using static Android.OS.Build;
using AndroidX.AppCompat.Widget;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Com.Boldchat.Sdk;
using DSoft.Messaging;

namespace EvdeRio
{
    /// <summary>
    /// Because of ConfigChanges, orientation and screen-size changes call OnConfigurationChanged
    /// instead of recreating the activity.
    /// </summary>
    [Activity(Label = "Products List", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges =  Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class FDRProductListActivity : BaseActivity, AndroidX.Fragment.App.FragmentManager.IOnBackStackChangedListener, IOnLoginBtnClicked, FormsHelperAndroid.ICallLoginFromAddToCart
    {
        HomeDetail homeDetail;
        AddToCartProduct cartobj;
        private AnimationButtonParams buttonParams;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        ImageView toolbarLogo;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;
            SetContentView(Resource.Layout.pdr_product_list_activity);
            toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            toolbarLogo = toolbar.FindViewById<ImageView>(Resource.Id.title_logo);
            toolbarLogo.SetImageResource(Resource.Drawable.evderio_logo_transparent);
            toolbarLogo.ContentDescription = "EvdeRio";
            toolbarLogo.Visibility = ViewStates.Visible;

            RegisterActivity.CurrentActivity = this;
            // Alert fragments, such as the group-scale detail the product cards open, go into this
            // container, and OnBackPressed checks it.
            AlertHelperAndroid.AlertContainerId = Resource.Id.productListPDPFragmentContainer;
            HelperMethods.PutSharedBooleanData("isPDPOpen", false,this);
            ProgressHelperAndroid.ProgressSpinner = (LinearLayout)FindViewById(Resource.Id.progress_spinner);

            var homeObj = Intent.GetStringExtra("homeDetail");
            // If this yields null, LoadHomeSectionProductsFragment does nothing and the container
            // stays empty.
            homeDetail = JsonHelper.Deserialize<HomeDetail>(homeObj);

            LoadHomeSectionProductsFragment();

            SupportFragmentManager.AddOnBackStackChangedListener(this);
        }

        void LoadHomeSectionProductsFragment()
        {
            if (homeDetail != null && !this.IsFinishing)
            {
                // The page name is the hero subtitle when present, otherwise the hero title, and
                // "Home Section Page" if both are null.
                string pageName = homeDetail?.SectionContainer?.HeroSubtitle == null ? homeDetail?.SectionContainer?.HeroTitle : homeDetail?.SectionContainer?.HeroSubtitle;
                if (pageName == null)
                {
                    pageName = "Home Section Page";
                }

                AnalyticsService.PageView(pageName, "Home Section Products");
                var homeSection = new HomeSectionPage(homeDetail);

                var screen = homeSection.CreateSupportFragment(this);

                // Replace swaps out any page already in the container, so calling this again after
                // rotation does not stack copies.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.pdr_product_list_fragment_container, screen).Commit();
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // On tablets the page is rebuilt so it lays out for the new size; phones are locked to
            // portrait in OnCreate.
            if(Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                LoadHomeSectionProductsFragment();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            
            RegisterActivity.CurrentActivity = this;
            // Popup.Init is skipped while the stored flag says a popup is open.
            if(HelperMethods.GetSharedBooleanData("isRgPopupOpen",this) == false)
            {
                Popup.Init(this);
            }

            ProgressHelperAndroid.ProgressSpinner = (LinearLayout)FindViewById(Resource.Id.progress_spinner);
            UpdateModifyCounter(false);

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {

                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // A group-scale detail in the PDP container is closed first, without leaving the
            // activity or popping the back stack.
            var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.productListPDPFragmentContainer);
            if (fragment != null && fragment.GetType() == typeof(ProductDetailGroupScaleFragment))
            {
                AlertHelperAndroid.RemoveAlertFragment(fragment);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            else
            {
                // With one entry left, this back press returns to the section page, so the logo is
                // restored and the page view is logged again.
                if (SupportFragmentManager.BackStackEntryCount == 1)
                {
                    toolbarLogo.Visibility = ViewStates.Visible;
                    AnalyticsService.PageView(homeDetail?.SectionContainer?.HeroSubtitle != null ? homeDetail?.SectionContainer?.HeroSubtitle : homeDetail?.SectionContainer?.HeroTitle, "Home Section Products");
                }
                base.OnBackPressed();
                OverridePendingTransition(Resource.Animation.pull_to_left_back_in, Resource.Animation.push_to_right_back_out);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP && resultCode == Android.App.Result.Ok)
            {
                try
                {
                    // This runs the override above, closing an open group-scale detail or popping
                    // one step, before the saved cart object refreshes.
                    OnBackPressed();
                    if (cartobj != null) { cartobj.UpdateAddToCart(true); }
                }
                catch (Exception ex) { System.Console.WriteLine(ex); }
            }
            else if (requestCode == HelperMethods.Request_Code_Login_From_AddToCart && resultCode == Android.App.Result.Ok)
            {
                try
                {
                    if (buttonParams != null)
                    {
                        // base.OnBackPressed skips the group-scale check in the override before
                        // the add-to-cart dialog is shown again with the saved parameters.
                        base.OnBackPressed();
                        FormsHelper.ShowAddToCart(buttonParams);
                    }
                }
                catch (Exception ex) { System.Console.WriteLine(ex); }
            }
        }

        public void OnBackStackChanged()
        {
            // Hiding the logo is left to other code; here it is only restored when the stack
            // empties.
            if (SupportFragmentManager.BackStackEntryCount > 0)
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            else
                toolbarLogo.Visibility = ViewStates.Visible;
        }

        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Kept so OnActivityResult can refresh this add-to-cart control after a successful
            // login.
            this.cartobj = cartobj;
            Intent loginToCheckoutIntent = new Intent(this, typeof(LoginActivity));
            loginToCheckoutIntent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(loginToCheckoutIntent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }

        public void CallLoginFromAddToCart(AnimationButtonParams buttonParams, HelperMethods.AccessMode mode)
        {
            // Only stores the parameters; the matching result branch in OnActivityResult uses
            // them.
            this.buttonParams = buttonParams;
        }
    }
}
