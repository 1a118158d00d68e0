/*
 * Declares no members; the attribute alone binds it to the pending orders route.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint(ApiRoutes.OrderPendingRequest)]
    public class OrderPendingRequest : FdRequest
    {
    }
}
