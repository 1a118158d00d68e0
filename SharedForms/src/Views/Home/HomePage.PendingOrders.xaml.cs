/*
 * Fetches pending orders off the calling thread, then shows the order header, after setting it up,
 * when a reservation or any order exists and neither modify mode nor the express context is
 * active, and hides it in every other case.
 */
using System;
using System.Threading.Tasks;
using BELLERIA.Data;
using SharedForms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BindableObject = Xamarin.Forms.BindableObject;

namespace SharedForms.Views.Home
{
    public partial class HomePage : ContentPage
    {
        private async Task checkForOrders()
        {
            LoadingPendingOrders = true;
            // Task.Run keeps the service call off the calling thread.
            pendingOrdersResponse = await Task.Run(() =>
            {
                return OrderService.Instance.GetPendingOrders();
            });

            if (pendingOrdersResponse != null)
            {
                // Orders?.Count > 0 is false when Orders is null, so a missing list counts as no
                // orders.
                if ((pendingOrdersResponse.Reservation != null || pendingOrdersResponse.Orders?.Count > 0)
                    && !OrderService.Instance.InModifyMode
                    && !ExpressService.Instance.ExpressContextEnabled)
                {
                    // MUST BE MAIN THREAD
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SetupHeader();
                        OrderHeaderControlVisibility = true;
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        OrderHeaderControlVisibility = false;
                    });
                }
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    OrderHeaderControlVisibility = false;
                });
            }
            // The header changes above are only queued for the main thread, so this flag can clear
            // before they run.
            LoadingPendingOrders = false;
        }
    }
}
