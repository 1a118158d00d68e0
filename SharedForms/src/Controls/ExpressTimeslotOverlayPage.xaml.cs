/*
 * A popup page that marks an Rg popup as open through FormsHelper when it appears and as closed
 * when it disappears. Its hide command pops the topmost page off the Rg popup navigation stack
 * with animation. The command is built in the constructor and exposed through a notifying
 * property, and the page binds to itself.
 */
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Windows.Input;
using System;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressTimeslotOverlayPage : PopupPage
    {
        private ICommand hideClickCommand;

        public ICommand HideClickCommand
        {
            get { return hideClickCommand; }
            set
            {
                // Returning early on an equal value means bindings get no change notification when
                // nothing changes.
                if (Equals(hideClickCommand, value))
                    return;

                hideClickCommand = value;
                OnPropertyChanged(nameof(HideClickCommand));
            }
        }

        public ExpressTimeslotOverlayPage(ExpressDeliveryHeader expressDeliveryHeader)
        {
            InitializeComponent();

            HideClickCommand = new Command(async () => await BackAsync(expressDeliveryHeader));

            // Making the page its own binding context lets its bindings resolve against
            // HideClickCommand.
            BindingContext = this;
        }

        private async Task BackAsync(ExpressDeliveryHeader expressDeliveryHeader)
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            // The flag is cleared before the base call, the reverse of OnAppearing, which sets it
            // after.
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
