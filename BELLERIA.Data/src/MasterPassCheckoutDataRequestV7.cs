/*
 * Targets the same stdcheckoutdata POST as MasterPassCheckoutDataRequest, but sends a
 * MasterPassVersion instead of the pairing token and verifier.
 */
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    [Endpoint("/stdcheckoutdata/", HttpMethod.Post)]
    public class MasterPassCheckoutDataRequestV7 : MasterPassBaseRequest
    {
        public string OauthToken { get; set; }
        public string OauthVerifer { get; set; }
        public string CheckoutUrl { get; set; }
        
        public string MasterPassVersion  { get; set; }
        
    }
}
