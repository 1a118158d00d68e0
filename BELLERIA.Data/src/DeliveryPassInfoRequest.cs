/*
 * Request for the deliverypass getdpinfo route under a {username} path, with no fields of its own.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/deliverypass/getdpinfo/", HttpMethod.POST)]
    public class DeliveryPassInfoRequest : FdRequest
    {
        public DeliveryPassInfoRequest() { }

       
    }
}
