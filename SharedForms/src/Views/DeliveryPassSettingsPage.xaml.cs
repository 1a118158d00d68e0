/*
 * Hosts the DeliveryPass settings screen, binding it to a new view model and logging a page view
 * each time it appears.
 */
using BELLERIA.Data;
using SharedForms.Controls;
using SharedForms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class DeliveryPassSettingsPage : ContentPage
    {
        private DeliveryPassSettingsViewModel DPSettingsViewModel;

        public DeliveryPassSettingsPage()
        {
            InitializeComponent();
            
            DPSettingsViewModel = new DeliveryPassSettingsViewModel();
            // The XAML bindings resolve against this view model, so it must be set after
            // InitializeComponent has built the controls.
            BindingContext = DPSettingsViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("DeliveryPass Settings Page", "DeliveryPass Settings");
        }

        protected override void OnDisappearing()
        {
            // RefreshPaymentMethod is static on the view model type, so it is cleared for all
            // instances whenever this page leaves the screen.
            DeliveryPassSettingsViewModel.RefreshPaymentMethod = null;
            base.OnDisappearing();
        }
    }
}
