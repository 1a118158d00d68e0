/*
 * Empty request, routed by its Endpoint attribute to the user's alcohol age-verification path.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/alcohol/verifyage/")]
    public class AlcoholVerifyAgeRequest : FdRequest
    {
    }
}
