/*
 * Lets a WebViewFitContent element grow to the height of its loaded page. On each element property
 * change the renderer enables JavaScript and installs a new FitContentWebViewClient. The client
 * forwards page start and finish to the Forms element as Navigating and Navigated events, polls
 * the page's content height after load and copies it into the element's HeightRequest, and sends
 * tel: links to the phone dialer instead of loading them.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Webkit;
using Android.Content;
using Android.Net;
using Android.Graphics;
using Android.OS;
using Talvador.Core;
using Talvador.Droid.Shared;
using SharedForms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ProgressHelper = Talvador.Core.ProgressHelper;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.WebViewFitContent), typeof(EvdeRio.CustomRenderer.WebViewFitContentRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class WebViewFitContentRenderer : WebViewRenderer
    {
        public WebViewFitContentRenderer(Context context) : base(context) { }

        /// <summary>
        /// Runs on every element property change, so each change installs a fresh client that
        /// replaces the previous one.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control != null)
            {
                Control.Settings.JavaScriptEnabled = true;
                Control.SetWebViewClient(new FitContentWebViewClient(Element as WebViewFitContent, this));
            }
        }

        private class FitContentWebViewClient : WebViewClient
        {
            WebViewFitContent xwebView;
            WebViewFitContentRenderer _renderer;

            public FitContentWebViewClient(WebViewFitContent webView, WebViewFitContentRenderer renderer)
            {
                xwebView = webView;
                _renderer = renderer;
            }

            public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                var args = new WebNavigatingEventArgs(
                     WebNavigationEvent.NewPage,
                    new UrlWebViewSource { Url = url },
                    url);
                // The null-conditional calls skip the event when the renderer or its element
                // controller is gone.
                _renderer?.ElementController?.SendNavigating(args);
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                if (xwebView != null)
                {
                    // Adds a handler on each finished page; whenever the element raises
                    // ResizeWebView, every handler added so far measures its view again and calls
                    // the base page-finished logic.
                    xwebView.ResizeWebView += () =>
                                                {
                                                    ResizeView(view);
                                                    base.OnPageFinished(view, url);
                                                };
                }
                var source = new UrlWebViewSource { Url = url };
                var args = new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Success);
                // Every finished page is reported as a successful NewPage navigation.
                _renderer?.ElementController?.SendNavigated(args);

                if (xwebView != null)
                {
                    ResizeView(view);
                }
                base.OnPageFinished(view, url);
            }

            /// <summary>
            /// async void, so the try/catch here is the only place its exceptions are handled; they
            /// are logged as warnings.
            /// </summary>
            async void ResizeView(Android.Webkit.WebView view)
            {
                try
                {
                    var repeatCount = 10;
                    // Waits while the content height is at or below either minimum font size,
                    // taken as not yet laid out; with both minimums at 8 and a height stuck at 0,
                    // the counter allows ten 100 ms waits (about one second) before HeightRequest
                    // is set to 0.
                    while ((view.ContentHeight <= view.Settings.MinimumFontSize || view.ContentHeight <= view.Settings.MinimumLogicalFontSize) && repeatCount-- > 0)
                    {
                        await Task.Delay(100);
                    }
                    xwebView.HeightRequest = view.ContentHeight;
                }
                catch (Exception ex)
                {
                    InsightsHelper.Warn(ex);
                }
            }

            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                var telephoneScheme = "tel:";
                // A tel: link opens the dialer through the activity held in
                // RegisterActivity.CurrentActivity and returns true so the WebView does not load
                // it; other URLs go to the base handling.
                if (request.Url != null && request.Url.ToString().StartsWith(telephoneScheme))
                {
                    Android.Net.Uri uri = request.Url;
                    var intent = new Intent(Intent.ActionDial, uri);
                    RegisterActivity.CurrentActivity.StartActivity(intent);
                    return true;
                }
                return base.ShouldOverrideUrlLoading(view, request);
            }
        }
    }
}
