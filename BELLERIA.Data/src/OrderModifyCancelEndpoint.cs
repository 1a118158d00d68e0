/*
 * Defines a parameterless GET on the cancelmodify path and an empty response type.
 */
using BELLERIA.Data;
using Talvador.Core;

namespace BELLERIA.Data
{
    #region Request
    [Endpoint("/{username}/order/cancelmodify/", HttpMethod.GET)]
    public class OrderModifyCancelRequest : FdRequest
    {
    }
    #endregion
    #region Response
    public class OrderModifyCancelResponse : FdResponse
    {
    }
    #endregion
}
