/*
 * Confirmation page whose OK command navigates back; it binds to itself so its XAML can reach
 * OkCommand.
 */
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class SendUsMessageSuccessPage : ContentPage
    {
        public Command OkCommand
        {
            get => _okCommand;
            set
            {
                // Assigning the same command again raises no change notification.
                if (Equals(_okCommand, value))
                {
                    return;
                }

                _okCommand = value;
                OnPropertyChanged(nameof(OkCommand));
            }
        }
        private Command _okCommand;

        public SendUsMessageSuccessPage()
        {
            InitializeComponent();

            // Set after InitializeComponent and before the binding context is assigned.
            OkCommand = new Command(ClosePage);

            BindingContext = this;
        }

        private void ClosePage()
        {
            FormsHelper.NavigateBack(true, false, true);
        }
    }
}
