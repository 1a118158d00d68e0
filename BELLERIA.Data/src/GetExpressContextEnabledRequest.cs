/*
 * Parameterless request that reads the user's express context flag from a per-user account path.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/getexpresscontextenabled/")]
    public class GetExpressContextEnabledRequest : FdRequest
    {

    }
}
