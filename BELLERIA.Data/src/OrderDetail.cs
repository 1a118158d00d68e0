/*
 * Holds one order's detail and builds display text from it. Day labels read Today or Tomorrow when
 * the extension checks say so, and a delivery or pickup heading is chosen by AddressService's
 * static flag. It also formats a numeric date and a currency total.
 */
using System;
using BELLERIA.Data;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class OrderDetail
    {
        public long OrderNumber { get; set; }
        public int ModifyCount { get; set; }
        public string Status { get; set; }
        public DateTime ModificationCutoffTime { get; set; }
        public DateTime ReservationDateTime { get; set; }
        public string ReservationTimeRange { get; set; }
        public bool Modifiable { get; set; }
        public Address DeliveryAddress { get; set; }
        public Payment PaymentMethod { get; set; }
        public CartDetail CartDetail { get; set; }

        public string DeliveryTimeLabel
        {
            get
            {
                // Falls back to the weekday name, such as Friday, when the reservation is neither
                // today nor tomorrow.
                var dayLabel = ReservationDateTime.DayOfWeek.ToString();
                if (ReservationDateTime.IsToday())
                {
                    dayLabel = "Today";
                }
                else if (ReservationDateTime.IsTomorrow())
                {
                    dayLabel = "Tomorrow";
                }

                // A newline separates the heading from the day label and time range.
                return $"{(AddressService.PickupIsSelected ? "Fresh and tasty food can be picked up" : "Fresh and tasty food will be delivered")}:\n{dayLabel} {this.ReservationTimeRange}";
            }
        }

        public string ModificationCutOffLabel
        {
            get
            {
                string str = this.ModificationCutoffTime.DayOfWeek.ToString();
                if (this.ModificationCutoffTime.IsToday())
                {
                    str = "Today";
                }
                else if (this.ModificationCutoffTime.IsTomorrow())
                {
                    str = "Tomorrow";
                }
                // "t" is the current culture's short time pattern, placed after the day label and
                // a comma.
                return $"{str}, {this.ModificationCutoffTime.ToString("t")}" ;

            }
        }

        public string DeliveryWindowFormatted
        {
            get
            {
                string day = this.ReservationDateTime.DayOfWeek.ToString();

                // Month, day and year follow in that order with no zero padding, on a line below
                // the weekday and range.
                return day + ", " + this.ReservationTimeRange + "\n" + ReservationDateTime.Month.ToString() + "/" + ReservationDateTime.Day.ToString() + "/" + ReservationDateTime.Year.ToString();
            }
        }

        public string EstTotalLabel
        {
            get
            {
                // "C" formats the total as currency for the current culture.
                return  $"{this.CartDetail.EstimatedTotal.ToString("C")}";
            }
        }
    }
}
