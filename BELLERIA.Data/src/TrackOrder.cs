/*
 * Defines an order-tracking GET request keyed by order id, and response types for order data with
 * status, events, exceptions and delivery details. OrderTrackingStatus.Code copies every assigned
 * code into the static OrderData.CurrentStatusCode. Each event's Icon compares its own code
 * against that shared value to choose a current or past icon. So Status has to be set before Icon
 * is read, and the shared value is whatever code was assigned last across all instances.
 */
using Talvador.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
	[Endpoint("/ordertracker/", HttpMethod.Get)]
	public class TrackOrderRequest : FdRequest
	{
		public long OrderId;
		public string AccessToken = "YOUR_ACCESS_TOKEN";
	}

	public class TrackOrderResponse : FdResponse
	{
		public OrderData Data { get; set; }
	}

	public class OrderData
	{
		public long Id { get; set; }

		public OrderTrackingStatus Status { get; set; }

		public List<OrderTrackingEvent> Events { get; set; }

		public List<OrderTrackingException> Exceptions { get; set; }

		public string Modify_text { get; set; }

		public bool Is_modifiable { get; set; }

		public bool AllowSelfCredit { get; set; }

		public string First_Name { get; set; }

		public string Last_Name { get; set; }

		public string Address1 { get; set; }

		public string Apt { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		public string Zip { get; set; }

		public string Phone_number { get; set; }

		public string Special_instructions { get; set; }

		public int Shorted_count { get; set; }
		public int Shorted_sub_count { get; set; }
		public int Substitute_count { get; set; }
		public int Progress_index { get; set; }

		public string Error { get; set; }

		[IgnoreDataMember]
		public string UserName
		{
			// A null part concatenates as empty, so a missing last name yields the first name
			// followed by a trailing space.
			get { return First_Name + " " + Last_Name; }
		}

		[IgnoreDataMember]
		public string Address {
			// Apt always follows a comma. Example: Address1 "12 Oak St" with a null Apt gives "12
			// Oak St, ".
			get { return Address1 + ", " + Apt; }
		}

		/// <summary>
		/// Static, so one value is shared by every OrderData. It is written by
		/// OrderTrackingStatus.Code and read by OrderTrackingEvent.Icon.
		/// </summary>
		public static string CurrentStatusCode { get; set; }
	}


	public class OrderTrackingException
	{
		public string Text {
			get;
			set;
		}
	}

	public class OrderTrackingStatus
	{
		private string _code;
		public string Code {
			get { return _code; }
			set {
				// Every assignment, null included, overwrites the shared current code for all
				// orders.
				_code = value;
				OrderData.CurrentStatusCode = _code;
			}
		}

		public string Description
		{
			get;
			set;
		}

		public string Additional_text
		{
			get;
			set;
		}
	}

	public class OrderTrackingEvent
	{
		public string Event_description
		{
			get;
			set;
		}

		public string Event_day
		{
			get;
			set;
		}

		public string Event_hour
		{
			get;
			set;
		}

		public string Event_code
		{
			get;
			set;
		}

		[IgnoreDataMember]
		public string Icon
		{
			get
			{
				string result = string.Empty;

				// Most codes choose the plain icon when they equal the current status and the
				// "Past" variant otherwise. NEW, DLV, DLC, DAT, REF and OR ignore the status. CRO
				// is current only while the status is SUB. Unlisted codes, null included, use the
				// UnknownStatus pair.
				switch (Event_code) {
					case "NEW":

						result = "ProcessingOrderEvent";

						break;

					case "CRO":
						// Example: with status SUB, a CRO event shows OrderConfirmedEvent; once
						// the status becomes PRC, it shows OrderConfirmedEventPast.
						if (OrderData.CurrentStatusCode == "SUB") {
							result = "OrderConfirmedEvent";
						} else {
							result = "OrderConfirmedEventPast";
						}
						break;

					case "PRC":
						result = (OrderData.CurrentStatusCode == Event_code) ? "PackingOrderEvent" : "PackingOrderEventPast";
						break;

					case "CAN":
						result = (OrderData.CurrentStatusCode == Event_code) ? "OrderCanceledEvent" : "OrderCanceledEventPast";
						break;

					// The four VS_ codes share the heavy-traffic icon pair, but each is marked
					// current only when the status equals that exact code.
					case "VS_TRF":
						result = (OrderData.CurrentStatusCode == Event_code) ? "HeavyTrafficEvent" : "HeavyTrafficEventPast";
						break;

					case "AUF":
						result = (OrderData.CurrentStatusCode == Event_code) ? "PaymentErrorEvent" : "PaymentErrorEventPast";
						break;

					// DPH and ENR share the in-transit icons, each compared against its own code.
					case "DPH":
						result = (OrderData.CurrentStatusCode == Event_code) ? "InTransitEvent" : "InTransitEventPast";
						break;

					case "ENR":
						result = (OrderData.CurrentStatusCode == Event_code) ? "InTransitEvent" : "InTransitEventPast";
						break;

					case "CLS":
						result = (OrderData.CurrentStatusCode == Event_code) ? "WeAreCloseEvent" : "WeAreCloseEventPast";
						break;

					case "NXT":
						result = (OrderData.CurrentStatusCode == Event_code) ? "YouAreNextEvent" : "YouAreNextEventPast";
						break;

					case "VS_WTR":
						result = (OrderData.CurrentStatusCode == Event_code) ? "HeavyTrafficEvent" : "HeavyTrafficEventPast";
						break;

					case "VS_TEC":
						result = (OrderData.CurrentStatusCode == Event_code) ? "HeavyTrafficEvent" : "HeavyTrafficEventPast";
						break;

					case "VS_GEN":
						result = (OrderData.CurrentStatusCode == Event_code) ? "HeavyTrafficEvent" : "HeavyTrafficEventPast";
						break;

					case "DLV":

						result = "OrderDeliveredEvent";

						break;

					case "DLC":

						result = "OrderDeliveredEvent";

						break;

					case "DAT":

						result = "HeavyTrafficEvent";

						break;

					case "REF":

						result = "OrderCanceledEvent";

						break;

					case "OR":
						result = "OrderCanceledEvent";

						break;

					default:

						result = (OrderData.CurrentStatusCode == Event_code) ? "UnknownStatusEvent" : "UnknownStatusEventPast";

						break;
				}

				return result;
			}
		}

		[IgnoreDataMember]
		public string TopLineColor
		{
			get
			{

				// The colour depends only on the event code; the status plays no part. CAN, NEW,
				// and the PRC/CRO pair each get their own value. Every other code, unknown ones
				// included, gets one shared value, so this starting value is always overwritten.
				string result = "#ffffff";

				switch (Event_code) {

					case "CAN":
						result = "#D8320F";
						break;

					case "VS_TRF":
						result = "#529011";
						break;

					case "VS_WTR":
						result = "#529011";
						break;

					case "VS_TEC":
						result = "#529011";
						break;

					case "VS_GEN":
						result = "#529011";
						break;

					case "AUF":
						result = "#529011";
						break;

					case "NEW":
						result = "#9B9896";
						break;

					case "PRC":
						result = "#8c5d94";
						break;

					case "ENR":
						result = "#529011";
						break;

					case "CLS":
						result = "#529011";
						break;

					case "NXT":
						result = "#529011";
						break;

					case "DLV":
						result = "#529011";
						break;

					case "DLC":
						result = "#529011";
						break;

					case "CRO":
						result = "#8c5d94";
						break;

					case "DAT":
						result = "#529011";
						break;

					case "REF":
						result = "#529011";
						break;

					case "OR":
						result = "#529011";
						break;

					default:
						result = "#529011";

						break;
				}

				return result;
			}
		}

		/// <summary>
		/// This and the two Disable flags are not computed here and are kept out of serialization.
		/// </summary>
		[IgnoreDataMember]
		public string BottomLineColor {
			get;
			set;
		}

		[IgnoreDataMember]
		public bool DisableTopLine {
			get;
			set;
		}

		[IgnoreDataMember]
		public bool DisableBottomLine {
			get;
			set;
		}
	}
}
