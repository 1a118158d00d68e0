/*
 * A popup page that binds to itself and exposes two commands. One pops the top popup off the Rg
 * popup navigation stack, and the other pushes a web view overlay showing a help page. While the
 * page is shown, it marks an Rg popup as open through a shared helper, and it clears that mark
 * when it disappears.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressInfoOverlayPage : PopupPage
    {
        private ICommand hideClickCommand;
        private ICommand learnMoreCommand;

        public ICommand HideClickCommand
        {
            get => hideClickCommand;
            set
            {
                // Returning early on an equal value avoids raising PropertyChanged when nothing
                // changed.
                if (Equals(hideClickCommand, value)) return;
                hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }

        public ICommand LearnMoreCommand
        {
            get => learnMoreCommand;
            set
            {
                if (Equals(learnMoreCommand, value)) return;
                learnMoreCommand = value;
                OnPropertyChanged(nameof(LearnMoreCommand));
            }
        }

        public ExpressInfoOverlayPage()
        {
            InitializeComponent();
            HideClickCommand = new Command(async () => await BackAsync());
            LearnMoreCommand = new Command(async () => await LearnMoreAsync());
            // Using the page as its own binding context lets its XAML bind straight to the two
            // command properties.
            BindingContext = this;

        }

        private async Task BackAsync()
        {
            await PopupNavigation.Instance.PopAsync();
        }

        private async Task LearnMoreAsync()
        {
            // The help overlay is pushed above this page, so this page stays on the popup stack
            // beneath it.
            await PopupNavigation.Instance.PushAsync(new WebViewOverlay("https://www.grocer.example/help/delivery_info_express.jsp"));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The open mark is set after the base call, and it is cleared before the base call on
            // disappearing, so it brackets the time the page is visible.
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
