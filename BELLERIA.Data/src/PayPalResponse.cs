/*
 * Base response for wallet calls, with a status, an error code and a PayPalPaymentMethod.
 */
using BELLERIA.Data;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class PayPalResponse: FdResponse
    {
        public string EWalletStatus { get; set; }
        public string ErrorCode { get; set; }
        public PayPalPaymentMethod PaymentMethod { get; set; }
    }
}
