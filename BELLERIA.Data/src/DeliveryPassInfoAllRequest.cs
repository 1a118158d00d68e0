/*
 * A member-free POST request bound to the full delivery pass info route.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint(ApiRoutes.GetDeliveryPassInfoAll,HttpMethod.Post)]
    public class DeliveryPassInfoAllRequest:FdRequest
    {
    }
}
