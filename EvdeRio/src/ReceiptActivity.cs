/*
 * Shows the receipt for one order in a dialog-themed activity. The caller passes the order detail
 * as a JSON extra. Its status decides whether the receipt page offers order options, and its order
 * number goes to the page. OnResume points the static spinner, alert container and
 * current-activity helpers at this screen.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    [Activity(Label = "Receipt", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ReceiptActivity : BaseActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = "RECEIPT";

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            string orderDetailString = Intent.GetStringExtra("orderDetail");
            // orderDetail is used below without a null check, so the "orderDetail" extra is
            // required.
            var orderDetail = JsonHelper.Deserialize<OrderDetail>(orderDetailString);
            string orderString = Intent.GetStringExtra("order");
            var order = JsonHelper.Deserialize<Order>(orderString);
            var fromHolder = Intent.GetBooleanExtra("fromHolder", false);
            var isOrderConfirmation = Intent.GetBooleanExtra("isOrderConfirmation", false);
            var isCallFromForms = Intent.GetBooleanExtra("isCallFromForms", false);
            var showLogoAfterDismiss = Intent.GetBooleanExtra("showLogoAfterDismiss", false);
            var toolbarTitleAfterDismiss = Intent.GetStringExtra("toolbarTitleAfterDismiss");

            // Options show only for statuses other than the five listed, compared as exact,
            // case-sensitive strings. For example, "Delivered" gives false, but "delivered" gives
            // true.
            bool showOptions = (orderDetail.Status != "Canceled" && orderDetail.Status != "Delivered" && orderDetail.Status != "En-route" &&
            orderDetail.Status != "In process" && orderDetail.Status != "Pending Cancellation" );

            if (!IsFinishing) {
                // The page receives only the order number and the options flag.
                var fragment = new OrderReceiptPage(orderDetail.OrderNumber, showOptions).CreateSupportFragment(this);
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment)
                        .Commit();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
            // The static helpers are set only on resume, which always follows OnCreate.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if(item.ItemId == Android.Resource.Id.Home)
            {
                // The up arrow acts as the back button before the base handling runs.
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
