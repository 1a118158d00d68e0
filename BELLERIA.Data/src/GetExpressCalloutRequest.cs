using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// A request to get the express callout for the current user.
    /// </summary>
    [Endpoint("/{username}/account/getexpresscallout/", Talvador.Core.HttpMethod.Get)]
    public class GetExpressCalloutRequest : FdRequest
    {
    }
}
