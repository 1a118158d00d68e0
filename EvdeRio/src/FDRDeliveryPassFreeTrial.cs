/*
 * Shows the free-trial offer for the delivery pass and handles the three choices on it. Start
 * trial checks the login state: a signed-in user is opted in through AccountService, and anyone
 * else is sent to LoginActivity. After a successful opt-in the pass info is reloaded, the success
 * screen opens and the cart refresh callback fires. An opt-in failure shows an overlay popup; any
 * other error swaps in an error fragment on the back stack. "No thanks" closes the host activity,
 * and the terms link opens a web popup.
 */
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using BELLERIA.Data;
using System;
using SharedForms.Views;
using SharedForms.Models.Enums;
using Talvador.Core;
using Talvador.Droid.Shared;
using static SharedForms.Views.Cart.CartPage;
using Rg.Plugins.Popup.Services;

namespace EvdeRio
{
    public class FDRDeliveryPassFreeTrial : Fragment
    {
        private TextView btnTerms;
        private TextView btnNoThanks;
        private TextView btnStartTrial;
        private TextView btnNoCommitment;
        private TextView btnSignIn;

        public static bool ShowOfferBeforeCheckout;

        public FDRDeliveryPassFreeTrial()
        {

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fdr_free_delivery_pass, container, false);
            btnTerms = view.FindViewById<TextView>(Resource.Id.btn_terms);
            btnNoThanks = view.FindViewById<TextView>(Resource.Id.btn_no);
            btnStartTrial = view.FindViewById<TextView>(Resource.Id.btn_start_trial);
            var tvTitle = view.FindViewById<TextView>(Resource.Id.tv_title);
            var tvTryFreeDeliveryPrice2 = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_price_2);
            var tvTryFreeDeliveryPrice3 = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_price_3);
            var tvTryFreeDeliveryPrice4 = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_price_4);
            var tvTryFreeDeliveryPrice5 = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_price_5);
            var tvTryFreeDeliveryNoplaceToShop = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_noplace_to_shop);
            var tvTryFreeDeliveryNoplaceToShop2 = view.FindViewById<TextView>(Resource.Id.tv_try_free_delivery_noplace_to_shop_02);

            tvTitle.Typeface = FontHelper.PrimaryTypeface;
            tvTryFreeDeliveryPrice2.Typeface = FontHelper.PrimaryTypeface;
            tvTryFreeDeliveryPrice3.Typeface = FontHelper.PrimaryTypeface;
            tvTryFreeDeliveryPrice4.Typeface = FontHelper.PrimaryTypeface;
            tvTryFreeDeliveryPrice5.Typeface = FontHelper.PrimaryTypeface;
            tvTryFreeDeliveryNoplaceToShop.Typeface = FontHelper.SecondaryTypeface;
            tvTryFreeDeliveryNoplaceToShop2.Typeface = FontHelper.SecondaryTypeface;
            btnTerms.Typeface = FontHelper.SecondaryTypeface;
            btnNoThanks.Typeface = FontHelper.SecondaryTypeface;
            btnStartTrial.Typeface = FontHelper.VERDANA_BOLD;
            btnTerms.Click += BtnTerms_Click;
            btnNoThanks.Click += BtnNoThanks_Click;
            // The start button goes through StartFreeDeliveryClicked, which decides between opting
            // in and signing in.
            btnStartTrial.Click += StartFreeDeliveryClicked;

            return view;
        }

        /// <summary>
        /// Opens the login screen with two extras marking the delivery pass origin. The finishing
        /// check avoids starting an activity from a host that is already closing.
        /// </summary>
        private void BtnSignIn_Click(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                Intent intent = new Intent(Activity, typeof(LoginActivity));
                intent.PutExtra("isFromDeliveryPass", true);
                intent.PutExtra("waitForInitialization", true);
                StartActivity(intent);
                Activity.OverridePendingTransition(Resource.Animation.Enter, Resource.Animation.Exit);
            }
        }

        private void StartFreeDeliveryClicked(object sender, EventArgs e)
        {
            // Login state is read at click time, so signing in and coming back lets the next tap
            // go straight to the opt-in.
            if (AccountService.Instance.IsLoggedIn)
            {
                BtnStartTrial_Click(sender, e);
            }
            else
            {
                BtnSignIn_Click(sender, e);
            }
        }

        /// <summary>
        /// Async event handler that opts the user into the trial and then routes to the success
        /// screen, an overlay or an error fragment, depending on the response.
        /// </summary>
        private async void BtnStartTrial_Click(object sender, EventArgs e)
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var response = await AccountService.Instance.SetDeliveryPassFreeTrial();
            // The spinner is hidden before any branch runs, so neither the overlay nor the error
            // fragment appears underneath it.
            spinner.HideSpinner();

            // A response with no errors and a status other than SUCCESS falls through both
            // branches and changes nothing on screen.
            if (!response.HasErrors)
            {
                if (response.Status == ResponseStatus.SUCCESS)
                {
                    spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    // Reloads all delivery pass data before the success screen opens.
                    var isSuccess = await AccountService.Instance.GetDeliveryPassInfoAll();
                    spinner.HideSpinner();
                    if (Activity != null && !Activity.IsFinishing)
                    {
                        Intent intentDP = new Intent(Activity, typeof(DeliveryPassActivity));
                        // The pass type travels as a JSON string under the "dpType" key.
                        intentDP.PutExtra("dpType", JsonHelper.Serialize(DeliveryPassType.DPFreeTrialSuccess));
                        // Started from the activity, not the fragment, so the
                        // DELIVERY_PASS_SUCCESS result is delivered to the host activity's
                        // OnActivityResult.
                        Activity.StartActivityForResult(intentDP, FDConstants.DELIVERY_PASS_SUCCESS);
                        Activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                    }

                    // RefreshCart comes from the static CartPage import; the null-conditional call
                    // does nothing when no handler is attached. It runs even if the activity was
                    // finishing and no success screen opened.
                    RefreshCart?.Invoke(true);
                }
            }
            else
            {
                // Only this error key leads to the overlay; every other error falls to the
                // fragment branch below.
                if (response.Errors.ContainsKey("DPFREETRIAL_OPTIN_FAILED"))
                {
                    var currentEligibilityOverlay = new DPTrialAlreadySignedUpOverlay();
                    await PopupNavigation.Instance.PushAsync(currentEligibilityOverlay, true);
                }
                else if (Activity != null && !Activity.IsFinishing && IsAdded)
                {
                    FDRFreeDlvPassErrorFragment frag = new FDRFreeDlvPassErrorFragment();

                    // Replaces the content_layout container and records the change under
                    // "FreeDeliveryPass", so Back returns to this offer.
                    Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.fadein, Resource.Animation.fade_out, Resource.Animation.close, Resource.Animation.close).Replace(Resource.Id.content_layout, frag).AddToBackStack("FreeDeliveryPass").Commit();
                }
            }
        }

        private void BtnNoThanks_Click(object sender, EventArgs e)
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                // Finishes the whole host activity, not just this fragment.
                Activity.Finish();
            }
        }

        private void BtnTerms_Click(object sender, EventArgs e)
        {
            HelperMethods.LoadWebViewPopup("Terms and Conditions", FdApiClientUrl.DP_TERMS_URL, Activity);
        }
    }
}
