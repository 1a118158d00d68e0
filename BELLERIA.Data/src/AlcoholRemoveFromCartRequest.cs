/*
 * Empty request, routed by its Endpoint attribute to the user's alcohol remove-from-cart path.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/alcohol/removefromcart/")]
    public class AlcoholRemoveFromCartRequest : FdRequest
    {
    }
}
