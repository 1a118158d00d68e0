/*
 * POST request for the stdcheckout route that adds a settable MasterPassVersion to
 * MasterPassBaseRequest.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/stdcheckout/", HttpMethod.POST)]
    public class MasterPassCheckoutRequestV7 : MasterPassBaseRequest
    {
        
        public string MasterPassVersion { get; set; }
        /// <summary>
        /// Read-only constant with no setter, so the callback cannot change per request.
        /// </summary>
        public string CallBackUrl { get { return "https://www.shop.example/api/expresscheckout/addpayment/ewalletPayment?ewalletType=MP&action=MP_Standard_CheckoutData"; } }
    }
}
