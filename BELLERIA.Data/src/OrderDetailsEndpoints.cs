/*
 * Posts a list of order numbers together with the forReorder flag, and reads back a list of
 * OrderDetail.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
    #region Request
    [Endpoint("/{username}/order/details/", HttpMethod.POST)]
    public class OrderDetailsRequest : FdRequest
    {
        public List<long> Orders { get; set; } = new List<long>();
        public bool forReorder { get; set; }
    }
    #endregion
    #region Response
    public class OrderDetailsResponse : FdResponse
    {
        public List<OrderDetail> Orders { get; set; }
    }
    #endregion
}
