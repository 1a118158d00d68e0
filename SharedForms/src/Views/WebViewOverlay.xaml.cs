/*
 * Shows a URL in a web view inside a popup page that closes itself through a bindable command that
 * pops the topmost popup. The constructor passes true to FormsHelper.MarkRgPopupOpen, and
 * OnDisappearing passes false, so the flag follows the page's lifetime on screen.
 */
using System;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using SharedForms.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    public partial class WebViewOverlay : PopupPage
    {
        ICommand _close;
        public ICommand CloseCommand
        {
            get { return _close; }
            // Equal values return early, so rebinding the same command raises no change
            // notification.
            set { if (Equals(_close, value))
                    return;
                _close = value;
                OnPropertyChanged("CloseCommand");
            }
        }


        public WebViewOverlay(string url)
        {
            InitializeComponent();
            CloseCommand = new Command(DismissOverlay);
            webView.Source = url;
            // Binding to the page itself lets markup bindings resolve CloseCommand.
            BindingContext = this;

            FormsHelper.MarkRgPopupOpen(true);
        }

        async void DismissOverlay()
        {
            // Command needs a synchronous Action, hence async void; this pops whichever popup is
            // on top.
            await PopupNavigation.Instance.PopAsync();
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Pairs with the constructor's true call.
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
