/*
 * Response for the standard checkout call. It extends MasterPassBaseResponse with tokens, cart and
 * merchant checkout ids, the amount, allowed card types, and boolean flags for shipping, pairing,
 * loyalty and 3DS.
 */
using System;

namespace BELLERIA.Data
{
    public class MasterPassCheckoutResponseV7: MasterPassBaseResponse
    {
        public string CallbackUrl { get; set; }
        public string RequestToken { get; set; }
        public string ParingToken { get; set; }
        public bool ExpressCheckout { get; set; }
        public string ReqDataType { get; set; }
        /// <summary>
        /// Value should be equal to CartId (ecCartID).
        /// </summary>
        public string MerchantCheckoutId { get; set; }
        public string[] AllowedCardTypes { get; set; }
        public string CancelCallback { get; set; }
        public bool SuppressShippingEnable { get; set; }
        public bool LoyaltyEnabled { get; set; }
        public bool RequestBasicCkt { get; set; }
        public bool ReqPairing { get; set; }

        public string Version { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// the cart id also called ecCartId
        /// </summary>
        public string CartId { get; set; }
        /// <summary>
        /// Amount is a string, so callers must parse it before any arithmetic.
        /// </summary>
        public string Amount { get; set; }
        public bool Suppress3Ds { get; set; }
        public string MasterpassSrcLightBoxURL { get; set; }
        public bool SrcEnabled { get; set; }
        public bool ShippingLocationProfile { get; set; }
    }
}
