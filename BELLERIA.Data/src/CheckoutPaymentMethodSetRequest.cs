/*
 * Describes the checkout GET call that sets the payment method. Its properties carry the chosen
 * method, the billing reference and flags, and it comes with an empty response type.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// A request to set the payment method used at checkout.
    /// </summary>
    [Endpoint("/{username}/checkout/paymentmethod/setex/", Talvador.Core.HttpMethod.Get)]
    public class CheckoutPaymentMethodSetRequest : FdRequest
    {
        public long PaymentMethodId { get; set; }

        public long BillingRef { get; set; }

        public string IsAccountLevel { get; set; }

        public bool DlvPassCart { get; set; }

        /// <summary>
        /// Returns the base endpoint unchanged, because this route has no extra placeholder to fill
        /// in.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri);
        }
    }

    public class CheckoutPaymentMethodSetResponse : FdResponse
    {
    }
}
