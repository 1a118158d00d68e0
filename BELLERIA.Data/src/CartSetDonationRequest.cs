using System.Globalization;
using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// Sets the cart donation by filling the amount into the route; the route's username
    /// placeholder is filled by the base request.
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
        /// Like the replacement request, this also calls the base implementation.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(Donation, "Donation");
            // The invariant culture is used so that a culture with a comma separator does not put
            // "2,50" into the path instead of "2.50".
            endpointUri = base.GetFullEndpoint(endpointUri).Replace("{donation}", Donation.ToString(CultureInfo.InvariantCulture));
            return endpointUri;
        }
    }
}
