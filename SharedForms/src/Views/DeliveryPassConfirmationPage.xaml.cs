/*
 * Builds the page's XAML controls, then binds them to a view model that is given this page's
 * navigation stack.
 */
using SharedForms.ViewModels;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class DeliveryPassConfirmationPage : ContentPage
    {
        private DeliveryPassConfirmationViewModel DPConfirmationViewModel;

        public DeliveryPassConfirmationPage()
        {
            InitializeComponent();

            DPConfirmationViewModel = new DeliveryPassConfirmationViewModel(Navigation);
            // Set after InitializeComponent, so the bindings declared in the XAML resolve against
            // this view model.
            BindingContext = DPConfirmationViewModel;
        }
    }
}
