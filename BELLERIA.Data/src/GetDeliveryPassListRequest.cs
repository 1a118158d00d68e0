/*
 * GET request for the getdplist route under a {username} path, with no fields beyond its
 * constructor.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/deliverypass/getdplist/", HttpMethod.GET)]
    public class GetDeliveryPassListRequest : FdRequest
    {
        public GetDeliveryPassListRequest() { }
    }
}
