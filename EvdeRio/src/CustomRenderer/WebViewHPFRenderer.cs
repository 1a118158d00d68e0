/*
 * Hosts a hosted payment form in an Android WebView and turns its redirects into saved payment
 * methods. On attach, the renderer copies the page, URL and type from the WebViewHPF element and
 * installs an HPFWebViewClient. That client watches every outgoing request and calls back when a
 * query string carries uID or errorCode. A success goes to PaymentService.AddHPF, then the
 * returned method becomes the checkout payment and the page navigates back. A failure or an AddHPF
 * error shows the message on HPFPage and calls ReloadWebView, which gets a fresh URL and type from
 * InitHPF and installs a new client. The client raises the global spinner when it catches a
 * redirect, and the handler that ends the flow hides it.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.WebKit;
using Talvador.Core;
using BELLERIA.Data;
using EvdeRio;
using EvdeRio.CustomRenderer;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.WebViewHPF), typeof(EvdeRio.CustomRenderer.WebViewHPFRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class WebViewHPFRenderer : WebViewRenderer
    {
        /// <summary>
        /// Page that receives error messages; it is read again from the element on each reload.
        /// </summary>
        private SharedForms.Views.HPFPage HPFPage;
        /// <summary>
        /// URL the web view loads; ReloadWebView replaces it with the one InitHPF returns.
        /// </summary>
        private string ChaseURL;
        /// <summary>
        /// Payment type passed to AddHPF and InitHPF and compared with "CC" to pick the analytics
        /// label.
        /// </summary>
        private string Type;

        public WebViewHPFRenderer(Android.Content.Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            // Setup needs the native WebView, so nothing is configured while Control is null.
            if (Control != null)
            {
                var webView = Element as SharedForms.Controls.WebViewHPF;
                HPFPage = webView.HPFPage;
                ChaseURL = webView.ChaseURL;
                Type = webView.Type;
                LoadWebViewClient();
            }
        }


        /// <summary>
        /// Builds a new client on every load, wires its callbacks to the handlers below, attaches
        /// it to the native WebView and starts loading the page. ReloadWebView calls this again
        /// after fetching a new URL. Exceptions are reported through InsightsHelper.Warn, not
        /// thrown into the renderer.
        /// </summary>
        private void LoadWebViewClient()
        {
            try
            {
                var hpfWebViewClient = new HPFWebViewClient(ChaseURL, Type);

                hpfWebViewClient.SuccessAction = (values) =>
                {
                    // TryGetValue writes null when a key is missing, so a redirect without a code
                    // arrives with null and is rejected in OnSuccessfulPairing.
                    string uid = string.Empty;
                    string code = string.Empty;
                    values.TryGetValue("uID", out uid);
                    values.TryGetValue("code", out code);
                    OnSuccessfulPairing(Type, uid, code);
                };

                hpfWebViewClient.FailureAction = (values) =>
                {
                    string errorCode = string.Empty;
                    values.TryGetValue("errorCode", out errorCode);
                    // This path has no uID, so an empty one is sent along with the error code.
                    OnFailurePairing(Type, string.Empty, errorCode);
                };

                // Cancel only navigates back and leaves payment state untouched.
                hpfWebViewClient.CancelAction = (values) =>
                {
                    FormsHelper.NavigateBack(true, false, true);
                };

                Control.SetWebViewClient(hpfWebViewClient);

                Control.Settings.LoadsImagesAutomatically = true;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.SetSupportMultipleWindows(true);
                Control.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

                Control.LoadUrl(ChaseURL);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Runs from a web view client callback, so it is async void and must catch its own
        /// exceptions, since no caller observes them. A missing uid or code hides the spinner and
        /// stops here.
        /// </summary>
        private async void OnSuccessfulPairing(string type, string uid, string code)
        {
            if (uid == null || code == null)
            {
                // Hides the spinner that the client raised before it called SuccessAction.
                ProgressHelper.ShowGlobalProgressSpinner().HideSpinner();
                return;
            }

            try
            {
                var response = await PaymentService.Instance.AddHPF(type, uid, code);

                // On an AddHPF error the message goes to HPFPage on the main thread and the form
                // is reloaded with a new URL. The return still passes through finally, which hides
                // the spinner.
                if (response.HasErrors)
                {
                    MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                        HPFPage.ErrorMessage = response.ErrorString;
                    });
                    await ReloadWebView();
                    return;
                }
                // A response with neither errors nor a payment method ends here with only the
                // spinner hidden.
                if (response.PaymentMethod != null)
                {
                    // Selects the newly saved method for checkout, passing the flag "N".
                    CheckoutPaymentMethodSetResponse responseSetPayment = await PaymentService.Instance.SetPayment(response.PaymentMethod, "N");

                    if (responseSetPayment.HasErrors)
                    {
                        // The alert is awaited inside a lambda that is not itself awaited, so
                        // finally hides the spinner before the user answers. Only the OK button
                        // continues, and it then finishes exactly like the success branch below.
                        MainThreadHelper.InvokeOnMainThreadIfRequired(async () =>
                        {
                            if (await AlertHelper.ShowAlert("", responseSetPayment.ErrorString).ClickedButtonTask == "OK")
                            {

                                // Type "CC" is logged as a credit card; every other type is logged
                                // as an eCheck.
                                if (type.Equals("CC"))
                                {
                                    AnalyticsService.PageView("Add Credit Card Payment Saved", "Settings");
                                }
                                else
                                {
                                    AnalyticsService.PageView("Add eCheck Payment Saved", "Settings");
                                }

                                PaymentService.Instance.CurrentPayment = response.PaymentMethod;
                                FormsHelper.NavigateBack(true, false, true, "Ok");
                                SharedForms.Views.HPFPage.PaymentRefreshHPF?.Invoke();
                                SharedForms.Views.CheckoutPage.RefreshCheckout?.Invoke(false);
                            }
                        });
                    }
                    else
                    {
                        if (type.Equals("CC"))
                        {
                            AnalyticsService.PageView("Add Credit Card Payment Saved", "Settings");
                        }
                        else
                        {
                            AnalyticsService.PageView("Add eCheck Payment Saved", "Settings");
                        }
                        // CurrentPayment is set before navigating back and before the static
                        // refresh delegates fire; the null-conditional calls skip any delegate
                        // that nobody has assigned.
                        PaymentService.Instance.CurrentPayment = response.PaymentMethod;
                        FormsHelper.NavigateBack(true, false, true, "Ok");
                        SharedForms.Views.HPFPage.PaymentRefreshHPF?.Invoke();
                        SharedForms.Views.CheckoutPage.RefreshCheckout?.Invoke(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; finally still hides the spinner.
                Log.Exception(ex, "");
                return;
            }
            finally
            {
                ProgressHelper.ShowGlobalProgressSpinner().HideSpinner();
            }
        }

        /// <summary>
        /// Reports a form error back through AddHPF, passing the error code where a success passes
        /// its code, then shows any returned errors and reloads the form. A null errorCode only
        /// hides the spinner.
        /// </summary>
        private async void OnFailurePairing(string type, string uid, string errorCode)
        {
            if (errorCode == null)
            {
                ProgressHelper.ShowGlobalProgressSpinner().HideSpinner();
                return;
            }

            try
            {
                var response = await PaymentService.Instance.AddHPF(type, uid, errorCode);
                string errorString = "";
                if (response != null && response.Errors != null && response.Errors.Count > 0)
                {
                    // Appends each error value followed by a newline, so errors "Invalid card" and
                    // "Expired" become "Invalid card\nExpired\n".
                    foreach (var error in response.Errors)
                    {
                        errorString += error.Value + "\n";
                    }

                    MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                        HPFPage.ErrorMessage = errorString;
                    });

                }

                // Reloads whether or not errors came back, including when the response is null.
                await ReloadWebView();

            }

            catch (Exception ex)
            {
                Log.Exception(ex, "");
                return;
            }
            finally
            {
                ProgressHelper.ShowGlobalProgressSpinner().HideSpinner();
            }
        }

        /// <summary>
        /// Fetches a fresh URL and type from InitHPF and writes them to both the renderer and the
        /// element so the two agree. It then rebuilds the client on the main thread, because that
        /// step configures the native WebView. If InitHPF throws, the current page stays loaded and
        /// nothing changes.
        /// </summary>
        public async Task ReloadWebView()
        {
            InitHPFResponse response = null;
            try
            {
                response = await PaymentService.Instance.InitHPF(Type);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "");
                return;
            }

            var webView = Element as SharedForms.Controls.WebViewHPF;
            HPFPage = webView.HPFPage;
            ChaseURL = webView.ChaseURL = response.Url;
            Type = webView.Type = response.Type;

            MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                LoadWebViewClient();
            });
        }

        /// <summary>
        /// WebViewClientCompat subclass that never serves content itself: it inspects each request
        /// and raises SuccessAction or FailureAction when a redirect's query string shows the
        /// form's outcome.
        /// </summary>
        private class HPFWebViewClient : WebViewClientCompat
        {
            private string ChaseURL;
            private string Type;

            public HPFWebViewClient(string chaseUrl, string type)
            {
                // Trimmed and lower-cased; a null URL becomes an empty string.
                ChaseURL = chaseUrl?.Trim().ToLower() ?? string.Empty;
                Type = type;
            }

            /// <summary>
            /// Set by LoadWebViewClient; each action receives the parsed query parameters of the
            /// URL that triggered it.
            /// </summary>
            public Action<Dictionary<string, string>> CancelAction
            {
                get;
                set;
            }

            public Action<Dictionary<string, string>> SuccessAction
            {
                get;
                set;
            }

            public Action<Dictionary<string, string>> FailureAction
            {
                get;
                set;
            }

            /// <summary>
            /// Android calls this for each resource the page requests, off the UI thread, which is
            /// why the handlers marshal UI work to the main thread. The method ends by returning
            /// null, which lets the WebView fetch the resource normally, so this code observes
            /// requests and does not replace them.
            /// </summary>
            public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                var url = request.Url;

                // Requests to the payment form's own fixed host pass straight through, so their
                // query strings never trigger a callback.
                if (url != null && url.Host != null && url.Host.Equals("www.chasepaymentechhostedpay-var.com"))
                {
                    return base.ShouldInterceptRequest(view, request);
                }

                if (url != null)
                {
                    // Matching is by substring, so any URL that contains ".css" or ".svg" anywhere
                    // also passes through.
                    if (url.ToString().Contains(".css") || url.ToString().Contains(".svg"))
                    {
                        return base.ShouldInterceptRequest(view, request);
                    }
                }

                // Every other request with a host shows the spinner first; the branches below
                // either hand off to a callback, which must hide it, or hide it at once. Example:
                // "...?uID=42&code=ok" runs SuccessAction, "...?errorCode=E1" runs FailureAction,
                // and a URL with neither just hides the spinner.
                if (url != null && url.Host != null)
                {
                    ProgressHelper.ShowGlobalProgressSpinner();
                    Dictionary<string, string> values = GetQuerystringParams(url.ToString());
                    string uid = "uID";
                    // uID takes precedence, so a URL that carries both uID and errorCode counts as
                    // a success.
                    if (values.ContainsKey(uid))
                    {
                        if (SuccessAction != null)
                        {
                            SuccessAction(values);
                        }
                    }
                    else
                    {
                        string errorCode = "errorCode";

                        if (values.ContainsKey(errorCode))
                        {
                            if (FailureAction != null)
                            {
                                FailureAction(values);
                            }
                        }
                        else
                        {
                            ProgressHelper.ShowGlobalProgressSpinner().HideSpinner();
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Parses the text after the last '?' into decoded values. Each pair is split on '='
            /// and only the second piece is kept, so "a=b=c" gives "b". A key with no '=' gets an
            /// empty value, blank pieces from "&amp;&amp;" are skipped, the first of any duplicate
            /// keys wins, and keys are not decoded. Example: "x?uID=7&amp;code=a%20b&amp;uID=9"
            /// gives uID "7" and code "a b".
            /// </summary>
            private Dictionary<string, string> GetQuerystringParams(string url)
            {
                var queryString = new Dictionary<string, string>();
                var urlArr = url.Split('?');

                // A URL without '?' yields an empty dictionary, which sends the caller to the
                // branch that only hides the spinner.
                if (urlArr.Length > 1)
                {
                    var paramsArr = urlArr[urlArr.Length - 1].Split('&');
                    foreach (var param in paramsArr)
                    {
                        if (string.IsNullOrWhiteSpace(param))
                        {
                            continue;
                        }
                        var pArr = param.Split('=');
                        var val = pArr.Length > 1 ? pArr[1] : string.Empty;
                        if (!queryString.ContainsKey(pArr[0]))
                        {
                            queryString.Add(pArr[0], HttpUtility.UrlDecode(val));
                        }
                    }
                }

                return queryString;
            }
        }

    }
}
