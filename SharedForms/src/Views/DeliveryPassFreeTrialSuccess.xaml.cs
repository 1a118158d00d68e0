/*
 * Xamarin.Forms page code-behind that binds itself to a view model given this page's Navigation,
 * and reports an analytics page view whenever the page appears.
 */
using BELLERIA.Data;
using SharedForms.ViewModels;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class DeliveryPassFreeTrialSuccess : ContentPage
    {
        DeliveryPassFreeTrialSuccessViewModel DPFreeTrialSuccessViewModel;

        public DeliveryPassFreeTrialSuccess()
        {
            InitializeComponent();
            DPFreeTrialSuccessViewModel = new DeliveryPassFreeTrialSuccessViewModel(Navigation);
            this.BindingContext = DPFreeTrialSuccessViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing fires each time the page becomes visible, so every return to this page
            // logs another view.
            AnalyticsService.PageView("DeliveryPass Free Trail Success Page", "DeliveryPass Free Trail Success");
        }
    }
}
