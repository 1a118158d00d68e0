/*
 * Shows a title and an HTML string in a popup whose height is 80% of the screen in
 * device-independent units. The page binds to itself so the XAML reads TermsTitle, and the HTML is
 * rendered by a web view. Closing removes the popup directly from the Rg.Plugins.Popup navigation
 * stack instead of going through a shared helper.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsPopupPage
    {
        string _termsTitle = "";
        public string TermsTitle
        {
            get => _termsTitle;
            set
            {
                // The ordinal check skips raising PropertyChanged when the same title is assigned
                // again.
                if (string.Equals(_termsTitle, value, StringComparison.Ordinal))
                    return;
                _termsTitle = value;
                OnPropertyChanged(nameof(TermsTitle));
            }
        }

        public TermsPopupPage(string title, string html)
        {
            InitializeComponent();
            // Height is in physical pixels, so it is divided by the density to get
            // device-independent units before taking 80% of it.
            ParentLayout.HeightRequest = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density * 0.8f;

            // Wrapping the string in HtmlWebViewSource makes the web view render the markup itself
            // instead of loading it as a URL.
            var htmlSource = new HtmlWebViewSource
            {
                Html = html
            };

            TermsTitle = title;
            ContentWebView.Source = htmlSource;
            BindingContext = this;
        }

        void Close_Clicked(object sender, EventArgs e)
        {
            // This pops whichever popup is on top of the stack, which is this page when it is the
            // one showing.
            PopupNavigation.Instance.PopAsync();
        }
    }
}
