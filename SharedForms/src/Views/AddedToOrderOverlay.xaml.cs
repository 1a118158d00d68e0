/*
 * Popup page that confirms an item was added to the order. Showing it records an analytics page
 * view and marks a popup as open in the shared helper, and hiding it clears that mark. The tap
 * handler leaves through the shared helper's back navigation.
 */
using System;
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class AddedToOrderOverlay : PopupPage
    {
        public AddedToOrderOverlay()
        {
            InitializeComponent();
        }

        void DismissOverlay(object sender, EventArgs e)
        {
            // Back navigation goes through the shared helper with fixed flag arguments and a null
            // final argument.
            FormsHelper.NavigateBack(true, false, true, null);
        }

        async Task DismissAddedToOrderOverlay()
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        async Task DismissDeliveryPassPage()
        {
            await Navigation.PopModalAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AnalyticsService.PageView("DeliveryPass Added to Order Overlay", "DP Added to Order");
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clears the flag set in OnAppearing, so the popup-open mark lasts only while this
            // page is shown.
            FormsHelper.MarkRgPopupOpen(false);
        }
    }
}
