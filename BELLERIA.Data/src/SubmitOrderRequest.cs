/*
 * Describes order submission at checkout as a POST request whose endpoint path carries the
 * username, plus a delivery-pass cart flag.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/checkout/submitorderex/", Talvador.Core.HttpMethod.Undefined, HttpMethod = Talvador.Core.HttpMethod.Post)]
    public class SubmitOrderRequest : FdRequest
    {
        public bool DlvPassCart { get; set; }

        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri);
        }
    }
}
