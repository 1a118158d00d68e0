using System.Globalization;
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/cart/tip/set/{tip}", HttpMethod.Put)]
    public class CartSetTipRequest : FdRequest
    {
        public decimal Tip { get; set; }

        public CartSetTipRequest(decimal tip)
        {
            Tip = tip;
        }

        /// <summary>
        /// Fills {username} through base.GetFullEndpoint, like the timeslot request;
        /// Tip is formatted with the invariant culture.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(Tip, nameof(Tip));

            return base.GetFullEndpoint(endpointUri).Replace("{tip}", Tip.ToString(CultureInfo.InvariantCulture));
        }
    }
}
