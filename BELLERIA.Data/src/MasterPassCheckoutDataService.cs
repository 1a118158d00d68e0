/*
 * Request and response for the stdcheckoutdata POST. The request sends the OAuth and pairing
 * tokens with their verifiers plus the checkout URL, and the response adds a Payment to the base
 * e-wallet status.
 */
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    [Endpoint("/stdcheckoutdata/", HttpMethod.Post)]
    public class MasterPassCheckoutDataRequest : MasterPassBaseRequest
    {
        public string OauthToken { get; set; }
        public string OauthVerifer { get; set; }
        public string PairingToken { get; set; }
        public string PairingVerifer { get; set; }
        public string CheckoutUrl { get; set; }
    }

    public class MasterPassCheckoutDataResponse : MasterPassBaseResponse
    {
        public Payment PaymentMethod { get; set; }
    }
}
