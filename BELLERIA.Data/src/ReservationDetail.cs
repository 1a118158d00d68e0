/*
 * Reservation details: two DateTime values, a time range as text, and the address held both as an
 * object and as an optional id.
 */
using System;

namespace BELLERIA.Data
{
    public class ReservationDetail
    {
        public DateTime CtreservationDateTime { get; set; }

        public DateTime CtreservationCutoffTime { get; set; }

        public string CtreservationTimeRange { get; set; }

        public Address ReservationAddress { get; set; }

        public long? ReservationAddressId { get; set; }

        public string Address1 { get; set; }

        public string Apt { get; set; }

    }


}
