/*
 * Request to a per-user account path that switches the express context on or off.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/setexpresscontextenabled/")]
    public class SetExpressContextEnabledRequest : FdRequest
    {
        public bool ExpressContextEnabled;
    }
}
