/*
 * Shows a pending order's reservation by copying the orders and reservation from the given
 * response into bindable properties, then binding the page to itself. Its command switches to the
 * My Store tab's order history.
 */
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.Home
{
	public partial class TimeslotReservationPage : ContentPage
	{
		ICommand _showOrdersHistoryCommand;
		List<Order> _orders = new List<Order>();
		ReservationDetail _reservation = new ReservationDetail();
		OrderPendingResponse _orderPendingResponse;
		/// <summary>
		/// Static and reassigned by every constructor, so invoking it reloads only the newest
		/// page's reservation from TimeSlotService.
		/// </summary>
		public static Action RefreshPage;

		public List<Order> Orders { 
			get => _orders; 
			set {
				// object.Equals skips notification for the same or an equal value, so bindings
				// aren't refreshed needlessly.
				if (Equals(_orders, value))
					return;
				_orders = value;
				OnPropertyChanged(nameof(Orders));
			} 
		}
		public ReservationDetail Reservation { 
			get => _reservation; 
			set {
				if (Equals(_reservation, value))
					return;
				_reservation = value;
				OnPropertyChanged(nameof(Reservation));
			} 
		}
		public ICommand ShowOrdersHistoryCommand
		{
			get => _showOrdersHistoryCommand; set
			{
				if (Equals(_showOrdersHistoryCommand, value))
					return;
				_showOrdersHistoryCommand = value;
				OnPropertyChanged(nameof(ShowOrdersHistoryCommand));
			}
		}
		public TimeslotReservationPage(OrderPendingResponse orderPendingResponse)
		{
			InitializeComponent();
			ShowOrdersHistoryCommand = new Command(ShowOrdersHistoryPage);
			_orderPendingResponse = orderPendingResponse;
			Orders = _orderPendingResponse.Orders;
			Reservation = _orderPendingResponse.Reservation;

			RefreshPage = () =>
			{
				Reservation = TimeSlotService.Instance.ReservationDetail;
			};

			// Set last, so bindings first read already-populated properties.
			BindingContext = this;
		}
		void ShowOrdersHistoryPage()
		{
			FormsHelper.SwitchToTab(GlobalTabSection.MyStore, "Order History");
		}
	}
}
