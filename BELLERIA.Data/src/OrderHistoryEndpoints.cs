/*
 * Fetches the account's order history with a GET that adds no parameters of its own. The response
 * holds the orders and a separate total result count.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    #region Request
    [Endpoint("/{username}/account/orders/", HttpMethod.GET)]
    public class OrderHistoryRequest : FdRequest
    {
    }
    #endregion
    #region Response
    public class OrderHistoryResponse : FdResponse
    {
        public int TotalResultCount { get; set; }
        public List<Order> Orders { get; set; }
    }
    #endregion
}
