/*
 * POST request under a {username} path carrying a single AutoRenewFlag boolean.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/deliverypass/dpautorenew", HttpMethod.POST)]
    public class SetDeliveryPassAutoRenewRequest : FdRequest
    {
        public bool AutoRenewFlag;
    }
}
