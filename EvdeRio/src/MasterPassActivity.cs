/*
 * Receives links returned from a MasterPass checkout. For a link whose host is "evderio", it
 * closes the activity, uses the TransactionId extra to fetch checkout data, swaps any current
 * MasterPass payment for the returned one and refreshes the checkout page. Any other host is
 * forwarded like an ordinary deep link to the main activity or the splash screen. Exceptions from
 * the payment steps are logged, while error strings returned by the service appear in an alert.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using Xamarin.Forms; 
using System.Threading.Tasks;
using SharedForms.Views;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    [Activity(Label = "EvdeRio", Name = "com.evderio.android.MasterPassActivity", Theme = "@style/Theme.EvdeRioTheme", ScreenOrientation = ScreenOrientation.Portrait)]

    public class MasterPassActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RequestedOrientation = Device.Idiom == TargetIdiom.Tablet ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
           
            // The intent is handled only on creation, and an intent with no data does nothing.
            HandleIncomingIntent(this.Intent);
        }
        
        public void HandleIncomingIntent(Intent intent)
        {
            var data = intent?.Data;
            if (data != null)
            {
                // Only the "evderio" host starts wallet payment setup. Any other host is handled
                // as an ordinary deep link.
                switch (data.Host)
                {
                    case "evderio":
                        // The activity finishes before setup starts, and SetupMPPayment is not
                        // awaited, so the payment work runs on after Finish.
                        Finish();
                        SetupMPPayment();
                        break;
                    default:
                        MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                        {
                            DisplayMainActivity();
                        });
                        break;

                }
            }
        }

        private void DisplayMainActivity()
        {
            // When the main activity exists, it is brought forward with ClearTop and SingleTop;
            // otherwise the app starts from SplashActivity. Both paths set isDeepLink and copy the
            // incoming extras.
            if (BottomNavigationMainActivity.Instance != null)
            {
                var mainActivityIntent = new Intent(Intent.ActionPick, Intent.Data, ApplicationContext, typeof(BottomNavigationMainActivity));
                mainActivityIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                mainActivityIntent.PutExtra("isDeepLink", true);
                if (Intent.Extras != null)
                {
                    mainActivityIntent.PutExtras(Intent.Extras);
                }
                StartActivity(mainActivityIntent);
                OverridePendingTransition(0, 0);
            }
            else
            {
                var intent = new Intent(Intent.ActionPick, Intent.Data, ApplicationContext, typeof(SplashActivity));
                intent.PutExtra("isDeepLink", true);
                if (Intent.Extras != null)
                {
                    intent.PutExtras(Intent.Extras);
                }
                StartActivity(intent);
                OverridePendingTransition(0, 0);
            }
            Finish();
        }

        async Task SetupMPPayment()
        {
            try
            { 
                var transactionId = Intent.GetStringExtra("TransactionId");
                // Without a TransactionId extra, nothing happens.
                if (transactionId != null)
                {
                    if (Device.Idiom == TargetIdiom.Tablet && !CartService.Instance.IsDeliveryPassCart)
                    {
                        Finish();
                    }

                    // SetupPayment catches its own exceptions, so the spinner is hidden even when
                    // the payment steps fail.
                    var spinner = ProgressHelper.ShowGlobalProgressSpinner();
                    await SetupPayment(transactionId);
                    spinner.HideSpinner();
                }
               
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        /// <summary>
        /// This method returns quietly on every path. A service error string is shown as an alert,
        /// and an exception from any step, including a null response, is logged.
        /// </summary>
        public async Task SetupPayment(string transactionId)
        {
            MasterPassCheckoutDataResponse response = null;
            try
            {
                response = await PaymentService.Instance.GetMasterPassCheckoutDataV7(transactionId, transactionId, "www.evderio.com");

                if (response.HasErrors)
                {
                    AlertHelper.ShowAlert(response.ErrorString);
                    return;
                }

                if (response.PaymentMethod != null)
                {
                    // The old MasterPass method is deleted before the new one is set, because
                    // DeleteCurrentMPPaymentMethods reads CurrentPayment, which is replaced just
                    // after.
                    await DeleteCurrentMPPaymentMethods();
                    await PaymentService.Instance.SetPayment(response.PaymentMethod, "N");
                    PaymentService.Instance.CurrentPayment = response.PaymentMethod;
                    CheckoutPage.RefreshCheckout?.Invoke(false);
                }

            }

            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private async Task DeleteCurrentMPPaymentMethods()
        {
            // Only a current payment marked IsMasterPass is removed; other payment types stay.
            if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsMasterPass)
            {
                await DeletePaymentMethod(PaymentService.Instance.CurrentPayment);
            }
        }

        private async Task DeletePaymentMethod(Payment payment)
        {
            await PaymentService.Instance.DeletePayment(payment);
        }
    }
}
