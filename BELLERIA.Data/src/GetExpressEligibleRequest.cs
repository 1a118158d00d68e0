/*
 * Parameterless request to a per-user account path asking whether express delivery applies.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/getexpresseligible/")]
    public class GetExpressEligibleRequest : FdRequest
    {

    }
}
