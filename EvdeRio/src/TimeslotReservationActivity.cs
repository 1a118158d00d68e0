/*
 * Picks and shows one of several delivery-time pages, based on Intent extras and on shared order
 * and express state. When isReservationConfirmed is set, the theme is switched before
 * base.OnCreate and a confirmation page goes into fragment_container1. Otherwise the page goes
 * into fragment_container. In modify mode, the express flag of the order being modified chooses
 * between the express and standard pages. Outside modify mode, ExpressService's context flag
 * decides. A result from the confirmed-reservation request closes this screen with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using SharedForms.Views;
using System;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using BELLERIA.Data;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Rg.Plugins.Popup;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace EvdeRio
{
    [Activity(Label = "Timeslot Reservation", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class TimeslotReservationActivity : BaseActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Read before base.OnCreate because SetTheme must be called before the window and
            // views are created to take effect.
            var isReservationConfirmed = Intent.GetBooleanExtra("isReservationConfirmed", false);
            if (isReservationConfirmed)
            {
                SetTheme(Resource.Style.AppThemeDialogMedium);
            }
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);

            if(!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) {
                // The popup plugin is started only while the shared isRgPopupOpen flag is false.
                Popup.Init(this);
            }

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetTitle(Resource.String.title_delivery_time);

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;


            var isNewReservation = Intent.GetBooleanExtra("isNewReservation", false);
            string reservationEndTimeString = Intent.GetStringExtra("endTime");
            // The end time and isNewReservation are passed JSON-encoded; only the confirmation
            // page uses them.
            var reservationEndTime = JsonHelper.Deserialize<DateTime>(reservationEndTimeString);
            string addressIDString =  Intent.GetStringExtra("addressId");
            // Nullable address id. Express pages get it as a string and standard pages as long?.
            // For example, 42 becomes "42", while null stays null for both.
            var addressId = JsonHelper.Deserialize<long?>(addressIDString);
            var isActivity = Intent.GetBooleanExtra("isActivity", false);
            var isFromChefTableBenefit = Intent.GetBooleanExtra("isFromChefTableBenefit", false);
            var source = Intent.GetStringExtra("source");

            Fragment fragment;
            int containerId;

            // The order of checks sets precedence: confirmation first, then modify mode, then
            // express context, then the standard page.
            if (isReservationConfirmed)
            {
                fragment = new ReservationConfirmationPage() { IsNewReservation = isNewReservation, ReservationEndTime = reservationEndTime }.CreateSupportFragment(this);
                // The confirmation page uses a different container from the other three branches.
                containerId = Resource.Id.fragment_container1;
            }
            else if(OrderService.Instance.InModifyMode)
            {
                // The order being modified is found in the cached order history by
                // CurrentModifyingOrderId. Its ExpressOrder flag picks the express or standard
                // page.
                if (OrderService.Instance.orderHistoryCache.Orders.Find(o => o.Id == OrderService.Instance.CurrentModifyingOrderId).ExpressOrder)
                {
                    fragment = new ExpressDeliveryTimePage(isActivity, source, (addressId!=null ? addressId.ToString() : null)).CreateSupportFragment(this);
                }
                else { 
                fragment = new DeliveryTimePage(isActivity, source, addressId).CreateSupportFragment(this);
                }
                containerId = Resource.Id.fragment_container;
            }
            else if(ExpressService.Instance.ExpressContextEnabled)
            {
                // Outside modify mode, an enabled express context always gets the express page.
                fragment = new ExpressDeliveryTimePage(isActivity, source, (addressId != null ? addressId.ToString() : null)).CreateSupportFragment(this);
                containerId = Resource.Id.fragment_container;
            }
            else
            {
                fragment = new DeliveryTimePage(isActivity, source, addressId).CreateSupportFragment(this);
                containerId = Resource.Id.fragment_container;
            }
            if (!IsFinishing) {
                SupportFragmentManager.BeginTransaction()
                    .Replace(containerId, fragment)
                    .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Set again on resume because other activities overwrite these static slots.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;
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
            // Replaces the default exit transition with a slide to the right.
            OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The result code is not checked here, so any return from this request, including a
            // cancel, ends this screen and reports Result.Ok to its caller.
            if(requestCode == FDConstants.TIMESLOT_RESERVATION_CONFIRMED)
            {
                SetResult(Result.Ok);
                Finish();
                OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
            }
        }
    }
}
