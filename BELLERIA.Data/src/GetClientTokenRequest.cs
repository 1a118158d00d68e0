/*
 * Declares three wallet request types. GetClientTokenRequest and GetClientTokenWithTypeRequest
 * share one route: the first fixes the wallet type to "PP" through PayPalBaseRequest, and the
 * second leaves it to the caller.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/generateClientToken/", HttpMethod.POST)]
    public class GetClientTokenRequest : PayPalBaseRequest
    {
    }

    [Endpoint("/generateClientToken/", HttpMethod.POST)]
    public class GetClientTokenWithTypeRequest : FdRequest
    {
        public string EWalletType { get; set; }
    }

    [Endpoint("/isPayPalWalletPaired/", HttpMethod.POST)]
    public class isPayPalPairedRequest : FdRequest
    {
        public string EWalletType { get; set; }
    }
}
