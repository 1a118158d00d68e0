/*
 * Runs a MasterPass checkout inside a WebView and stores the resulting payment method. LoadWebview
 * writes an HTML page that loads the checkout script with values from the
 * MasterPassCheckoutResponse passed to the constructor. The nested MasterPassWebViewClient
 * intercepts navigations to that response's callback URL, parses their query string and, based on
 * its mpstatus value, calls the success, failure or cancel delegate that LoadWebview set. On
 * success the returned tokens go to PaymentService, the current MasterPass payment is replaced
 * with the one returned, the fragment is popped and OnSuccess receives the payment. Failure and
 * cancel only pop the fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using BELLERIA.Data;
using Talvador.Core;

namespace EvdeRio
{
    public class FDRMasterPassFragment : Fragment
    {
        /// <summary>
        /// The generated page always loads this script.
        /// </summary>
        private const string MasterPassLiveUrl = "https://static.masterpass.com/dyn/js/switch/integration/MasterPass.client.js";
        private const string MasterPassSandboxUrl = "https://sandbox.static.masterpass.com/dyn/js/switch/integration/MasterPass.client.js";

        private WebView webView;
        /// <summary>
        /// Null when the parameterless constructor was used, in which case OnCreateView pops the
        /// fragment at once.
        /// </summary>
        MasterPassCheckoutResponse _checkoutResponse;

        public FDRMasterPassFragment()
        {
        }

        public FDRMasterPassFragment(MasterPassCheckoutResponse _checkoutResponse, Action<Payment> onSuccess)
        {
            this._checkoutResponse = _checkoutResponse;
            OnSuccess = onSuccess;
        }

        /// <summary>
        /// Invoked with the payment that was just saved, after the back stack pop is requested; it
        /// may be null.
        /// </summary>
        private Action<Payment> OnSuccess { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_master_pass, container, false);
            webView = view.FindViewById<WebView>(Resource.Id.publicmasterpassweb);
            masterProgress = view.FindViewById<ProgressBar>(Resource.Id.masterProgress);
            // Without a checkout response there is nothing to load, so the fragment removes itself
            // from the back stack.
            if (_checkoutResponse == null)
            {
                Activity.SupportFragmentManager.PopBackStack();
                return view;
            }
            LoadWebview(_checkoutResponse);
            AnalyticsService.PageView("PaymentMethods", "Checkout");
            return view;
        }

        /// <summary>
        /// Nothing awaits this async void method, so every failure from the service call onward is
        /// caught and logged here instead of reaching the WebView client.
        /// </summary>
        private async void OnSuccessfulPairing(string oauthToken, string oauthVerifier, string pairingToken,
           string pairingVerifier, string checkoutUri)
        {
            if (masterProgress != null)
            {
                masterProgress.Visibility = ViewStates.Visible;
            }
            // Only both OAuth values missing counts as no result; a missing pairing token or
            // checkout URL still goes to the server.
            if (oauthToken == null && oauthVerifier == null)
            {
                if (masterProgress != null)
                {
                    masterProgress.Visibility = ViewStates.Gone;
                }
                Activity.SupportFragmentManager.PopBackStack();
                return;
            }

            MasterPassCheckoutDataResponse response;
            try
            {
                response = await PaymentService.Instance.GetMasterPassCheckoutData(oauthToken, oauthVerifier, pairingToken,
                                                                           pairingVerifier, checkoutUri);

                // On a server error, the fragment is popped only if the alert is closed with OK.
                if (response.HasErrors)
                {
                    if (masterProgress != null)
                    {
                        masterProgress.Visibility = ViewStates.Gone;
                    }
                    if (await AlertHelper.ShowAlert(response.ErrorString).ClickedButtonTask == "OK")
                    {
                        Activity.SupportFragmentManager.PopBackStack();
                    }
                    return;
                }
                else if (response.PaymentMethod != null)
                {
                    // The old MasterPass payment is deleted first so the new one replaces it
                    // rather than being added beside it; a current payment of another kind is left
                    // in place.
                    await DeleteCurrentMPPaymentMethods();
                    await PaymentService.Instance.SetPayment(response.PaymentMethod, "N");
                    // CurrentPayment is updated only after the payment has been saved.
                    PaymentService.Instance.CurrentPayment = response.PaymentMethod;
                    if (masterProgress != null)
                    {
                        masterProgress.Visibility = ViewStates.Gone;
                    }
                    Activity.SupportFragmentManager.PopBackStack();
                    if (OnSuccess != null)
                    {
                        OnSuccess(response.PaymentMethod);
                    }
                    return;
                }

                // With no errors and no payment method, the fragment simply closes.
                if (masterProgress != null)
                {
                    masterProgress.Visibility = ViewStates.Gone;
                }
                Activity.SupportFragmentManager.PopBackStack();
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }


        private async System.Threading.Tasks.Task DeleteCurrentMPPaymentMethods()
        {
            if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment.IsMasterPass)
            {
                await DeletePaymentMethod(PaymentService.Instance.CurrentPayment);
            }
        }


        private async System.Threading.Tasks.Task DeletePaymentMethod(Payment payment)
        {
            await PaymentService.Instance.DeletePayment(payment);
        }

        public void LoadWebview(MasterPassCheckoutResponse response)
        {
            // The client receives the response so it knows which callback URL to intercept.
            webViewClient = new MasterPassWebViewClient(response);
            webViewClient.SuccessAction = (values) =>
            {
                string oauthToken = string.Empty,
                           oauthVerfier = string.Empty,
                           pairingToken = string.Empty,
                           pairingVerifier = string.Empty,
                           checkoutUrl = string.Empty;
                // TryGetValue overwrites the string.Empty defaults, so a missing key leaves its
                // variable null; the null test in OnSuccessfulPairing depends on this.
                values.TryGetValue("oauth_token", out oauthToken);
                values.TryGetValue("oauth_verifier", out oauthVerfier);
                values.TryGetValue("pairing_token", out pairingToken);
                values.TryGetValue("pairing_verifier", out pairingVerifier);
                values.TryGetValue("checkout_resource_url", out checkoutUrl);

                OnSuccessfulPairing(oauthToken, oauthVerfier, pairingToken, pairingVerifier, checkoutUrl);
            };

            // Failure and cancel both just close the fragment, and their parameters are ignored.
            webViewClient.FailureAction = (values) =>
            {
                Activity.SupportFragmentManager.PopBackStack();
            };

            webViewClient.CancelAction = (values) =>
            {
                Activity.SupportFragmentManager.PopBackStack();
            };

            webView.SetWebViewClient(webViewClient);

            webView.Settings.LoadsImagesAutomatically = true;
            // JavaScript must be enabled for the checkout script and for the page's onSuccess and
            // onFailure functions.
            webView.Settings.JavaScriptEnabled = true;
            webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

            // With no request token, no page is loaded and the WebView stays blank.
            if (!string.IsNullOrEmpty(response.RequestToken))
            {
                // Both page callbacks send the browser to the callback URL, where
                // MasterPassWebViewClient takes over; the body's onLoad calls onSuccess('') as
                // soon as the page has loaded.
                string htmlData = @"<html>
                                <head>
                                    <script type=""text/javascript"" language=""Javascript"">
                                        function onSuccess(data) {
                                            window.location = """ + response.CallbackUrl + @""";
                                          }

                                        function onFailure(data) {
                                            window.location = """ + response.CallbackUrl + @""";
                                          }
                                    </script>
                                    <script src=""https://ajax.googleapis.com/ajax/libs/jquery/1.10.2/jquery.min.js""></script>";

                string jsRequestUrl = MasterPassLiveUrl;
                htmlData += @"<script src=""" + jsRequestUrl + @"""></script>";

                // Booleans are lowercased into quoted strings, so true becomes "true";
                // allowedCardTypes is inserted as the array text from GetAcceptedCardTypesString.
                htmlData += @"<script type=""text/javascript"" language=""Javascript"">
                                            MasterPass.client.checkout({
                                                   ""requestToken"":""" + response.RequestToken + @""",
                                                    ""callbackUrl"":""" + response.CallbackUrl + @""",
                                                    ""merchantCheckoutId"":""" + response.MerchantCheckoutId + @""",
                                                     ""allowedCardTypes"":" + GetAcceptedCardTypesString(response) + @",
                                                    ""requestBasicCheckout"":""" + response.RequestBasicCkt.ToString().ToLower() + @""",
                                                     ""loyaltyEnabled"":""" + response.LoyaltyEnabled.ToString().ToLower() + @""",
                                                    ""suppressShippingAddressEnable"":""" + response.SuppressShippingEnable.ToString().ToLower() + @""",
                                                    ""version"":""" + response.Version.ToLower() + @"""});
                                        </script>
                                    </head>
                                <body onLoad=""onSuccess('');"">
                                </body>
                            </html>";
                webView.LoadData(htmlData, "text/html", "UTF-8");
            }
        }

        /// <summary>
        /// Builds an array of quoted card types with commas only between items: types A and B give
        /// ["A","B"], and a null list gives [].
        /// </summary>
        private string GetAcceptedCardTypesString(MasterPassCheckoutResponse response)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            if (response.AllowedCardTypes != null)
            {
                bool isFirstItem = true;
                foreach (var cardType in response.AllowedCardTypes)
                {
                    if (!isFirstItem)
                    {
                        builder.Append(",");
                    }
                    isFirstItem = false;
                    builder.Append("\"");
                    builder.Append(cardType);
                    builder.Append("\"");
                }
            }
            builder.Append("]");
            return builder.ToString();
        }


        MasterPassWebViewClient webViewClient;
        private ProgressBar masterProgress;

        /// <summary>
        /// Decides which WebView navigations leave the page: URLs starting with the callback prefix
        /// are parsed and passed to one of three delegates, and all other URLs are loaded in the
        /// same view.
        /// </summary>
        public class MasterPassWebViewClient : WebViewClient
        {
            string _callbackUrlPrefix;

            public Action<Dictionary<string, string>> CancelAction { get; set; }
            public Action<Dictionary<string, string>> SuccessAction { get; set; }
            public Action<Dictionary<string, string>> FailureAction { get; set; }

            public MasterPassWebViewClient(MasterPassCheckoutResponse checkoutResponse)
            {
                // Trimmed and lowercased so that the prefix test in ShouldOverrideUrlLoading
                // ignores case and any surrounding spaces in the configured URL.
                _callbackUrlPrefix = checkoutResponse.CallbackUrl.Trim().ToLower();
                if (_callbackUrlPrefix == null) _callbackUrlPrefix = string.Empty;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                if (url.ToLower().StartsWith(_callbackUrlPrefix))
                {
                    var queryStringParams = GetQuerystringParams(url);
                    var status = "mpstatus";

                    // Status values are compared exactly, including case; a callback URL with no
                    // mpstatus, or with any other value, calls no delegate but is still stopped.
                    if (queryStringParams.ContainsKey(status))
                    {
                        if (queryStringParams[status] == "cancel")
                        {
                            if (CancelAction != null)
                                CancelAction(queryStringParams);
                        }
                        if (queryStringParams[status] == "success")
                        {
                            if (SuccessAction != null)
                                SuccessAction(queryStringParams);
                        }
                        if (queryStringParams[status] == "failure")
                        {
                            if (FailureAction != null)
                                FailureAction(queryStringParams);
                        }
                    }
                    // Returning true stops the WebView from navigating to the callback URL itself.
                    view.StopLoading();
                    return true;
                }
                // Other URLs are loaded explicitly into this same view.
                view.LoadUrl(url);
                return true;
            }

            /// <summary>
            /// Reads the text after the last question mark as key=value pairs joined by &amp;.
            /// Empty pieces are skipped, a key without = gets an empty value, and only values are
            /// URL-decoded: ?mpstatus=success&amp;oauth_token=a%2Bb gives mpstatus success and
            /// oauth_token a+b. A piece such as k=a=b keeps only a.
            /// </summary>
            Dictionary<string, string> GetQuerystringParams(string url)
            {
                Dictionary<string, string> queryDictionary = new Dictionary<string, string>();
                string[] queryPart = url.Split('?');
                if (queryPart.Length > 1)
                {
                    string[] queryStrings = queryPart[queryPart.Length - 1].Split('&');
                    foreach (string qString in queryStrings)
                    {
                        if (!string.IsNullOrWhiteSpace(qString))
                        {
                            var qSplitArray = qString.Split('=');
                            string val = qSplitArray.Length > 1 ? qSplitArray[1] : string.Empty;
                            queryDictionary.Add(qSplitArray[0], HttpUtility.UrlDecode(val));
                        }
                    }
                }
                return queryDictionary;
            }


        }
    }
}
