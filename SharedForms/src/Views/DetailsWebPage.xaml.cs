/*
 * Shows either a URL or an HTML fragment in a web view. For HTML, the fragment is wrapped in a
 * document, optional styles are appended, and relative image and link paths are made absolute
 * before it loads as an HtmlWebViewSource. After each navigation a script injects a viewport meta
 * tag.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text.RegularExpressions;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsWebPage : ContentPage
    {
        /// <summary>
        /// This constructor subscribes no Navigated handler, so pages built with it get no viewport
        /// tag.
        /// </summary>
        public DetailsWebPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With htmlData false, content is used as a URL; applyCSS only has an effect when htmlData
        /// is true.
        /// </summary>
        public DetailsWebPage(string content, bool htmlData = false, bool applyCSS = false)
        {
            InitializeComponent();
            detailWebView.Navigated += DetailWebView_Navigated;
            if (htmlData)
            {
                var html = "<html><body>" + content + "</body></html>";

                var cssCode = @"<style>body {font-family: 'SanFranciscoText-Regular'; margin: 0;  padding: 16px 8px 60px 8px; }td { font-family: 'SanFranciscoText-Regular'; font-size: 10; padding: 3px; }td:last-child { text-align: center; }th { font-family: 'SanFranciscoText-Semibold'; font-size: 10; text-transform: uppercase; }p { font-family: 'SanFranciscoText-Regular'; font-size: 10; padding: 3px; }h1, .updated-food-saftey-home-header p { font-family: 'SanFranciscoText-Semibold'; font-size: 12; text-transform: uppercase; }h2 { font-family: 'SanFranciscoText-Semibold'; font-size: 10; text-transform: uppercase; }a, h3 { font-family: 'SanFranciscoText-Semibold'; font-size: 11; text-transform: uppercase; color: black; }li img, .master-food-safety-back-to-top, .updated-food-saftey-home-header img { display: none; }</style>";
                if (applyCSS) html += cssCode;
                html = Regex.Replace(html, @"(<img [^>]*src="")((?!http://)(?!https://)[^""]+"")", "$1https://www.grocer.example$2");
                // remove internal navigation
                html = Regex.Replace(html, @"<a [^>]*href=""#[^>]*>((?!http://)(?!https://).+?)</a>", "$1");
                // This runs after the fragment links are unwrapped, so "#" hrefs are no longer
                // present to be prefixed.
                html = Regex.Replace(html, @"(<a [^>]*href="")((?!http://)(?!https://)[^""]+"")", "$1https://www.grocer.example$2");
                detailWebView.Source = new HtmlWebViewSource() { Html = html };
            }
            else
                detailWebView.Source = content;
        }


        void DetailWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var webView = sender as Controls.WebViewFitContent;
            // Runs after every navigation, allowing zoom up to 1.5 times.
            webView.Eval("javascript:(function() { " + "var meta = document.createElement('meta'); " + "meta.setAttribute('name', 'viewport'); " + "meta.setAttribute('content', 'width=device-width, initial-scale=1.0, maximum-scale=1.5, user-scalable=YES'); " + "document.getElementsByTagName('head')[0].appendChild(meta);" + "})()");
        }
    }
}
