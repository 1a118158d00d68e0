/*
 * Fills a Xamarin.Forms cell with either an Order or a ReservationDetail, picked by the type of
 * its binding context, and keeps it hidden until one of them is bound. A binding change runs
 * SetOrderCell or SetReservationCell, which write the same named labels, status image and buttons.
 * The button handlers later read the Order from the tapped button's binding context. They pick a
 * FormsHelper action with the same status and flag tests that chose the button labels, so labels
 * and actions must be changed together.
 */
using Talvador.Core;
using BELLERIA.Data;
using Rg.Plugins.Popup.Extensions;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeslotReservationCell : ContentView
    {
        public TimeslotReservationCell()
        {
            InitializeComponent();
            // Another type of context, or null, never sets this back to false, so a cell shown
            // once stays visible.
            IsVisible = false;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The Order cast is tried first, and ReservationDetail only when it fails.
            Order order = BindingContext as Order;
            if (order != null)
            {
                SetOrderCell(this, order);
                this.IsVisible = true;
            }
            else
            {
                ReservationDetail reservation = BindingContext as ReservationDetail;
                if (reservation != null)
                {
                    SetReservationCell(this, reservation);
                    this.IsVisible = true;
                }
            }
        }

        private void SetOrderCell(TimeslotReservationCell control, Order order)
        {
            if (order != null)
            {
                // The XAML leaves orderTimeslot unbound, so its text is set only here. A null
                // result from FormattedDelivery leaves the label empty. The status and date are
                // set too, since a reservation shown before replaced their bound texts.
                control.orderTimeslot.Text = order.DeliveryTimeslot.FormattedDelivery()?.ToUpper();
                control.orderStatusLabel.Text = order.Status;
                // The format gives the full weekday name, the abbreviated month and a two-digit
                // day in the current culture.
                control.orderDate.Text = order.OrderDate.Date.ToString("dddd, MMM dd");
                control.orderId.IsVisible = true;
                SetupOrderStatusImages(this, order);
                SetupOrderButtons(this, order);
            }
        }

        private void SetupOrderStatusImages(TimeslotReservationCell control, Order order)
        {
            control.orderStatusImage.IsVisible = true;

            // Matching is exact and case-sensitive. "Canceled" and "Returned" share one image, and
            // any other status, null included, falls to UnknownStatusEvent.
            switch (order.Status)
            {
                case "Processing":
                    control.orderStatusImage.Source = "ProcessingOrderEvent";
                    break;
                case "Submitted":
                    control.orderStatusImage.Source = "OrderConfirmedEvent";
                    break;
                case "En-route":
                    control.orderStatusImage.Source = "InTransitEvent";
                    break;
                case "Delivered":
                    control.orderStatusImage.Source = "OrderDeliveredEvent";
                    break;
                case "Canceled":
                    control.orderStatusImage.Source = "OrderCanceledEvent";
                    break;
                case "Returned":
                    control.orderStatusImage.Source = "OrderCanceledEvent";
                    break;
                default:
                    control.orderStatusImage.Source = "UnknownStatusEvent";
                    break;
            }
        }

        private void SetupOrderButtons(TimeslotReservationCell control, Order order)
        {
            // This runs for every order, so it hides a ChangeButton that a reservation bound
            // earlier made visible.
            ChangeButton.IsVisible = false;
            if (order != null)
            {
                // Delivered wins over both flags. For example, Modifiable true with Trackable
                // false gives "See Details" and "Modify", while both true gives "Track Delivery"
                // and "Modify". FirstButtonClicked and SecondButtonClicked repeat these tests in
                // this order.
                if (order.Status == "Delivered")
                {
                    control.FirstButton.Text = "See Details";
                    control.SecondButton.Text = "Review";
                    control.SecondButton.BackgroundColor = Color.FromHex("#408245");
                }
                else if (order.Modifiable && order.Trackable)
                {
                    control.FirstButton.Text = "Track Delivery";
                    control.SecondButton.Text = "Modify";
                    control.SecondButton.BackgroundColor = Color.FromHex("#F68139");
                }
                else if (order.Modifiable)
                {
                    control.FirstButton.Text = "See Details";
                    control.SecondButton.Text = "Modify";
                    control.SecondButton.BackgroundColor = Color.FromHex("#F68139");
                }
                else if (order.Trackable)
                {
                    control.FirstButton.Text = "See Details";
                    control.SecondButton.Text = "Track";
                    control.SecondButton.BackgroundColor = Color.FromHex("#408245");
                }
                else
                {
                    control.FirstButton.Text = "See Details";
                    control.SecondButton.Text = "Shop";
                    control.SecondButton.BackgroundColor = Color.FromHex("#408245");
                }
            }
        }

        private void SetReservationCell(TimeslotReservationCell control, ReservationDetail reservation)
        {
            if (reservation != null)
            {
                // Only the status image is hidden here. An order bound later turns it back on in
                // SetupOrderStatusImages and sets its own texts in SetOrderCell.
                control.orderStatusImage.IsVisible = false;
                control.orderStatusLabel.Text = "YOUR WEEKLY RESERVATION";
                control.orderDate.Text = reservation.CtreservationDateTime.Date.ToString("dddd, MMM dd");
                // A null time range sets the text to null, which clears the label.
                control.orderTimeslot.Text = reservation.CtreservationTimeRange?.ToUpper();
                control.orderId.IsVisible = false;
                control.ChangeButton.IsVisible = true;
            }
        }

        private void FirstButtonClicked(object sender, EventArgs e)
        {
            // If the button's binding context isn't an Order, as in a reservation cell, the tap
            // does nothing.
            Order order = (sender as Button).BindingContext as Order;
            if (order != null)
            {
                // Only an order that is both Modifiable and Trackable, and not Delivered, goes to
                // tracking here. Every other order opens its receipt, which matches the "See
                // Details" label.
                if (order.Status == "Delivered")
                {
                    SeeDetails(order);
                }
                else if (order.Modifiable && order.Trackable)
                {
                    ShowTrackOrderView(order);
                }
                else
                {
                    SeeDetails(order);
                }
            }
        }

        private void SecondButtonClicked(object sender, EventArgs e)
        {
            Order order = (sender as Button).BindingContext as Order;
            if (order != null)
            {
                // The order of checks follows SetupOrderButtons: a Modifiable order goes to modify
                // even when it is also Trackable. An order with neither flag that isn't Delivered
                // goes to ShopFromOrder, which matches "Shop".
                if (order.Status == "Delivered")
                {
                    ShowTrackOrderView(order);
                }
                else if (order.Modifiable)
                {
                    ModifyButtonClicked(order);
                }
                else if (order.Trackable)
                {
                    ShowTrackOrderView(order);
                }
                else
                {
                    ShopFromOrder(order);
                }
            }
        }

        private void ChangeButtonClicked(object sender, EventArgs e)
        {
            // The address id comes from AddressService, not from the bound reservation. The second
            // argument is a fixed string passed on unchanged.
            FormsHelper.ShowTimeslotsForReservation(AddressService.Instance.ReservationAddressId, "Track Orders/Reservation");
        }

        private void ShowTrackOrderView(Order order)
        {
            FormsHelper.TrackOrder(order, false);
        }

        private void SeeDetails(Order order)
        {
            // Both callers check for null first, so the fallback id 0 is used only if this is
            // called with null.
            FormsHelper.ViewReceipt(order?.Id ?? 0, true, "");
        }

        private void ModifyButtonClicked(Order order)
        {
            FormsHelper.ModifyOrder(order);
        }

        /// <summary>
        /// Because this is async void, an exception from GetOrderDetails is not returned to the
        /// caller. It is caught and taken as no details, so the spinner is hidden and the alert
        /// shown.
        /// </summary>
        private async void ShopFromOrder(Order order)
        {
            // The spinner is shown before the await. Since the catch swallows every exception,
            // execution always reaches HideSpinner.
            IProgressSpinnerHandle spinner = ProgressHelper.ShowGlobalProgressSpinner();
            OrderDetail orderDetails = null;
            try
            {
                orderDetails = await OrderService.Instance.GetOrderDetails(order.Id, false);
            }
            catch (Exception)
            {
            }
            spinner.HideSpinner();
            if (orderDetails == null)
            {
                AlertHelper.ShowAlert("Couldn't Find Order Details For Order #" + order.Id);
                return;
            }
            // This is reached only when details were loaded, so FormsHelper never gets null
            // details from this method.
            FormsHelper.ShopFromOrder(order, orderDetails);
        }
    }
}
