/*
 * Shows the confirmation screen after an order is placed or changed, or the Delivery Pass
 * confirmation when the cart held only a Delivery Pass. The order arrives as a serialized
 * "orderDetail" extra and is kept so it can be used later. Modify requests and the result of the
 * order-tracking activity end in this activity finishing, with a result for the caller. After a
 * granted permission request, the order's delivery timeslot is turned into a calendar event.
 */
using System;
using System.Threading;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Google.Android.Material.ProgressIndicator;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    [Activity(Label = "", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class OrderCompleteActivity : BaseActivity, OrderHistoryFragment.OnModifyOrderListener
    {
        /// <summary>
        /// Created in OnCreate and checked in OnOrderModify before the activity finishes with a
        /// result.
        /// </summary>
        CancellationTokenSource cts;
        OrderDetail orderDetail;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ?
                                            ScreenOrientation.FullUser :
                                            ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.Toolbar_fragment);
            var toolbar = this.FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);
            
            cts = new CancellationTokenSource();

            // Kept in a field because OnRequestPermissionsResult reads its timeslot later.
            orderDetail = Intent.GetStringExtra("orderDetail").Deserialize<OrderDetail>();
            var orderType = Intent.GetStringExtra("orderType");

            AndroidX.Fragment.App.Fragment fragment;
            // A cart that holds only a Delivery Pass gets its own confirmation, and the service
            // flag is cleared so later carts are not treated as Delivery Pass carts.
            if (orderDetail != null && orderDetail.CartDetail != null && orderDetail.CartDetail.DeliveryPassCartOnly)
            {
                fragment = new DeliveryPassConfirmationPage().CreateSupportFragment(this);
                toolbar.Title = "DELIVERYPASS";
                CartService.Instance.IsDeliveryPassCart = false;
            }
            else
            {
                // An orderType of "Modify" switches the completion page and the title to the
                // changed-order wording; any other value, including null, counts as a new order.
                fragment = new OrderCompletionPage(orderDetail, orderType == "Modify").CreateSupportFragment(this);
                toolbar.Title = orderType == "Modify" ? "ORDER CHANGED" : "ORDER CONFIRMED";
            }


            // The fragment is placed only if the activity is not already finishing.
            if (!IsFinishing)
            {
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment)
                    .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The shared activity and spinner hooks are pointed back at this screen each time it
            // returns to the front.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = this.FindViewById<LinearLayout>(Resource.Id.progressSpinner);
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
            OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Ok passes the tracking screen's data back to the caller; Canceled closes without
            // setting a result; other result codes leave this screen open.
            if (requestCode == FDConstants.START_WISMO_ACTIVITY)
            {
                if (resultCode == Result.Ok)
                {
                    SetResult(Result.Ok, data);
                    Finish();
                    OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
                }
                else if (resultCode == Result.Canceled)
                {
                    Finish();
                    OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
                }
            }
        }

        /// <summary>
        /// On a successful modify call, while in the foreground and not finishing, this finishes
        /// with Ok and a "modifyWithCheckoutPage" extra so the caller can choose the next screen.
        /// Each path hides the spinner.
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
                        cts.Token.ThrowIfCancellationRequested();
                        Intent returnIntent = new Intent();
                        returnIntent.PutExtra("modifyWithCheckoutPage", modifyWithCheckoutPage);
                        SetResult(Result.Ok, returnIntent);
                        Finish();
                        OverridePendingTransition(Resource.Animation.pop_up_show, Resource.Animation.pop_up_hide);
                    }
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

        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Only request code 115 is handled here; every other code goes straight to the base
            // call.
            if (requestCode == 115)
            {
                var allgranted = true;
                foreach (var item in grantResults)
                {
                    // Every result must be Granted. An empty grantResults array leaves allgranted
                    // true.
                    allgranted = allgranted && item == Android.Content.PM.Permission.Granted;
                }

                if (allgranted)
                {
                    // Without a timeslot id no event is made; a null slot from the service also
                    // skips it.
                    if (orderDetail.CartDetail.TimeslotId.HasValue)
                    {
                        var slot = await TimeSlotService.Instance.GetTimeslotForId(orderDetail.CartDetail.TimeslotId);
                        if (slot != null)
                        {
                            FormsHelper.CreateCalenderEvent("EvdeRio Delivery", slot.Start, slot.End);
                        }
                    }
                }
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
