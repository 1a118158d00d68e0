/*
 * POST request for the UpdatePayPalWalletToken route with caller-set wallet type, token value,
 * device id, email and names; TokenType is always "PaymentNonce".
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/UpdatePayPalWalletToken/", HttpMethod.POST)]
    public class UpdateWalletTokenRequest : FdRequest
    {
        public string EWalletType { get; set; }
        public string TokenType {get { return "PaymentNonce"; } }
        public string TokenValue { get; set; }
        public string DeviceId { get; set; }
        public string EmailId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
