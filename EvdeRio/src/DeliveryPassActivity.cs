/*
 * Opens one of several delivery-pass screens, chosen by a DeliveryPassType passed as a JSON extra.
 * It closes itself when a downstream success or checkout reports back. OnCreate maps the type to a
 * Forms page turned into a support fragment; a type with no matching case leaves the container
 * empty. OnResume sets the static helpers, starts the popup plugin and refreshes the modify
 * counter. On a delivery-pass success result the activity finishes. On a checkout result it also
 * hands the returned Intent back to its own caller.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Rg.Plugins.Popup;
using SharedForms.Models.Enums;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace EvdeRio
{
    [Activity(Label = "DELIVERYPASS", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class DeliveryPassActivity : BaseActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = "DELIVERYPASS";

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            string dpTypeString = Intent.GetStringExtra("dpType");
            var dpType  = JsonHelper.Deserialize<DeliveryPassType>(dpTypeString);

            // Defaults to false when the extra is absent. Only the plans page takes it.
            var fromGetFreeDelivery = Intent.GetBooleanExtra("fromGetFreeDelivery", false);
            Fragment fragment = null;
           
            // Example: DPPlans with fromGetFreeDelivery true builds DeliveryPassPlansPage(true).
            // Any enum value without a case falls through with fragment still null.
            switch (dpType)
            {
                case DeliveryPassType.DPFreeTrial:
                    fragment = new DeliveryPassFreeTrial().CreateSupportFragment(this);
                    break;
                case DeliveryPassType.DPFreeTrialSuccess:
                    fragment = new DeliveryPassFreeTrialSuccess().CreateSupportFragment(this);
                    break;
                case DeliveryPassType.DPPlans:
                    fragment = new DeliveryPassPlansPage(fromGetFreeDelivery).CreateSupportFragment(this);
                    break;
                case DeliveryPassType.DPSettings:
                    fragment = new DeliveryPassSettingsPage().CreateSupportFragment(this);
                    break;
                case DeliveryPassType.DPFreeTrialOpted:
                    fragment = new DPFreeTrialOptedPage().CreateSupportFragment(this);
                    break;
            }
            // The null check covers unmatched types, which show nothing in the container.
            if (!IsFinishing && fragment!= null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();

            // The static helpers are set only here, not in OnCreate. OnResume always follows
            // OnCreate, so they are in place before the user can interact.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;

            // The popup plugin is started only while the shared isRgPopupOpen flag is false.
            if(!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) {
                Popup.Init(this);
            }

            // The inherited modify counter is refreshed each time the screen returns to the front.
            UpdateModifyCounter(false);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if(item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Replaces the default exit transition with a slide to the right. It comes after
            // base.OnBackPressed, which starts the finish.
            OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A success reported by another screen ends this one too. IsFinishing keeps it from
            // finishing twice.
            if(requestCode == FDConstants.DELIVERY_PASS_SUCCESS && resultCode == Result.Ok)
            {
                if (!IsFinishing)
                {
                    Finish();
                    OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
                }
            }
            else if (requestCode == FDConstants.START_CHECKOUTACTIVITY && resultCode == Result.Ok)
            {
                if (!IsFinishing)
                {
                    // The checkout's result data is passed on unchanged, so whatever opened this
                    // activity receives it.
                    SetResult(Result.Ok, data);
                    Finish();
                    OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
                }
            }
        }
    }
}
