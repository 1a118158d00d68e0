/*
 * Shows a timeslot reservation page built from a pending-order response passed in as JSON. It also
 * lets a hosted order-history fragment start modifying an order. OnCreate sets the shared
 * isPendingOrdersOpen flag to true and OnDestroy clears it. OnOrderModify asks OrderService to
 * modify an order and, if the app is in the foreground and this screen is open, switches the Forms
 * UI to the Bag tab. OnActivityResult refreshes the reservation page after a timeslot reservation
 * and passes a WISMO result back to its caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using SharedForms.Views.Home;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace EvdeRio
{
    [Activity(Label = "Pending Orders", Theme = "@style/Theme.Dialog.Medium", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class PendingOrdersActivity : BaseActivity, OrderHistoryFragment.OnModifyOrderListener
    {
        /// <summary>
        /// Created in OnCreate. OnOrderModify checks its token after the network call returns.
        /// </summary>
        CancellationTokenSource cts;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);

            AndroidX.AppCompat.Widget.Toolbar toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            ImageView ivLogo = toolbar?.FindViewById<ImageView>(Resource.Id.tvtoolbar_Title);
            // The toolbar shows the logo image in place of a text title.
            ivLogo.SetImageResource(Resource.Drawable.icon_logo_170);
            ivLogo.ContentDescription = "EvdeRio";
            ivLogo.Visibility = ViewStates.Visible;

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            HelperMethods.PutSharedBooleanData("isPendingOrdersOpen", true, this);

            cts = new CancellationTokenSource();

            string orderPendingResponse = Intent.GetStringExtra("orderPendingResponse");
            var response = JsonHelper.Deserialize<OrderPendingResponse>(orderPendingResponse);
            // A null response leaves the container empty.
            if (!IsFinishing && response!= null)
            {
                Fragment fragment = new TimeslotReservationPage(response).CreateSupportFragment(this);
                SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.fragment_container, fragment)
                        .Commit();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;
        }

        protected override void OnDestroy()
        {
            // Clears the flag set in OnCreate when the activity is destroyed.
            HelperMethods.PutSharedBooleanData("isPendingOrdersOpen", false, this);
            base.OnDestroy();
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
        }

        /// <summary>
        /// Order-history callback. Because it is async void, no caller can observe a failure, so
        /// every exception is caught inside and only logged.
        /// </summary>
        public async void OnOrderModify(long orderNumber, int containerId = 0, bool modifyWithCheckoutPage = false)
        {
            // The spinner is shown before the network call and hidden on every path: normal
            // completion, an error response, and each catch.
            IProgressSpinnerHandle handle = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                var fdResponse = await OrderService.Instance.OrderModify(orderNumber);
                // On an error response nothing happens except hiding the spinner.
                if (!fdResponse.HasErrors)
                {
                    // The await may resume after the user has left, so the tab switch happens only
                    // for a foreground app and an open screen. The modify counter is refreshed
                    // either way.
                    if (BaseActivity.isAppInForeGround && !IsFinishing)
                    {
                        // If cts was cancelled during the await, this throws
                        // OperationCanceledException and skips the tab switch and the counter
                        // update.
                        cts?.Token.ThrowIfCancellationRequested();
                       
                        FormsHelper.SwitchToTab(GlobalTabSection.Bag, null);
                    }
                    UpdateModifyCounter(false);
                }
                handle.HideSpinner();
            }
            catch(OperationCanceledException e)
            {
                handle.HideSpinner();
                Console.WriteLine(e.Message);
            }
            catch (ObjectDisposedException e)
            {
                handle.HideSpinner();
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                handle.HideSpinner();
                Console.WriteLine(e.Message);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if(requestCode == FDConstants.TIMESLOT_RESERVATION && resultCode == Result.Ok)
            {
                // Static callback. Nothing happens if it is null.
                TimeslotReservationPage.RefreshPage?.Invoke();
            }
            else if (requestCode == FDConstants.START_WISMO_ACTIVITY && resultCode == Result.Ok)
            {
                // The WISMO result data is handed up to the caller and this screen closes.
                SetResult(Result.Ok, data);
                Finish();
            }
        }
    }
}
