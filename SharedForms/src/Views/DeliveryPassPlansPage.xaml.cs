/*
 * Xamarin.Forms page that creates its view model with the page's navigation and the caller's
 * free-delivery flag, uses it as the binding context, and records an analytics page view on each
 * appearance.
 */
using SharedForms.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Shapes;
#nullable disable
namespace SharedForms.Views
{
    public partial class DeliveryPassPlansPage : ContentPage
    {
        DeliveryPassPlansViewModel DPPlansViewModel;
        public DeliveryPassPlansPage(bool fromGetFreeDelivery = false)
        {
            InitializeComponent();
            // The flag defaults to false, so callers that omit it get the ordinary plans flow.
            DPPlansViewModel = new DeliveryPassPlansViewModel(Navigation, fromGetFreeDelivery);
            BindingContext = DPPlansViewModel;
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Runs on every appearance, including returns from pushed pages, so one visit may log
			// several views.
			BELLERIA.Data.AnalyticsService.PageView("DeliveryPass Plans Page", "DeliveryPass Plans");
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
	}
}
