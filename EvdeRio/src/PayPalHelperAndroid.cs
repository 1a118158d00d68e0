/*
 * Links PayPal or Venmo wallets through Braintree and selects them as the current payment, telling
 * callers when each flow ends through the OnPayPalAction and OnVenmoAction events. When the wallet
 * is already linked, the Set…PaymentOption methods select it and fire the event. Otherwise they
 * fetch a client token and start a Braintree flow; its nonce, cancel, error and device-data
 * results arrive through the listener methods. A nonce is sent with the stored device data to the
 * payment service, and the returned method is selected before the event fires. Each event is
 * cleared right after it fires, so subscribers must attach again for every flow.
 */
using System;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Com.Braintreepayments.Api;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;
using Talvador.Core;
using BELLERIA.Data;
using Java.Lang;
using Talvador.Droid.Shared;
using static EvdeRio.HelperMethods;
using Xamarin.Essentials;

namespace EvdeRio
{
    public class PayPalHelperAndroid : Java.Lang.Object, IBraintreeResponseListener, IBraintreeErrorListener, IPaymentMethodNonceCreatedListener, IBraintreeCancelListener
    {
        public static PayPalHelperAndroid Instance = new PayPalHelperAndroid();
        public event Action OnPayPalAction;
        public event Action OnVenmoAction;
        BraintreeFragment mBraintreeFragment;
        /// <summary>
        /// Device data from the last OnResponse string containing "correlation_id"; null until one
        /// arrives.
        /// </summary>
        string deviceID;

        public PayPalHelperAndroid()
        {
        }

        public async void SetPayPalPaymentOption(AppCompatActivity activity)
        {
            // An already-linked wallet is re-selected only when it isn't current, and the event
            // then fires without any Braintree step.
            if (PaymentService.IsPaypalLinked)
            {
                if (PaymentService.Instance.CurrentPayment != PaymentService.LinkedPaymentMethodPaypal)
                {
                    await PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodPaypal, "N");
                }
                OnPayPalAction?.Invoke();
                OnPayPalAction = null;
            }
            else
            {
                // Passes "PP" here and "VE" in the Venmo path; the returned RequestToken
                // initialises the Braintree fragment.
                var tokenResponse = await PaymentService.GetClientToken("PP");
                var requestToken = tokenResponse.RequestToken;
                SetupPayPal(requestToken, activity);
            }
        }

        public void SetupPayPal(string token, AppCompatActivity activity)
        {
            try
            {
                // A new fragment replaces the previous one for each flow. Java exceptions during
                // setup are only logged, and no event fires in that case.
                mBraintreeFragment = null;
                mBraintreeFragment = BraintreeFragment.NewInstance(activity, token);

                var req = new PayPalRequest()
                                .InvokeLocaleCode("US")
                                .InvokeBillingAgreementDescription("EvdeRio");
                PayPal.RequestBillingAgreement(mBraintreeFragment, req);
            }
            catch (Java.Lang.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }
        public async void SetVenmoPaymentOption(AppCompatActivity activity)
        {
            if (PaymentService.IsVenmoLinked)
            {
                if (PaymentService.Instance.CurrentPayment != PaymentService.LinkedPaymentMethodVenmo)
                {
                    await PaymentService.Instance.SetPayment(PaymentService.LinkedPaymentMethodVenmo, "N");
                }
                OnVenmoAction?.Invoke();
                OnVenmoAction = null;
            }
            else
            {
                var tokenResponse = await PaymentService.GetClientToken("VE");
                var requestToken = tokenResponse.RequestToken;
                SetupVenmo(requestToken, activity);
            }
        }

        public void SetupVenmo(string token, AppCompatActivity activity)
        {
            try
            {
                mBraintreeFragment = null;
                mBraintreeFragment = BraintreeFragment.NewInstance(activity, token);
                Venmo.AuthorizeAccount(mBraintreeFragment);
            }
            catch (Java.Lang.Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

        public void OnPaymentMethodNonceCreated(PaymentMethodNonce paymentMethodNonce)
        {
            // TypeLabel is compared in lower case; nonces of any other type are ignored and no
            // event fires.
            if (paymentMethodNonce.TypeLabel.ToLower().Equals("paypal"))
            {
                var nonce = (PayPalAccountNonce)paymentMethodNonce;
                var nonceToken = nonce.Nonce;
                // Device data is requested here, but the deviceID sent below is whatever
                // OnResponse had stored when this line runs.
                DataCollector.CollectDeviceData(mBraintreeFragment, this);
                var Email = nonce.Email;
                var FirstName = nonce.FirstName;
                var LastName = nonce.LastName;


                // The callback selects the returned payment method, then fires and clears the
                // PayPal event; a null PaymentMethod leaves the event unfired.
                PaymentService.UpdatePayPalWalletToken(PaymentService.paypal, nonceToken, deviceID, Email, FirstName, LastName, async (PayPalResponse r) =>
                {
                    try
                    {
                        if (r.PaymentMethod != null)
                        {
                            await PaymentService.Instance.SetPayment(r.PaymentMethod, "N");
                            OnPayPalAction?.Invoke();
                            OnPayPalAction = null;
                        }
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e);
                    }
                });
            }
            else if (paymentMethodNonce.TypeLabel.ToLower().Equals("venmo"))
            {
                var nonce = (VenmoAccountNonce)paymentMethodNonce;
                var nonceToken = nonce.Nonce;
                DataCollector.CollectDeviceData(mBraintreeFragment, this);
                // The Venmo username goes in the e-mail slot and both names are sent empty.
                var Email = nonce.Username;
                var FirstName = string.Empty;
                var LastName = string.Empty;


                PaymentService.UpdatePayPalWalletToken(PaymentService.venmo, nonceToken, deviceID, Email, FirstName, LastName, async (PayPalResponse r) =>
                {
                    try
                    {
                        if (r.PaymentMethod != null)
                        {
                            await PaymentService.Instance.SetPayment(r.PaymentMethod, "N");
                            OnVenmoAction?.Invoke();
                            OnVenmoAction = null;
                        }
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e);
                    }
                });
            }
        }

        /// <summary>
        /// Fires and clears both events, whichever flow was running.
        /// </summary>
        public void OnCancel(int requestCode)
        {
            OnPayPalAction?.Invoke();
            OnPayPalAction = null;
            OnVenmoAction?.Invoke();
            OnVenmoAction = null;
        }

        public void OnResponse(Java.Lang.Object parameter)
        {
            // A Boolean response is shown as an alert; a String is kept as deviceID only when it
            // contains "correlation_id".
            if (parameter is Java.Lang.Boolean)
            {
                AlertHelper.ShowAlert(parameter.JavaCast<Java.Lang.Boolean>().ToString());
            }
            else if (parameter is Java.Lang.String)
            {
                Java.Lang.String deviceData = parameter.JavaCast<Java.Lang.String>();
                if (deviceData.ToString().Contains("correlation_id"))
                {
                    deviceID = deviceData.ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches this listener from the last Braintree fragment before the Java peer is
                // released.
                mBraintreeFragment.RemoveListener(this);
            }
            base.Dispose(disposing);
        }

        public void OnError(Java.Lang.Exception error)
        {
            AlertHelper.ShowAlert(error.Message);
        }

        public async void UnlinkPayPal()
        {
            // Only two buttons are offered: Unlink fires the event from the disconnect callback,
            // and Cancel fires it at once.
            var selection = await AlertHelper.ShowAlert(null, "Are you sure you want to unlink your PayPal account from EvdeRio?", new[] { "Cancel", "Unlink" }).ClickedButtonTask;
            if (selection == "Unlink")
            {
                await PaymentService.DisconnectPaypal((PayPalResponse r) =>
                {
                    OnPayPalAction?.Invoke();
                    OnPayPalAction = null;
                });
            }
            else if (selection == "Cancel")
            {
                OnPayPalAction?.Invoke();
                OnPayPalAction = null;
            }
        }

        public async void UnlinkVenmo()
        {
            var selection = await AlertHelper.ShowAlert(null, "Are you sure you want to unlink your Venmo account from EvdeRio?", new[] { "Cancel", "Unlink" }).ClickedButtonTask;
            if (selection == "Unlink")
            {
                await PaymentService.DisconnectVenmo((PayPalResponse r) =>
                {
                    OnVenmoAction?.Invoke();
                    OnVenmoAction = null;
                });
            }
            else if (selection == "Cancel")
            {
                OnVenmoAction?.Invoke();
                OnVenmoAction = null;
            }
        }
    }
}
