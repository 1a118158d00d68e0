/*
 * Holds one delivery window and turns it into the text shown in the cart and at checkout. StartDZ
 * and EndDZ convert Start and End into the America/New_York zone, and each formatter reads those
 * converted values. GetTimeZoneQualification adds " EST" only when the device's base UTC offset
 * differs from that zone's, so devices already in that zone see plain times.
 */
using Talvador.Core;
using BELLERIA.Data;
using System;

namespace BELLERIA.Data
{
    /// <summary>
    /// A timeslot.
    /// </summary>
    public class Timeslot
    {
        public bool Full { get; set; }

        public long Id { get; set; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public static TimeZoneInfo DeliveryAddressTimeZone
        {
            get
            {
                // Looked up again on every access, and each DZ property and zone check goes
                // through this lookup.
                return Providers.FindSystemTimeZoneById("America/New_York");
            }
        }

        public DateTime StartDZ
        {
            // The Kind of Start decides the source zone: Utc values convert from UTC, while Local
            // or Unspecified values convert from the device's zone.
            get { return TimeZoneInfo.ConvertTime(Start, DeliveryAddressTimeZone); }
        }

        public DateTime EndDZ { get { return TimeZoneInfo.ConvertTime(End, DeliveryAddressTimeZone); } }

        public DateTime CutoffDate { get; set; }
        public decimal SteeringDiscount { get; set; }
        public bool EcoFriendly { get; set; }
        public bool IsDepot { get; set; }
        public bool AlcoholRestricted { get; set; }
        public decimal PremiumAmount { get; set; }
        public bool PremiumSlot { get; set; }
        public string MinOrderMessage { get; set; }
        public decimal MinOrderAmt { get; set; }
        public bool MinOrderMet { get; set; }
        public decimal DeliveryFee { get; set; }
        public decimal PromoDeliveryFee { get; set; }
        public bool Unavailable { get; set; }
        public bool IsEarlyAM { get; set; }
        public bool ChefsTable { get; set; }
        public bool MinOrderSlot { get; set; }
        public bool MidWeekDlvPassApplicable { get; set; }
        public bool PremiumAmountWaived { get; set; }
        public bool SameDaySlot { get; set; }

        public int TimeslotDuration { get; set; }
        public bool SoldOut { get; set; }
        public bool Selected { get; set; }

        public bool IsFdxSlot { get; set; }

        public string FormattedDeliveryProperty
        {
            get { return FormattedDelivery(); }
        }

        public static string GetTimeZoneQualification()
        {
            // Compares only standard offsets, not daylight saving. A device in Chicago (-6)
            // against New York (-5) gets " EST", while a device set to New York gets null.
            if (TimeZoneInfo.Local.BaseUtcOffset != DeliveryAddressTimeZone.BaseUtcOffset)
            {
                return " EST";
            }
            // Concatenating null in C# adds nothing, so formatters get bare times in this case.
            return null;

        }

        public string CalculatePromoDiscountedDeliveryFee()
        {
            // A DeliveryFee of 5.99 with a SteeringDiscount of 2.00 gives "$3.99" under an en-US
            // culture.
            return (this.DeliveryFee - this.SteeringDiscount).ToString("C");
        }

        public string FormattedDeliveryWithDateFullTime(string separator = "\n")
        {
            string date;
            // The label is "Today" or "Tomorrow" when it applies, and otherwise the full weekday
            // name of the delivery-zone date.
            if (StartDZ.IsToday())
                date = "Today";
            else if (StartDZ.IsTomorrow())
                date = "Tomorrow";
            else
                date = StartDZ.Date.ToString("dddd");
            return date + separator + FormattedDelivery();
        }

        public string FormattedDeliveryWithDate(string separator = "\n", string oldDateFormat = "dddd")
        {
            string date;
            if (StartDZ.IsToday())
                date = "Today";
            else if (StartDZ.IsTomorrow())
                date = "Tomorrow";
            else
                date = StartDZ.Date.ToString(oldDateFormat);
            return date + separator + FormattedDelivery();
        }

        /// <summary>
        /// Formats the delivery time into a string suitable for display
        /// to a customer.
        /// </summary>
        /// <returns></returns>
        public string FormattedDelivery()
        {
            // The minutes are left out on the hour. A 9:00–11:30 slot becomes "9am - 11:30am"
            // after lowercasing, followed by any zone suffix.
            var startTime =
                StartDZ.Minute == 0
                ? StartDZ.ToString("htt - ")
                : StartDZ.ToString("h:mmtt - ");
            var endTime = EndDZ.Minute == 0 ? EndDZ.ToString("htt") : EndDZ.ToString("h:mmtt");

            var timeZone = GetTimeZoneQualification();
            return (startTime + endTime).ToLower() + timeZone;
        }

        /// <summary>
        /// This format is relevant for the desktop checkout page while selecting the timeslot.
        /// Until desktop does not adopt the styling and spacing as the shopping cart page,
        /// this will be the go-to format for all the places in and after the checkout where you want
        /// to display and send the timeslot info.
        /// </summary>
        /// <returns></returns>
        public string FormattedDeliveryForCheckout()
        {
            // Only the time part is lowercased, so the abbreviated weekday and the unpadded
            // month/day keep their case. A 9:00–11:00 slot gives "9 - 11 am", while a 9:30 start
            // gives "9:30 am-11 am".
            var day = StartDZ.ToString("ddd M/d, ");
            var startTime =
                StartDZ.Minute == 0
                ? StartDZ.ToString("h - ")
                : StartDZ.ToString("h:mm tt-");
            var endTime = EndDZ.Minute == 0 ? EndDZ.ToString("h tt") : EndDZ.ToString("h:mm tt");

            var timeZone = GetTimeZoneQualification();
            return day + (startTime + endTime).ToLower() + timeZone;
        }

        public string CheckoutFormat()
        {
            return FormattedDeliveryWithDateFullTime(", ");
        }

        public string CheckoutFormatFDR()
        {
            // "hh" pads hours to two digits, so 9–11 gives "09 - 11 AM " followed by the culture's
            // long date pattern. Nothing here is lowercased.
            return StartDZ.ToString("hh - ") +  EndDZ.ToString("hh tt ") + StartDZ.ToString("D") + GetTimeZoneQualification();
        }

        public override string ToString()
        {
            // Shows the raw Start and End values rather than the delivery-zone ones.
            return
                string.Format(
                              "[Timeslot: Selected={0}, Full={1}, Id={2}, Start={3}, End={4}, CutoffDate={5}, AlcoholRestricted={6}, DeliveryFee={7}, PromoDeliveryFee={8}, Unavailable={9}]",
                              Selected, Full, Id, Start, End, CutoffDate, AlcoholRestricted, DeliveryFee,
                              PromoDeliveryFee, Unavailable);
        }

        public string GreetingOrderFormatFDR()
        {
            return GreetingOrderFormatFDR(StartDZ, EndDZ);
        }

        public static string GreetingOrderFormatFDR(DateTime start, DateTime end)
        {
            // For a 9–11 morning slot this builds "09-11AM", which then goes to the string
            // overload.
            var time = start.ToString("hh-") + end.ToString("hhtt");
            return GreetingOrderFormatFDR(start, time);
        }

        public static string GreetingOrderFormatFDR(DateTime date, string time)
        {
            // A null or empty time yields only the date, written as the abbreviated day and
            // zero-padded MM/dd with a trailing space; the zone suffix is added only when a time
            // is present.
            if (time == null) time = string.Empty;
            if (!string.IsNullOrEmpty(time))
            {
                time = time + GetTimeZoneQualification();
            }
            return date.ToString("ddd MM/dd ") + time;
        }
    }
}
