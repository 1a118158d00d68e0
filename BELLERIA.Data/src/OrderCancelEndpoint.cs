/*
 * Requests cancellation of one order with a GET whose path embeds the order id.
 */
using BELLERIA.Data;
using Talvador.Core;

namespace BELLERIA.Data
{
    #region Request
    [Endpoint("/{username}/order/{orderid}/cancel", HttpMethod.GET)]
    public class OrderCancelRequest : FdRequest
    {
        public long OrderId { get; set; }

        protected override string GetFullEndpoint(string endpointUri)
        {
            string full = base.GetFullEndpoint(endpointUri);
            // string.Replace swaps every {orderid} in the base result for the id's decimal digits.
            full = full.Replace("{orderid}", OrderId.ToString());
            return full;
        }
    }
    #endregion
    #region Response
    public class OrderCancelResponse : FdResponse
    {
    }
    #endregion
}
