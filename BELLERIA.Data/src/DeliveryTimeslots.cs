/*
 * Holds the delivery timeslots returned for an account, with helpers that group them by start day.
 * The day filters keep only slots whose cutoff is still in the future.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
    public class DeliveryTimeslots
    {

        public long? ReservedTimeslotId { get; set; }

        public long? SelectedTimeslotId { get; set; }

        public bool ShowPremiumSlots { get; set; }

        public bool ShowDPTermsAndConditions { get; set; }

        public bool MinOrderReqd { get; set; }

        public List<Timeslot> TimeSlots { get; set; }

        /// <summary>
        /// Errors we don't want to display as an error
        /// </summary>
        public List<Restriction> Restrictions { get; set; }

        public List<Timeslot> TimeSlotsToday()
        {
            // TimeSlots must be set, because Where throws on a null source. GetAllDeliveryDates
            // instead returns null in that case.
            return TimeSlots.Where(ts => ts.StartDZ.Date == DateTime.Today.Date && ts.CutoffDate > DateTime.Now).ToList();
        }

        public List<Timeslot> TimeSlotsTomorrow()
        {
            return TimeSlots.Where(ts => ts.StartDZ.Date == DateTime.Today.AddDays(1).Date && ts.CutoffDate > DateTime.Now).ToList();
        }

        public List<Timeslot> TimeSlotsForDate(DateTime date)
        {
            // The date is compared with StartDZ.Date exactly, so a date that carries a time of day
            // matches no slots.
            return TimeSlots.Where(ts => ts.StartDZ.Date == date && ts.CutoffDate > DateTime.Now).ToList();
        }

        public List<DateTime> GetAllDeliveryDates()
        {
            return TimeSlots?.Select(ts => ts.StartDZ.Date).Distinct().ToList();
        }

    }

    public class Restriction
    {
        public string Errors { get; set; }
        public string Message { get; set; }
    }

}
