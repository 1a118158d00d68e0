/*
 * A response with the pending orders and a single reservation detail.
 */
using System.Collections.Generic;
namespace BELLERIA.Data
{
    public class OrderPendingResponse : FdResponse
    {
        public List<Order> Orders { get; set; }

        public ReservationDetail Reservation { get; set; }
    }
}
