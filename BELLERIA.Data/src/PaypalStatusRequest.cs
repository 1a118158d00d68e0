/*
 * Request for the isPayPalWalletPaired route carrying a user id, with the wallet type fixed to
 * "PP".
 */
using Talvador.Core;


namespace BELLERIA.Data
{
    [Endpoint("/isPayPalWalletPaired/", HttpMethod.POST)]
    public class PayPalStatusRequest: PayPalBaseRequest
    {
        public string UserId { get; set; }
    }
}
