/*
 * A popup page that shows a header and a base URL and binds to its own properties. The setters
 * store a new value and raise a change notification, using the caller's property name. The dismiss
 * command removes the top page from the popup plugin's navigation stack.
 */
using System;
using System.Windows.Input;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewWithHeader : PopupPage
    {

        #region
        private string _webViewHeader;
        public string WebViewHeader
        {
            get => _webViewHeader;
            set
            {
                // Ordinal comparison treats two nulls as equal, so setting null again raises no
                // notification.
                if (string.Equals(_webViewHeader, value, StringComparison.Ordinal))
                {
                    return;
                }

                _webViewHeader = value;
                // With no argument, the notification carries the name of the calling property.
                OnPropertyChanged();
            }
        }
        #endregion

        #region
        private string _baseURL;
        public string BaseURL
        {
            get => _baseURL;
            set
            {
                if (string.Equals(_baseURL, value, StringComparison.Ordinal))
                {
                    return;
                }

                _baseURL = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region
        public ICommand DismissOverlayCommand { get; private set; }
        #endregion

        public WebViewWithHeader()
        {
            InitializeComponent();
            // The command is created before the binding context is set, so bindings to it find a
            // value.
            DismissOverlayCommand = new Command(DismissOverlay);
            // Binding to itself lets the XAML bind directly to WebViewHeader, BaseURL and
            // DismissOverlayCommand.
            this.BindingContext = this;
        }

        #region DismissOverlayCommand
        private async void DismissOverlay()
        {
            // Pops whichever popup is on top of the plugin's shared stack.
            await PopupNavigation.Instance.PopAsync();
        }
        #endregion
    }
}
