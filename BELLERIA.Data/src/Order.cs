/*
 * Models one order as listed in order history, with helpers for the greeting screen, plus a
 * registration response that flags an existing-account error.
 */
using Talvador.Core;
using BELLERIA.Data;
using System;
using System.Net.Http;

namespace BELLERIA.Data
{
    public class Order
    {
        public long Id { get; set; }
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public Timeslot DeliveryTimeslot { get; set; }
        public bool PendingDeliveryOrder { get; set; }
        public bool Shoppable { get; set; }
        public bool Modifiable { get; set; }
        public bool Refused { get; set; }
        public bool Trackable { get; set; }
        public bool ExpressOrder { get; set; }

        public bool IsOnGreeting
        {
            get
            {
                // True while the delivery slot ends today or later and the status is not exactly
                // "Canceled". The string comparison is case-sensitive.
                return (this.DeliveryTimeslot.End.Date >= DateTime.Today &&
                        this.Status != "Canceled");
            }
        }

        public string GreetingOrderStatus
        {
            get
            {
                switch (Status)
                {
                    case "En-route":
                        return "Your order is on the way!";
                    case "Delivered":
                        return "We've delivered your order";
                    case "Processing":
                        return "We're processing your order";
                    default:
                        // Any other status is embedded as sent, so "Canceled" gives "Your order is
                        // Canceled".
                        return $"Your order is {Status}";
                }
            }
        }

        public OrderDetail OrderDetails { get; set; }
    }


    public class RegistrationResponse : LoginResponse
    {
        public bool AccountExistsError
        {
            get
            {
                // An existing account is reported through the GENERIC0 key in Errors.
                return Errors.ContainsKey("GENERIC0");
            }
        }
    }
}
