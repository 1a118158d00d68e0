/*
 * Starts modifying one order with a GET whose path embeds the order id. The response returns the
 * modification cutoff, the reservation date and time range, and a Show flag.
 */
using BELLERIA.Data;
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
    #region Request
    [Endpoint("/{username}/order/{orderid}/modify", HttpMethod.GET)]
    public class OrderModifyRequest : FdRequest
    {
        public long OrderId;

        protected override string GetFullEndpoint(string endpointUri)
        {
            string full = base.GetFullEndpoint(endpointUri);
            // Every {orderid} is replaced with OrderId's digits.
            full = full.Replace("{orderid}", OrderId.ToString());
            return full;
        }
    }
    #endregion
    #region Response
    public class OrderModifyResponse : FdResponse
    {
        public DateTime ModificationCutoffTime;
        public DateTime ReservationDateTime;
        public string ReservationTimeRange;
        public bool Show;
    }
    #endregion
}
