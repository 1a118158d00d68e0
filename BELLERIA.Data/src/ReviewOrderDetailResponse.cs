/*
 * Checkout review reply carrying the delivery address, cart, reserved time slot, payment method,
 * editability and feature impressions.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
	using BELLERIA.Data;
	public class ReviewOrderDetailResponse : FdResponse
	{
		public bool Modifiable { get; set; }

		public Address DeliveryAddress { get; set; }

		public CartDetail CartDetail { get; set; }

		public DateTime? ReservationDateTime { get; set; }

		public string ReservationTimeRange { get; set; }

		public Payment PaymentMethod { get; set; }

		public FeatureImpressions FeatureImpressions { get; set; }
	}
}
