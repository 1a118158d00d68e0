/*
 * POST request for the dpfreetrial route under a {username} path, with no fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/deliverypass/dpfreetrial/", HttpMethod.POST)]
    public class SetDeliveryPassFreeTrialRequest : FdRequest
    {
        
    }
}
