using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsPopupPage
    {
        string _terrmsTitle = "";
        public string TermsTitle
        {
            get => _terrmsTitle;
            set
            {
                if (string.Equals(_terrmsTitle, value, StringComparison.Ordinal))
                    return;
                _terrmsTitle = value;
                OnPropertyChanged(nameof(TermsTitle));
            }
        }

        public TermsPopupPage(string title, string html)
        {
            InitializeComponent();
            // Height is in physical pixels, e.g. 2400 * 0.8 = 1920 units requested, so on dense
            // screens this can exceed the visible area.
            ParentLayout.HeightRequest = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height * 0.8f;

            var htmlSource = new HtmlWebViewSource
            {
                Html = html
            };

            TermsTitle = title;
            ContentWebView.Source = htmlSource;
            // The binding context is set after the title, so the label reads the current value
            // when the binding attaches.
            BindingContext = this;
        }

        void Close_Clicked(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the handler returns before the popup finishes
            // closing.
            PopupNavigation.Instance.PopAsync();
        }
    }
}
