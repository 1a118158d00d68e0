/*
 * Shows a popup that confirms a donation was added to the order, with one action to dismiss it and
 * one to undo the donation. The constructor builds the message text and both commands, then sets
 * the page as its own BindingContext so the XAML binds to these properties. Undoing runs the
 * caller-assigned RemoveDonation callback before closing the popup. Appearing and disappearing
 * toggle a shared popup-open flag in FormsHelper.
 */
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DonationConfirmationOverlayPage : PopupPage
    {
        /// <summary>
        /// Assigned by the caller after construction; if it is left null, the remove command only
        /// closes the popup.
        /// </summary>
        public Action RemoveDonation;

        private ICommand _hideClickCommand;
        public ICommand HideClickCommand
        {
            get => _hideClickCommand;
            set
            {
                // Skips the change notification when the same command instance is assigned again.
                if (Equals(_hideClickCommand, value))
                    return;
                _hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }

        private ICommand _removeDonationCommand;
        public ICommand RemoveDonationCommand
        {
            get => _removeDonationCommand;
            set
            {
                if (Equals(_removeDonationCommand, value))
                    return;
                _removeDonationCommand = value;
                OnPropertyChanged(nameof(RemoveDonationCommand));
            }
        }

        private string _donationValue;
        public string DonationValue
        {
            get => _donationValue;
            set
            {
                if (string.Equals(_donationValue, value, StringComparison.Ordinal))
                    return;
                _donationValue = value;
                OnPropertyChanged(nameof(DonationValue));
            }
        }

        public DonationConfirmationOverlayPage(decimal donationValue)
        {
            InitializeComponent();

            // Concatenation formats the decimal with its own scale and the current culture, so
            // 5.50m gives "Your $5.50 donation…" and 10m gives "Your $10 donation…".
            DonationValue = "Your $" + donationValue + " donation has been added to your order (see subtotal).";

            HideClickCommand = new Command(async () => await BackAsync());
            RemoveDonationCommand = new Command(async () =>
            {
                // The callback runs before the popup is popped, so the caller removes the donation
                // while the popup is still showing.
                RemoveDonation?.Invoke();
                await PopupNavigation.Instance.PopAsync();
            });

            BindingContext = this;
        }

        async Task BackAsync()
        {
            await PopupNavigation.Instance.PopAsync();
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
