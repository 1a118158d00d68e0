/*
 * Hosts the shared Forms help page inside a native activity with an up-enabled toolbar titled
 * HELP. On create and on every resume it points the shared current activity, progress spinner and
 * alert container at this screen and initialises the popup plugin when the isRgPopupOpen flag is
 * false. Shared boolean flags mark help as open and the product detail screen as closed, and the
 * help flag is cleared on destroy.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Xamarin.Forms.Platform.Android;
using Talvador.Droid.Shared;
using Rg.Plugins.Popup.Extensions;
using Android.Net;
using Android.Content;
using Xamarin.Forms;
using Android.Views;
using Android.Widget;

namespace EvdeRio
{
    [Activity(Label = "Help", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = Android.Content.PM.ScreenOrientation.Behind, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class HelpActivity : BaseActivity
    {
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        SharedForms.Views.HelpPage helpPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The isTablet resource picks the mode: tablets follow the user's orientation choice,
            // all other devices stay in portrait.
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? Android.Content.PM.ScreenOrientation.FullUser : Android.Content.PM.ScreenOrientation.Portrait;
            if(Device.Idiom == TargetIdiom.Tablet)
            {
                // On a Forms tablet idiom the window resizes around the soft keyboard instead of
                // being covered by it.
                Window.SetSoftInputMode(SoftInput.AdjustResize);
            }
            SetContentView(Resource.Layout.fd_plp_pdp_container);

            toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = "HELP";

            // Initialisation is skipped while the isRgPopupOpen shared flag is true.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) Rg.Plugins.Popup.Popup.Init(this);
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner_PLP_PDP);
            AlertHelperAndroid.AlertContainerId = Resource.Id.alert_container_pdp;

            // Marks the help screen as open and the product detail screen as closed for code that
            // reads these shared values.
            HelperMethods.PutSharedBooleanData("isHelpOpen", true, this);
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            helpPage = new SharedForms.Views.HelpPage();
            
            // The page is only attached when the activity is not already finishing.
            if (!IsFinishing)
            {
                SupportFragmentManager.BeginTransaction()
                                      .Replace(Resource.Id.fd_overlay, helpPage.CreateSupportFragment(this))
                                      .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Repeated on each resume so the shared helpers point back at this screen after
            // another activity has claimed them, as ProductDetailActivity also does in its
            // OnResume.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner_PLP_PDP);
            AlertHelperAndroid.AlertContainerId = Resource.Id.alert_container_pdp;

            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) Rg.Plugins.Popup.Popup.Init(this);

            helpPage?.SetupLiveChatIcon();
        }

        protected override void OnDestroy()
        {
            HelperMethods.PutSharedBooleanData("isHelpOpen", false, this);
            base.OnDestroy();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar's up arrow goes through OnBackPressed, so it gets the same slide-out
            // transition as the hardware back key.
            if (item.ItemId == Android.Resource.Id.Home) OnBackPressed();
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Called after the back press so the slide toward the top replaces the default exit
            // transition.
            OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_top);
        }
    }
}
