/*
 * Sends taps on the home page's order header to the right follow-up screen, based on the pending
 * orders and reservation in the page's shared pendingOrdersResponse field. Each handler reads that
 * field and hands navigation to FormsHelper, so the field must be filled before any of them runs.
 */
using System;
using System.Linq;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using SharedForms.Controls;
using SharedForms.Interfaces;

namespace SharedForms.Views.Home
{
	public partial class HomePage : ContentPage
	{
		/// <summary>
		/// Picks one destination: a reservation plus orders, or more than one order, shows the
		/// combined list; a single order is routed by its status; a reservation alone shows its
		/// timeslots; with nothing pending, nothing happens.
		/// </summary>
		void SingleHeaderButtonClicked()
        {
            if (pendingOrdersResponse.Reservation != null && pendingOrdersResponse.Orders?.Count > 0)
            {
                //show the reservation and order warning if both pending.
                FormsHelper.ShowPendingOrdersAndReservations(pendingOrdersResponse);
            }
            else if (pendingOrdersResponse.Orders?.Count > 0)
            {
                if (pendingOrdersResponse.Orders?.Count > 1)
                {
                    FormsHelper.ShowPendingOrdersAndReservations(pendingOrdersResponse);
                }
                else
                {
                    // With exactly one order, Delivered always tracks; En-route tracks only when
                    // Trackable and otherwise opens the receipt; any other status prefers
                    // modifying, then tracking, then the receipt.
                    if (pendingOrdersResponse.Orders.FirstOrDefault().Status == "Delivered")
                    {
                        FormsHelper.TrackOrder(pendingOrdersResponse.Orders.FirstOrDefault(), false);
                    }
                    else if (pendingOrdersResponse.Orders.FirstOrDefault().Status == "En-route")
                    {
                        if (pendingOrdersResponse.Orders.FirstOrDefault().Trackable)
                            FormsHelper.TrackOrder(pendingOrdersResponse.Orders.FirstOrDefault(), false);
                        else
                            FormsHelper.ViewReceipt(pendingOrdersResponse.Orders.FirstOrDefault()?.Id ?? 0);
                    }
                    else
                    {
                        if (pendingOrdersResponse.Orders.FirstOrDefault().Modifiable)
                            FormsHelper.ModifyOrder(pendingOrdersResponse.Orders.FirstOrDefault());
                        else if (pendingOrdersResponse.Orders.FirstOrDefault().Trackable)
                            FormsHelper.TrackOrder(pendingOrdersResponse.Orders.FirstOrDefault(), false);
                        else
                            FormsHelper.ViewReceipt(pendingOrdersResponse.Orders.FirstOrDefault()?.Id ?? 0);
                    }
                }
            }
            else if (pendingOrdersResponse.Reservation != null)
            {
                //user has a reservation but no orders, we show the timeslots of the reservation
                FormsHelper.ShowTimeslotsForReservation(pendingOrdersResponse.Reservation.ReservationAddressId, "Track Orders/Reservation");
            }
            
		}

		/// <summary>
		/// With an empty Orders list, FirstOrDefault hands null to TrackOrder.
		/// </summary>
		void TrackOrderClicked()
        {
			FormsHelper.TrackOrder(pendingOrdersResponse.Orders.FirstOrDefault(), false);
        }

		/// <summary>
		/// With an empty Orders list, FirstOrDefault hands null to ModifyOrder.
		/// </summary>
		void ModifyOrderClicked()
        {
			FormsHelper.ModifyOrder(pendingOrdersResponse.Orders.FirstOrDefault());
        }

		void ShopPastItems()
		{
			FormsHelper.SwitchToTab(GlobalTabSection.MyStore, "Your Top Items");
		}
		
		void OrderDeliveryLinkTapped(object sender, EventArgs e)
		{
			// Acts only for a lone order with no reservation; if that order is null, the receipt
			// is requested for id 0.
			if (pendingOrdersResponse.Reservation == null && pendingOrdersResponse.Orders?.Count == 1)
				FormsHelper.ViewReceipt(pendingOrdersResponse.Orders?.FirstOrDefault()?.Id ?? 0);
		}
	}
}
