/*
 * Hosts a Forms page as a support fragment in a dialog-themed activity and sends the user to login
 * when that page asks for it. OnCreate sets up the toolbar, points static helpers at this activity
 * and its spinner view, and shows whatever page the static ATPPage field holds. OnLoginBtnClicked
 * keeps the pending cart item and starts LoginActivity for a result. On a successful login,
 * OnActivityResult closes this screen and then retries that item's add-to-cart.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Views;
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace EvdeRio
{
    [Activity(Label = "Item Alert", Theme = "@style/Theme.Dialog.Large", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class ATPActivity : BaseActivity, IOnLoginBtnClicked
    {
        /// <summary>
        /// Cart item waiting on login. OnLoginBtnClicked sets it and OnActivityResult replays it;
        /// it stays null if no login was requested from here.
        /// </summary>
        AddToCartProduct cartobj;

        /// <summary>
        /// Page that OnCreate turns into the fragment, so it has to be assigned before this
        /// activity is started.
        /// </summary>
        public static ATPPage ATPPage;
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Tablets may rotate freely, while phones are held in portrait.
            RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? ScreenOrientation.FullUser : ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.activity_common_forms);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);

            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            // Skips the fragment commit when the activity is already closing.
            if (!IsFinishing) {
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragmentContainer, ATPPage.CreateSupportFragment(this))
                    .Commit();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Other activities write these same static slots, so they are set again each time this
            // screen comes back to the front.
            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progressBar);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // The toolbar's up arrow acts as the back button, and the base handling still runs
                // afterwards.
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }


        public void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode)
        {
            // Stored before login starts so the result handler can retry this item.
            this.cartobj = cartobj;
            var loginIntent = new Intent(this, typeof(LoginActivity));
            // The access mode goes into the Intent as a JSON string extra.
            loginIntent.PutExtra("mode", JsonHelper.Serialize(mode));
            StartActivityForResult(loginIntent, FDConstants.START_LOGINACTIVITY_FROM_SHOP);
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only a successful login for this request code counts. If login is cancelled, the
            // stored cart item is never sent.
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_SHOP && resultCode == Result.Ok)
            {
                try
                {
                    // The screen is dismissed first, then the add-to-cart is retried with true. An
                    // exception from either step is written to the console and swallowed.
                    OnBackPressed();
                    if (cartobj != null)
                    {
                        cartobj.UpdateAddToCart(true);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }
    }
}
