using System;
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    /// <summary>
    /// clip a coupon to cart.
    /// </summary>
    [Endpoint("/{username}/cart/coupon/clip/{0}", HttpMethod.Post)]
    public class CartClipCouponRequest : FdRequest
    {
        public string CouponId { get; set; }

        /// <summary>
        /// An empty CouponId fails validation before any URI is built.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(CouponId, "CouponId");

            endpointUri = base.GetFullEndpoint(endpointUri);

            // now place the coupon in to the uri's placeholder
            return String.Format(endpointUri, CouponId);
        }   
    }
}
