using System.Globalization;
using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// Sets the cart donation by filling the amount into the route; the route's username
    /// placeholder is left for the base request.
    /// </summary>
    [Endpoint(ApiRoutes.CartSetDonationRequest)]
    public class CartSetDonationRequest : FdRequest
    {
        public decimal Donation { get; set; }

        public CartSetDonationRequest (decimal donation)
        {
            Donation = donation;
        }

        /// <summary>
        /// Unlike the replacement request, this returns the substituted route without calling the
        /// base implementation.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(Donation, "Donation");
            // The invariant culture is used so that a culture with a comma separator does not put
            // "2,50" into the path instead of "2.50".
            endpointUri = endpointUri.Replace("{donation}", Donation.ToString(CultureInfo.InvariantCulture));
            return endpointUri;
        }
    }
}
