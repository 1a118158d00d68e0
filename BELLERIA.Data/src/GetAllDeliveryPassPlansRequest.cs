/*
 * Request for the getdpallplans route under a {username} path, with no fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/deliverypass/getdpallplans/", HttpMethod.POST)]
    public class GetAllDeliveryPassPlansRequest : FdRequest
    {
        public GetAllDeliveryPassPlansRequest()
        {
        }
    }
}
