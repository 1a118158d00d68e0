/*
 * Carries a self-credit order's sale id, requested date, delivery window and standing order name.
 * It turns the window's start and end, given as milliseconds since the Unix epoch in UTC, into
 * local DateTime values and two display strings.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	public class SelfCreditOrder
	{
		public long SaleId {
			get;
			set;
		}

		public string RequestedDate;
		public double DeliveryStart;
		public double DeliveryEnd;
		public string StandingOrderName;
		/// <summary>
		/// Example: DeliveryStart 3600000 adds one hour to the UTC epoch; the result is then
		/// converted to the machine's local zone.
		/// </summary>
		public System.DateTime DeliveryStartDateTime {
			get {
				System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
				dt = dt.AddMilliseconds(DeliveryStart).ToLocalTime();
				return dt;
			}
		}

		public System.DateTime DeliveryEndDateTime {
			get {
				System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
				dt = dt.AddMilliseconds(DeliveryEnd).ToLocalTime();
				return dt;
			}
		}

		/// <summary>
		/// Minutes appear only when they are not zero. A 9:00 AM start and a 10:30 AM end give "Mon
		/// 9AM-10:30AM" followed by the end's month/day. Day and AM/PM text follow the current
		/// culture.
		/// </summary>
		public string TimeslotString {
			get {
				string timeSlot = DeliveryStartDateTime.ToString("ddd ");
				if (DeliveryStartDateTime.ToString("mm") != "00") {
					timeSlot += DeliveryStartDateTime.ToString("h:mmtt-");
				} else {
					timeSlot += DeliveryStartDateTime.ToString("htt-");
				}

				if (DeliveryEndDateTime.ToString("mm") != "00") {
					timeSlot += DeliveryEndDateTime.ToString("h:mmtt");
				} else {
					timeSlot += DeliveryEndDateTime.ToString("htt");
				}
				timeSlot = timeSlot + " " + DeliveryEndDateTime.ToString("MM/dd");

				return timeSlot;
			}
		}

		/// <summary>
		/// Always drops minutes, so 9:30 shows as 9AM, and appends the start's full date including
		/// the year.
		/// </summary>
		public string TimeslotStringLong {
			get {
				string timeSlot = DeliveryStartDateTime.ToString("ddd")+ " " +
					DeliveryStartDateTime.ToString("htt") + "-" +
					DeliveryEndDateTime.ToString("htt") + " " +
					DeliveryStartDateTime.ToString("MM/dd/yyyy");

				return timeSlot;
			}
		}
	}
}
