/*
 * Holds the server's reply to order submission and turns its error map and error text into yes/no
 * checks, so callers can tell which checkout problem stopped the order.
 */
using System;
using System.Linq;

namespace BELLERIA.Data
{
    public class SubmitOrderResponse : FdResponse
    {
        public OrderDetail OrderDetails;

        public Boolean AddressValidForAlcohol { get; set; }
        public Boolean TimeSlotValidForAlcohol { get; set; }
        public Boolean AgeVerified { get; set; }
        public Boolean AppReviewEnabled { get; set; }
        public UnavailabilityData UnavaialabilityData { get; set; }
        public DateTime ModificationCutoffTime { get; set; }

		public long? OrderNumber { get; set; }

        /// <summary>
        /// True only when the alcohol timeslot flag is false and the error text contains the
        /// lowercase word "alcohol"; the match is case-sensitive, so "Alcohol" alone does not
        /// count.
        /// </summary>
        public bool InvalidTimeslot
        {
            get { return !TimeSlotValidForAlcohol && ErrorString != null && ErrorString.Contains("alcohol"); }
        }

        public bool InvalidAddress
        {
            get
            {
                return Errors.ContainsKey(ApiErrors.AlcoholDeliveryAreaRestriction);
            }
        }

        /// <summary>
        /// Even when the InvalidReservation key is present, the result is false if ErrorString is
        /// null. Otherwise any one of four signals is enough: that key, an error value exactly
        /// equal to one of the two reservation strings, or error text mentioning an expired
        /// timeslot reservation. For example, Errors {"x": "Reservation"} with a non-null
        /// ErrorString gives true.
        /// </summary>
        public bool InvalidReservation
        {
            get
            {
                return Errors != null && ErrorString != null && (Errors.ContainsKey(ApiErrors.InvalidReservation)
                    || Errors.Where(e => e.Value == "Error processing checkout – Reservation").Any() 
					|| Errors.Where(e => e.Value == "Reservation").Any()
					|| ErrorString.Contains("timeslot reservation has expired"));
            }
        }

        public bool ATPError
        {
            get
            {
                return Errors.ContainsKey(ApiErrors.ATPError);
            }
        }

        public bool UnverifiedAge
        {
            get
            {
                // Tested against the literal key "didnot_agree" rather than an ApiErrors constant.
                return Errors.ContainsKey("didnot_agree");
            }
        }
    }
}
