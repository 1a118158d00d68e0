/*
 * Wraps the Braintree Android SDK behind IPayService and turns its listener callbacks into
 * awaitable tasks. InitializeAsync creates a BraintreeFragment from the client token, registers
 * this object as its listener, and completes with whether Google Pay is ready. TokenizePayPal and
 * TokenizeVenmo start a flow on that fragment and wait on payTcs. When a nonce arrives it
 * completes payTcs, device data is then collected on a fresh fragment, and that string response
 * fires OnTokenizationSuccessful with the stored nonce. Errors fault the pending payTcs and
 * cancels cancel it, and every flow shares the single static Instance.
 */
using Com.Braintreepayments.Api;
using Com.Braintreepayments.Api.Exceptions;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;
using Talvador.Droid.Shared;
using SharedForms.Interfaces;
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Java.Lang;
using Java.Net;
using Java.Security.Cert;

namespace EvdeRio
{
    public class AndroidPayService : Java.Lang.Object, IPayService, IBraintreeResponseListener, IBraintreeErrorListener, IPaymentMethodNonceCreatedListener, IBraintreeCancelListener
    {
        public static AndroidPayService Instance = new AndroidPayService();
        private TaskCompletionSource<bool> initializeTcs;
        /// <summary>
        /// Each tokenize call replaces this task, so callbacks only reach the most recent caller.
        /// </summary>
        private TaskCompletionSource<string> payTcs;

        private string ClientToken;
        BraintreeFragment mBraintreeFragment;
        string nonce;

        public event EventHandler<string> OnTokenizationSuccessful;
        public event EventHandler<string> OnTokenizationError;

        /// <summary>
        /// Cancelling the task makes the awaiting TokenizePayPal or TokenizeVenmo throw
        /// TaskCanceledException.
        /// </summary>
        public void OnCancel(int requestCode)
        {
            payTcs.SetCanceled();
        }

        /// <summary>
        /// This receives two kinds of result. A Boolean comes from the readiness check started in
        /// InitializeAsync, and a String comes from the device data collection started after a
        /// nonce is created. For the String case the event passes the stored nonce.
        /// </summary>
        public void OnResponse(Java.Lang.Object parameter)
        {
            if (parameter is Java.Lang.Boolean)
            {
                var isReadyToPay = (Java.Lang.Boolean)parameter;
                initializeTcs?.TrySetResult(isReadyToPay.BooleanValue());
            }
            else if (parameter is Java.Lang.String)
            {
                var deviceData = ((Java.Lang.String)parameter).ToString();
                OnTokenizationSuccessful?.Invoke(this, nonce);
            }
        }

        /// <summary>
        /// The nonce goes to the waiting caller first. Device data collection then runs on a new
        /// fragment built from the saved ClientToken, with this object as the listener, and its
        /// result lands in OnResponse.
        /// </summary>
        public void OnPaymentMethodNonceCreated(PaymentMethodNonce paymentMethodNonce)
        {
            nonce = paymentMethodNonce.Nonce;
            payTcs?.TrySetResult(nonce);
            mBraintreeFragment = BraintreeFragment.NewInstance(RegisterActivity.CurrentActivity, ClientToken);
            DataCollector.CollectDeviceData(mBraintreeFragment, this);
        }

        public void OnError(Java.Lang.Exception error)
        {
            // You can have various possible exceptions here:
            //
            // AppSwitchNotAvailableException - occurs when Android Pay is unavailable
            // ConfigurationException - occurs when there is an error processing the configuration
            // InvalidArgumentException - occurs when Android Pay is not enabled for an existing Braintree account
            //
            // Read http://developers.braintreepayments.com/guides/client-sdk/android/v2#handling-errors to learn more.

            if (error is ErrorWithResponse)
            {
                var errorWithResponse = (ErrorWithResponse)error;
                BraintreeError cardErrors = errorWithResponse.ErrorFor("creditCard");
                if (cardErrors != null)
                {
                    // There is an issue with the credit card.
                    BraintreeError expirationMonthError = cardErrors.ErrorFor("expirationMonth");
                    if (expirationMonthError != null)
                    {
                        OnTokenizationError?.Invoke(this, expirationMonthError.Message);
                        payTcs?.TrySetException(new System.Exception(expirationMonthError.Message));
                    }
                    else
                    {
                        OnTokenizationError?.Invoke(this, cardErrors.Message);
                        payTcs?.TrySetException(new System.Exception(cardErrors.Message));
                    }
                }
            }
            // TrySetException does nothing once the task is already faulted, so a card-specific
            // message set above wins over this raw error.
            payTcs?.TrySetException(error);
        }


        public async Task<string> TokenizePayPal()
        {
            payTcs = new TaskCompletionSource<string>();
            PayPalRequest request = new PayPalRequest().InvokeLocaleCode("US")
                        .InvokeBillingAgreementDescription("EvdeRio");
            PayPal.RequestBillingAgreement(mBraintreeFragment, request);
            return await payTcs.Task;
        }

        public async Task<string> TokenizeVenmo()
        {
            payTcs = new TaskCompletionSource<string>();
            Venmo.AuthorizeAccount(mBraintreeFragment, false);
            return await payTcs.Task;
        }

        public async Task<bool> InitializeAsync(string clientToken)
        {
            // initializeTcs is created before the fragment so that the catch below can fault it.
            // The awaited task then rethrows that exception to the caller.
            try
            {
                ClientToken = clientToken;
                initializeTcs = new TaskCompletionSource<bool>();
                mBraintreeFragment = BraintreeFragment.NewInstance(RegisterActivity.CurrentActivity, clientToken);
                GooglePayment.IsReadyToPay(mBraintreeFragment, this);
                // Registering the listener lets the fragment route nonce, error and cancel
                // callbacks to this object for later PayPal and Venmo flows.
                mBraintreeFragment.AddListener(this);
            }
            catch (InvalidArgumentException e)
            {
                // There was an issue with your authorization string.
                initializeTcs.TrySetException(e);
            }

            return await initializeTcs.Task;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mBraintreeFragment.RemoveListener(this);
            }
            base.Dispose(disposing);
        }
    }
}
