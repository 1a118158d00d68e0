/*
 * Implements the cart screen on top of the base cart fragment, adding a checkout button and a
 * save/cancel pair used while an existing order is being modified. OnCreateView attaches the click
 * handlers for those three buttons once the base view exists, and OnDestroyView detaches the same
 * three. OnResume re-enables the buttons, applies colours, and shows either the modify-order
 * container or the single bottom button. Checkout and save both ask CheckoutService to review the
 * order and open CheckoutActivity only when the review reports no errors. Cancel requests go to
 * the host activity, which OnAttach casts to IonCancelOrderClick.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static BELLERIA.Data.CheckoutService;
using Fragment = AndroidX.Fragment.App.Fragment;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using ViewStates = Android.Views.ViewStates;

namespace EvdeRio
{
    public class FDRCartFragment : BaseCartFragment, IonCancelOrderClick
    {
        /// <summary>
        /// Host activity acting as the cancel listener. It is assigned in OnAttach, so cancelling
        /// before the fragment is attached would dereference null.
        /// </summary>
        private IonCancelOrderClick ionCancelOrderClick;

        public FDRCartFragment()
        {
        }

        /// <summary>
        /// Only this constructor assigns the inherited context field. A fragment built with the
        /// parameterless constructor relies on the base class for it.
        /// </summary>
        public FDRCartFragment(AppCompatActivity context)
        {
            this.context = context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Falls back to the activity's toolbar only when the base class has not already set
            // one.
            if (toolbar == null)
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            HasOptionsMenu = true;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The cast throws if the host activity does not implement IonCancelOrderClick. The
            // context argument itself is not used.
            ionCancelOrderClick = (IonCancelOrderClick)Activity;
        }

        public override void OnResume()
        {
            base.OnResume();

            // On success, checkout and save leave their button disabled while CheckoutActivity
            // opens. Returning to this screen re-enables the buttons here.
            checkoutButton.Enabled = true;
            saveBottomButton.Enabled = true;
            cancelBottomButton.Enabled = true;

            checkoutButton?.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fd_orange, context));
            bottomButton?.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fd_green, context));
            cartHeader?.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fd_green, context));
            cartStartShopping?.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fd_orange, context));

            // Any value other than true, including the normal cart case, hides the save/cancel
            // pair and shows the regular bottom button.
            if (BELLERIA.Data.OrderService.Instance.InModifyMode == true)
            {
                modifyOrderButtonContainer.Visibility = ViewStates.Visible;
                bottomButton.Visibility = ViewStates.Gone;
            }
            else
            {
                modifyOrderButtonContainer.Visibility = ViewStates.Gone;
                bottomButton.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Forwards the cancel to the host activity. Analytics is recorded only if that call
        /// returns without throwing; a failure shows the cannot-restore alert and logs a warning.
        /// </summary>
        private async void CancelModifyOrder(object sender, EventArgs e)
        {
            try
            {
                ionCancelOrderClick.OnCancelOrderClick();
                AnalyticsService.TrackModifyOrderCancelClick("view cart cancel changes");
            }
            catch (Exception ex)
            {
                AlertHelper.ShowAlert(Resources.GetString(Resource.String.cannot_restore_order_msg_title));
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Same review-then-checkout path as CheckoutButton_Click, without the login and terms
        /// gates.
        /// </summary>
        private async void SaveModifyOrder(object sender, EventArgs e)
        {
            try
            {
                // The verification gate applies only when a current address exists. With no
                // address, the flow goes straight to the review.
                if (AddressService.Instance.CurrentAddress != null && AccountService.Instance.IsUnverifiedUserOrAddress)
                {
                    ShowVerifyInformationFragment();
                    return;
                }
                // Disabling save prevents a second submit while the review is awaited. Every error
                // path below re-enables it.
                saveBottomButton.Enabled = false;
                cartProgress.Visibility = ViewStates.Visible;

                ReviewOrderDetailResponse response = await CheckoutService.Instance.ReviewOrderDetail(false);
                if (response.HasErrors == true)
                {
                    saveBottomButton.Enabled = true;
                    AlertHelper.ShowAlert("", response.ErrorString);
                    cartProgress.Visibility = ViewStates.Gone;
                    return;
                }
                else
                {
                    cartProgress.Visibility = ViewStates.Gone;
                    // The fragment may be detached by the time the await finishes. In that case no
                    // activity is started.
                    if (Activity != null)
                    {
                        Intent intent = new Intent(Activity, typeof(CheckoutActivity));
                        StartActivity(intent);
                    }
                }
            }
            catch (Exception ex)
            {
                saveBottomButton.Enabled = true;
                cartProgress.Visibility = ViewStates.Gone;
                InsightsHelper.Warn(ex);
            }
        }



        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Subscribing here and unsubscribing in OnDestroyView keeps exactly one handler per
            // button for each view lifetime.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            checkoutButton.Click += new EventHandler(CheckoutButton_Click);
            cancelBottomButton.Click += CancelModifyOrder;
            saveBottomButton.Click += SaveModifyOrder;
            saveBottomButton.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.doordash_red, context));
            cancelBottomButton.SetBackgroundResource(Resource.Drawable.button_lightgrey);
            cancelBottomButton.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_black, context));

            return view;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A successful login started from CheckoutButton_Click replays the click, so checkout
            // resumes at the terms step without a second tap.
            if (requestCode == FDConstants.START_LOGINACTIVITY_FROM_CART && resultCode == (int)Android.App.Result.Ok)
            {
                checkoutButton.PerformClick();
            }
        }


        /// <summary>
        /// Checkout runs through ordered gates: login, then terms, then user/address verification,
        /// then server review. Each unmet gate returns early, and only a clean review opens
        /// CheckoutActivity.
        /// </summary>
        private async void CheckoutButton_Click(object sender, EventArgs e)
        {
            try
            {
                Intent loginIntent;
                if (!AccountService.Instance.IsLoggedIn)
                {
                    loginIntent = new Intent(Activity, typeof(LoginActivity));
                    loginIntent.PutExtra("source", "CartFragment");
                    // The result returns through OnActivityResult with
                    // START_LOGINACTIVITY_FROM_CART.
                    StartActivityForResult(loginIntent, FDConstants.START_LOGINACTIVITY_FROM_CART);
                    Activity.OverridePendingTransition(Resource.Animation.anim_slide_in, Resource.Animation.anim_slide_out);
                    return;
                }


                if (!AccountService.Instance.AcknowledgedTerms)
                {
                    var termsPopupView = new TCPopupFragment();
                    termsPopupView.Show(Activity.SupportFragmentManager, null);
                    termsPopupView.Cancelable = true;
                    // Waits until the user presses a popup button. A null response leaves
                    // AcknowledgedTerms false, so the method returns below.
                    var termsResponse = await termsPopupView.ClickedButtonTask;

                    if (termsResponse != null)
                    {
                        // Terms count as accepted only when the response has no errors. For
                        // example, HasErrors == true stores false.
                        AccountService.Instance.AcknowledgedTerms = !termsResponse.HasErrors;
                    }

                    // The popup is dismissed in code only after acceptance. Declining returns with
                    // the popup left as it is.
                    if (!AccountService.Instance.AcknowledgedTerms)
                        return;
                    termsPopupView.Dismiss();
                }


                if (AddressService.Instance.CurrentAddress != null && AccountService.Instance.IsUnverifiedUserOrAddress)
                {
                    ShowVerifyInformationFragment();
                    return;
                }

                // The button stays disabled until the review fails, an exception occurs, or
                // OnResume runs after returning from checkout.
                checkoutButton.Enabled = false;
                cartProgress.Visibility = ViewStates.Visible;

                ReviewOrderDetailResponse response = await CheckoutService.Instance.ReviewOrderDetail(false);
                if (response.HasErrors == true)
                {
                    checkoutButton.Enabled = true;
                    AlertHelper.ShowAlert("", response.ErrorString);
                    cartProgress.Visibility = ViewStates.Gone;
                    return;
                }
                else
                {
                    cartProgress.Visibility = ViewStates.Gone;
                    if (Activity != null)
                    {
                        Intent intent = new Intent(Activity, typeof(CheckoutActivity));
                        StartActivity(intent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception restores the button and hides the spinner so the user can retry.
                checkoutButton.Enabled = true;
                cartProgress.Visibility = ViewStates.Gone;
                InsightsHelper.Warn(ex);
            }
        }

        public override void OnDestroyView()
        {
            checkoutButton.Click -= CheckoutButton_Click;
            cancelBottomButton.Click -= CancelModifyOrder;
            saveBottomButton.Click -= SaveModifyOrder;
            base.OnDestroyView();
        }

        /// <summary>
        /// Satisfies IonCancelOrderClick by relaying to the host activity, so both the fragment and
        /// the activity route to one handler.
        /// </summary>
        public void OnCancelOrderClick()
        {
            ionCancelOrderClick.OnCancelOrderClick();
        }
    }
}
