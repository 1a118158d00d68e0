/*
 * A POST request that declares no members of its own and is bound to the free-trial info route.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint(ApiRoutes.GetDeliveryPassFreeTrialInfo,HttpMethod.Post)]
    public class DeliveryPassFreeTrialInfoRequest:FdRequest
    {
        
    }
}
