/*
 * Shows a credit-request issue-report page for one order in a dialog-themed activity. The caller
 * passes the selected order and its order-details response as JSON string extras. OnCreate
 * deserializes both and builds the page from the order and the response's order lines. OnCreate
 * and OnResume both point static helpers (current activity, spinner view, alert container) at this
 * screen. Both also start the popup plugin unless the shared isRgPopupOpen flag is set.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Views.CreditRequest;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace EvdeRio
{
    [Activity(Label = "Credit Request", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class CreditRequestActivity : BaseActivity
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
            // The title is fixed text here, not taken from the page.
            SupportActionBar.Title = "Credit Request";

            // Popup.Init runs only while the shared isRgPopupOpen flag reads false. OnResume
            // repeats the check so a return to this screen can initialize it again.
            if(!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) {
                Popup.Init(this);
            }

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            // Alerts are attached to this layout's root view.
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            string selectedOrder = Intent.GetStringExtra("selectedOrder");
            SelfCreditOrder selectedSelfCreditOrder = JsonHelper.Deserialize<SelfCreditOrder>(selectedOrder);

            string selfCreditGetOrderDetailsResponse = Intent.GetStringExtra("detailsResponse");
            // detailsResponse is dereferenced for OrderLines on the next line, so the caller must
            // supply the "detailsResponse" extra.
            SelfCreditGetOrderDetailsResponse detailsResponse = JsonHelper.Deserialize<SelfCreditGetOrderDetailsResponse>(selfCreditGetOrderDetailsResponse);

            // The page gets the order and only the line list from the details response.
            Fragment fragment = new CreditRequestIssueReportPage(selectedSelfCreditOrder, detailsResponse.OrderLines).CreateSupportFragment(this);

            if (!IsFinishing) {
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Set again on resume because other activities overwrite these static slots while this
            // one is paused.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
            AlertHelperAndroid.AlertContainerId = Resource.Id.rootView;

            // Same guard as in OnCreate, checked again on each return to the screen.
            if(!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this)) {
                Popup.Init(this);
            } 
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
        }
    }
}
