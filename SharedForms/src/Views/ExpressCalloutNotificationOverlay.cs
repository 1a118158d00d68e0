/*
 * Shows a popup page holding two web views, one for a header and one for a body, each loaded from
 * a fixed base address plus the path passed to the constructor. When a page finishes navigating,
 * script restyles its text, hides two elements in the body, and then calls the view's resize
 * callback if one is set. The bound close command removes the top popup from the Rg popup stack. A
 * shared helper flag is set while the page is showing.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressCalloutNotificationOverlay : PopupPage
    {
        private ICommand closecommand;

        public ICommand CloseCommand
        {
            get { return closecommand; }
            set
            {
                // Returning on an equal value avoids raising a change notification when nothing
                // changed.
                if (object.Equals(closecommand, value))
                    return;

                closecommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }

        public ExpressCalloutNotificationOverlay(string ExpressCalloutHeader, string ExpressCalloutBody)
        {
            InitializeComponent();

            CloseCommand = new Command(DismissOverlay);
            headerWebView.Source = "https://www.grocer.example" + ExpressCalloutHeader;
            bodyWebView.Source = "https://www.grocer.example" + ExpressCalloutBody;

            // Each handler runs on every completed navigation of its view, so the styling is
            // reapplied after any reload.
            headerWebView.Navigated += HeaderWebView_Navigated;
            bodyWebView.Navigated += BodyWebView_Navigated;

            // The page binds to itself, so XAML bindings such as CloseCommand resolve against its
            // own properties.
            BindingContext = this;
        }

        //Javascript to change header and body font size 
        void HeaderWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var webView = sender as WebView;
            string js = "javascript:(function() { var body = document.documentElement; body.style.fontSize = 22; body.style.textAlign = \"center\";body.style.fontWeight = \"bold\";})()";
            webView.Eval(js);
            // The ?. call skips resizing when no callback has been assigned.
            headerWebView.ResizeWebView?.Invoke();
        }

        void BodyWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var webView = sender as WebView;
            string js = "javascript:(function() { var body = document.documentElement; body.style.fontSize = 16; body.style.textAlign = \"center\";document.getElementsByClassName('express-callout-okbtn')[0].style.display = \"none\";document.getElementsByClassName('express-callout-dontshowagain')[0].style.display = \"none\";})()";
            webView.Eval(js);
            bodyWebView.ResizeWebView?.Invoke();
        }

        async void DismissOverlay()
        {
            await PopupNavigation.Instance.PopAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is set after the base call here and cleared before it on disappearing, so
            // it is true only while the page is showing.
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
