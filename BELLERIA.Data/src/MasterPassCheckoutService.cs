/*
 * Request and response for the stdcheckout POST that starts an e-wallet checkout. The request
 * sends a fixed callback address along with the base EWalletType. The response returns the
 * callback, request and pairing tokens, the allowed card types, a version and flags for shipping,
 * loyalty, pairing and express checkout.
 */
using System;
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    [Endpoint("/stdcheckout/", HttpMethod.Post)]
    public class MasterPassCheckoutRequest : MasterPassBaseRequest
    {
        /// <summary>
        /// The callback address is fixed in code rather than supplied by the caller. Its query
        /// string names the same e-wallet type as EWalletType together with the checkout-data
        /// action.
        /// </summary>
        public string CallBackUrl { get { return "https://www.grocer.example/api/expresscheckout/addpayment/ewalletPayment?ewalletType=MP&action=MP_Standard_CheckoutData"; } }
    }
    public class MasterPassCheckoutResponse : MasterPassBaseResponse
    {
        public string CallbackUrl { get; set; }
        public string RequestToken { get; set; }
        public string ParingToken { get; set; }
        public bool ExpressCheckout { get; set; }
        public string ReqDataType { get; set; }
        public string MerchantCheckoutId { get; set; }
        public string[] AllowedCardTypes { get; set; }
        public string CancelCallback { get; set; }

        public bool SuppressShippingEnable { get; set; }
        public bool LoyaltyEnabled { get; set; }
        public bool RequestBasicCkt { get; set; }
        public bool ReqPairing { get; set; }
        public string Version { get; set; }
        public string PaymentMethod { get; set; }
    }
}
