/*
 * Shows a popup page whose continue and close buttons both dismiss it, using commands that the
 * page binds to itself. While it is on screen, it reports itself as open through
 * FormsHelper.MarkRgPopupOpen: true when it appears and false when it disappears.
 */
using Rg.Plugins.Popup.Pages;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Windows.Input;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class DPTrialAlreadySignedUpOverlay : PopupPage
    {
        private ICommand continueCommand;
        private ICommand closeCommand;

        public ICommand ContinueCommand
        {
            get => continueCommand;
            set
            {
                // Reassigning the same command returns early, so bindings get no change
                // notification.
                if (Equals(continueCommand, value)) return;
                continueCommand = value;
                OnPropertyChanged(nameof(ContinueCommand));
            }
        }

        public ICommand CloseCommand
        {
            get => closeCommand;
            set
            {
                if (Equals(closeCommand, value)) return;
                closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        public DPTrialAlreadySignedUpOverlay()
        {
            InitializeComponent();
            // Both commands run the same handler, so either button closes the overlay.
            ContinueCommand = new Command(DismissOverlay);
            CloseCommand = new Command(DismissOverlay);
            // The page is its own binding context, so XAML bindings to the two command properties
            // resolve here.
            BindingContext = this;
        }

        private async void DismissOverlay()
        {
            // Pops the topmost popup with animation.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
